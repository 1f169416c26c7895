/*
 * Draws a grid menu page whose cells come from a list of numbers, each drawn in one of many
 * layouts chosen by draw_type: item rows with counts, skill rows with costs, shop rows with
 * prices, party status rows and per-attribute gauges. For each cell it first decides whether the
 * entry is usable and dims it with alpha 60 and a different window type when not. It then draws
 * the window, icon, text and numbers, and finally registers an input region unless input is
 * blocked. When menu_pos_add_x is non-zero it draws two adjacent pages 720 apart inside a separate
 * drawing region so the list can slide sideways, then restores the normal region. chr_zoku_chk
 * supports the dimming for draw_type 13 by comparing a skill's attribute with a character's three
 * attribute slots, and page_window_touch_init clears two touch fields.
 */
using UnityEngine;

public partial class gameSystem
{
    /// <summary>
    /// Cells are laid out row by row with x_line columns, xwh and yht apart, from (sx, sy). Slot j
    /// of a page shows list[page start + j], and slots at or past list_max draw an empty window.
    /// now_sel is compared with list indices, not slot numbers, and a negative sys_key_st turns off
    /// key registration entirely.
    /// </summary>
    private void item_list_draw2(gameSystem.GameLib app, int sx, int sy, int wh, int ht, int xwh, int yht, short[] list, string[] draw_str_tbl, int draw_idx_sta, int draw_dip_max, int list_max, int x_line, int now_sel, int stop_sel, int draw_type, int option, int sys_key_st)
    {
        // Once set, no_key_flg blocks input regions for every cell in this call. Each draw_type
        // checks its own menu state below, and an open dialog or a sliding page sets it as well.
        bool no_key_flg = false;
        // Stays -1 unless draw_type is 1, 2, 3, 10 or 11. Later it is used to read per-character
        // skill data, costs and stored skill pairs.
        int chr_idx = -1;
        if (draw_type == 0 || draw_type == 9)
        {
            // Plain item lists and draw_type 9 block input whenever any bit of this mnuFlg mask is
            // set; the skill lists test a smaller mask.
            if ((app.mnuFlg & 403710080) != 0)
            {
                no_key_flg = true;
            }
        }
        else if (draw_type == 2 || draw_type == 1 || draw_type == 3 || draw_type == 11)
        {
            if ((app.mnuFlg & 8320) != 0)
            {
                no_key_flg = true;
            }
            if (app.battle_flg)
            {
                // In battle the character number comes from scr_hensu starting at 269 indexed by
                // show_chr. Outside battle it comes from shop_item_list, so the same show_chr
                // reads a different store depending on battle_flg.
                chr_idx = (int)app.scr_hensu[269 + (int)app.show_chr];
            }
            else
            {
                chr_idx = (int)app.shop_item_list[(int)app.show_chr];
            }
        }
        else if (draw_type == 6)
        {
            // Shop rows block input while shop_sel_flg is non-zero.
            if (app.shop_sel_flg != 0)
            {
                no_key_flg = true;
            }
        }
        else if (draw_type == 10)
        {
            if (app.selOpt > 0)
            {
                no_key_flg = true;
            }
            // draw_type 10 always reads the character from the scr_hensu block at 269, whatever
            // battle_flg is.
            chr_idx = (int)app.scr_hensu[269 + (int)app.show_chr];
        }
        else if (draw_type == 15 || draw_type == 16)
        {
            if (app.selSys != 0)
            {
                no_key_flg = true;
            }
        }
        else if (draw_type == 19 || draw_type == 20)
        {
            // Input is blocked while item_dust_flg is 2, while use_item_wait_cnt is above 0, or
            // while the tested mnuFlg bit is set together with a non-zero selOdr.
            if (app.item_dust_flg == 2 || app.use_item_wait_cnt > 0 || ((app.mnuFlg & 268435456) != 0 && app.selOdr != 0))
            {
                no_key_flg = true;
            }
        }
        else if (draw_type == 21)
        {
            if (app.item_dust_flg == 2 || app.genFlg == 3)
            {
                no_key_flg = true;
            }
        }
        else if (draw_type == 22 && app.genFlg == 2)
        {
            no_key_flg = true;
        }
        // An open dialog blocks input for every draw_type, on top of the checks above.
        if (app.dialogFlg != 0)
        {
            no_key_flg = true;
        }
        int base_x = sx;
        int base_y = sy;
        int page_max = 1;
        int page_dir = 1;
        // Sliding mode: pending draws are flushed before the region changes, so anything already
        // queued keeps the old region. The new region starts at (screen_ofx, sy - screen_ofy), is
        // 720 wide and as tall as one page of rows (yht times draw_dip_max / x_line), and its
        // centre sits at half those sizes. Clipping stays off until the end of the call.
        if (app.menu_pos_add_x != 0)
        {
            this.req_flush(1);
            this.g2d_req_init(this.layer_zoom[this.cam_layer], (float)(0 + this.screen_ofx), (float)(base_y - this.screen_ofy), 720f, (float)(yht * (draw_dip_max / x_line)), 360f, (float)(yht * (draw_dip_max / x_line) / 2));
            this.clip_enable_flg = false;
            // base_x becomes sx - screen_ofx and base_y becomes -screen_ofy, so drawn cells are
            // placed against the new region. Key positions further down still use the plain sx and
            // sy.
            base_x -= 0 + this.screen_ofx;
            base_y -= sy + this.screen_ofy;
            // Two passes are made: the current page, and the neighbour page it slides toward.
            page_max = 2;
            no_key_flg = true;
        }
        int page_y = base_y;
        int page_idx = draw_idx_sta;
        // Example with draw_idx_sta 8 and draw_dip_max 8: pass 0 draws indices 8 to 15 at
        // menu_pos_add_x. Pass 1 draws 16 to 23 another 720 to the right when menu_pos_add_x is
        // negative, or 0 to 7 another 720 to the left when it is positive.
        for (int i = 0; i < page_max; i++)
        {
            int page_x = base_x + app.menu_pos_add_x;
            // page_dir turns -1 only for the second pass of a positive slide. That both moves the
            // page one page back in the list and places it 720 to the left.
            if (i != 0 && app.menu_pos_add_x > 0)
            {
                page_dir = -1;
            }
            // A non-negative menu_flick_jump_idx replaces the computed neighbour start on the
            // second pass, so that pass can show any target index. The first pass always starts at
            // draw_idx_sta.
            if (app.menu_flick_jump_idx >= 0 && i > 0)
            {
                page_idx = app.menu_flick_jump_idx;
            }
            else
            {
                // With i equal to 0 this adds nothing, so the first page starts at draw_idx_sta.
                page_idx += draw_dip_max * i * page_dir;
            }
            page_x += 720 * (i * page_dir);
            int idx = page_idx;
            for (int j = 0; j < draw_dip_max; j++)
            {
                // Example with x_line 2, xwh 360 and yht 100: slot j 5 lands in column 5 % 2 = 1
                // and row 5 / 2 = 2, so cell_x is 360 and cell_y is 200.
                int cell_x = j % x_line * xwh;
                int cell_y = j / x_line * yht;
                // Key rectangles use the unshifted origin sx, sy and ignore the page offset, while
                // draw_x and draw_y follow the page being drawn.
                int key_x = sx + cell_x;
                int key_y = sy + cell_y;
                int draw_x = page_x + cell_x;
                int draw_y = page_y + cell_y;
                // Slots past the end of the list still draw a blank window so the grid stays full,
                // but they skip all content and key registration.
                if (idx >= list_max)
                {
                    this.window_draw(app, draw_x, draw_y, wh, ht, 4, 0, 100);
                }
                else
                {
                    // alpha 100 means the cell is drawn normally. Every disabled case below lowers
                    // it to 60, which after the window is drawn also switches the text colour.
                    int alpha = 100;
                    int item_no = (int)list[idx];
                    int win_type = 4;
                    int win_sel = 1;
                    // Colour and shadow are reset for each cell, because earlier cells and
                    // branches change the current colour.
                    this.__setColor(app, 16777215);
                    this.setShadowColor(app, 0);
                    // The highlight is shown only when the page is not sliding and stop_sel is 0
                    // or 2. The 16384 bit of win_type is added only for stop_sel 0, and some
                    // branches below clear it again.
                    if (idx == now_sel && (stop_sel == 0 || stop_sel == 2) && app.menu_pos_add_x == 0)
                    {
                        win_sel = 1;
                        if (stop_sel == 0)
                        {
                            win_type |= 16384;
                        }
                        // The selected colour set here can be undone by the draw_type 12 and 15/16
                        // branches, or replaced after the window by the dimmed colour.
                        this.__setColor(app, 16776960);
                    }
                    if (draw_type == 0)
                    {
                        // draw_type 0 dims an entry in two cases. The first is when item_dat_tbl
                        // bit 16 is clear while selGrp is 0 outside battle. The second is when
                        // column 2 is 43 and either scr_hensu[299] is positive or scr_hensu[256]
                        // is non-zero.
                        if (((this.item_dat_tbl[item_no][0] & 16) == 0 && app.selGrp == 0 && !app.battle_flg) || (this.item_dat_tbl[item_no][2] == 43 && (app.scr_hensu[299] > 0 || app.scr_hensu[256] != 0)))
                        {
                            // The disabled window type keeps only the 16384 bit from the earlier
                            // value, so a selected but unusable entry still shows as selected.
                            win_type = (16 | (win_type & 16384));
                            alpha = 60;
                        }
                        // In battle, entries whose column 2 is not 39 get further checks. The
                        // branches are tried in order and each match leads to the same dimming.
                        if (app.battle_flg && this.item_dat_tbl[item_no][2] != 39)
                        {
                            // Column 2 values 27 and 28 are dimmed when living_chr_get(app, 0)
                            // plus jyogai_chk(app, 0) equals btl_ply_max.
                            if ((this.item_dat_tbl[item_no][2] == 27 || this.item_dat_tbl[item_no][2] == 28) && this.living_chr_get(app, 0) + this.jyogai_chk(app, 0) == app.btl_ply_max)
                            {
                                win_type = (16 | (win_type & 16384));
                                alpha = 60;
                            }
                            else if (this.exp_up_item_use_chk(app, item_no) == 0)
                            {
                                win_type = (16 | (win_type & 16384));
                                alpha = 60;
                            }
                            else if ((this.item_effect_no_tbl[item_no][2] & 65536) != 0 && this.non_result_btl_chk(app) != -1)
                            {
                                win_type = (16 | (win_type & 16384));
                                alpha = 60;
                            }
                        }
                    }
                    else if (draw_type == 2 || draw_type == 1)
                    {
                        // unusable starts at 0, so for option values other than 0 and 1 no
                        // skill_use_chk call is made.
                        int unusable = 0;
                        if (option == 0)
                        {
                            // option 0 checks the skill against chr_para_get values 8 and 7 of
                            // chr_idx, with a final argument of 0.
                            unusable = this.skill_use_chk(app, chr_idx, item_no, (int)this.chr_para_get(app, chr_idx, 8), (int)this.chr_para_get(app, chr_idx, 7), 0);
                        }
                        else if (option == 1)
                        {
                            // option 1 starts as unusable and clears that when bcombo_ply_flg is
                            // set or when skill_use_chk passes. The check uses the
                            // btl_chr_hp_write and btl_chr_sp_write values of the battler at the
                            // head of btl_act_que_tbl.
                            unusable = 1;
                            if (app.bcombo_ply_flg || this.skill_use_chk(app, chr_idx, item_no, (int)app.btl_chr_hp_write[(int)app.btl_act_que_tbl[0]], (int)app.btl_chr_sp_write[(int)app.btl_act_que_tbl[0]], 1) == 0)
                            {
                                unusable = 0;
                            }
                        }
                        if (unusable != 0)
                        {
                            alpha = 60;
                            win_type = (16 | (win_type & 16384));
                        }
                        // These battle checks match the draw_type 11 ones below. Those index
                        // skill_data_tbl with (item_no & 4095) - 1 and only lower alpha, leaving
                        // win_type alone.
                        if (app.battle_flg)
                        {
                            if (this.skill_data_tbl[item_no][9] == 22 && this.living_chr_get(app, 0) + this.jyogai_chk(app, 0) == app.btl_ply_max)
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                            else if (this.skill_data_tbl[item_no][9] == 58 && (this.chr_forward_get(app, 1) == 0 || this.living_chr_get(app, 0) == 1))
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                            else if (this.skill_data_tbl[item_no][9] == 57 && this.living_chr_get(app, 0) == 1)
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                            else if (this.skill_data_tbl[item_no][9] == 262 && app.scr_flg[660 + this.skill_data_tbl[item_no][12]] == 0)
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                            else if (this.skill_data_tbl[item_no][9] == 255 && app.scr_flg[660 + this.skill_data_tbl[item_no][14]] == 0)
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                            else if (this.skill_data_tbl[item_no][4] == 3 && !this.yuusya_living_chk(app))
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                            else if (this.skill_data_tbl[item_no][10] == 154 && (app.btl_chr_stat[app.btl_act_que_tbl[0]] & 8192) != 0)
                            {
                                alpha = 60;
                                win_type = (16 | (win_type & 16384));
                            }
                        }
                    }
                    else if (draw_type == 6)
                    {
                        // A shop row is dimmed when its price is negative or its mode's currency
                        // check fails. Mode 0 compares the value at scr_hensu 308 with the price
                        // through sint_cmp, mode 4 subtracts the price from scr_hensu[255], and
                        // mode 8 subtracts it from sint_get of kakin_hensu and also asks
                        // kakin_buy_item_chk. Modes 0 and 4 also dim once the owned plus queued
                        // count reaches 99, for example 97 owned with 2 in shop_buy_num_list.
                        if (app.shop_price_list[idx] < 0 || (app.shop_mode == 0 && (this.sint_cmp(app, app.scr_hensu, 308, app.shop_price_list[idx]) < 0 || this.get_have_item_num(app, item_no, 0) + app.shop_buy_num_list[idx] >= 99)) || (app.shop_mode == 4 && (app.scr_hensu[255] - app.shop_price_list[idx] < 0 || this.get_have_item_num(app, item_no, 0) + app.shop_buy_num_list[idx] >= 99)) || (app.shop_mode == 8 && (this.sint_get(app, app.kakin_hensu, 0) - app.shop_price_list[idx] < 0 || this.kakin_buy_item_chk(app, item_no, app.shop_buy_num_list[idx], idx) == 0)))
                        {
                            alpha = 60;
                            win_type = (16 | (win_type & 16384));
                        }
                    }
                    else if (draw_type == 5)
                    {
                        // The 9999 entry of draw_type 5 is never dimmed. Other entries are dimmed
                        // when selEqu is at least 2, column 2 is 0, chr_soubi_chk is non-zero, and
                        // the entry differs from the value stored at party_soubi_idx_tbl[selEqu].
                        if (item_no != 9999 && app.selEqu >= 2 && this.item_dat_tbl[item_no][2] == 0 && this.chr_soubi_chk(app, app.show_chr, item_no) != 0 && app.scr_hensu[this.party_soubi_idx_tbl[app.selEqu]] != item_no)
                        {
                            alpha = 60;
                            win_type = (16 | (win_type & 16384));
                        }
                    }
                    else if (draw_type == 10)
                    {
                        // While selOpt is positive the highlight bit is cleared, so draw_type 10
                        // shows no selected cell in that state.
                        if (app.selOpt > 0)
                        {
                            win_type &= -16385;
                        }
                    }
                    else if (draw_type == 11 && app.battle_flg && item_no > 0)
                    {
                        // item_no packs a 1-based skill number in its low 12 bits, so (item_no &
                        // 4095) - 1 is the skill_data_tbl row. The guard above keeps item_no 0 out
                        // of these checks.
                        if (this.skill_data_tbl[(item_no & 4095) - 1][9] == 22 && this.living_chr_get(app, 0) + this.jyogai_chk(app, 0) == app.btl_ply_max)
                        {
                            // Unlike draw_type 1 and 2, these cases only lower alpha; the window
                            // keeps its type and highlight.
                            alpha = 60;
                        }
                        else if (this.skill_data_tbl[(item_no & 4095) - 1][9] == 58 && (this.chr_forward_get(app, 1) == 0 || this.living_chr_get(app, 0) == 1))
                        {
                            alpha = 60;
                        }
                        else if (this.skill_data_tbl[(item_no & 4095) - 1][9] == 57 && this.living_chr_get(app, 0) == 1)
                        {
                            alpha = 60;
                        }
                        else if (this.skill_data_tbl[(item_no & 4095) - 1][9] == 262 && app.scr_flg[660 + this.skill_data_tbl[(item_no & 4095) - 1][12]] == 0)
                        {
                            alpha = 60;
                        }
                        else if (this.skill_data_tbl[(item_no & 4095) - 1][9] == 255 && app.scr_flg[660 + this.skill_data_tbl[(item_no & 4095) - 1][14]] == 0)
                        {
                            alpha = 60;
                        }
                        else if (this.skill_data_tbl[(item_no & 4095) - 1][4] == 3 && !this.yuusya_living_chk(app))
                        {
                            alpha = 60;
                        }
                        else if (this.skill_data_tbl[(item_no & 4095) - 1][10] == 154 && (app.btl_chr_stat[app.btl_act_que_tbl[0]] & 8192) != 0)
                        {
                            alpha = 60;
                        }
                    }
                    else if (draw_type == 12)
                    {
                        // With selAsk and selEqu both 0, the highlight bit, the selection flag and
                        // the selected colour are all undone.
                        if (app.selAsk == 0 && app.selEqu == 0)
                        {
                            win_type &= -16385;
                            win_sel = 0;
                            this.__setColor(app, 16777215);
                        }
                    }
                    else if (draw_type == 13)
                    {
                        // Bits 12 to 15 of item_no carry a character number. For example, item_no
                        // 8197 gives character 8197 >> 12 = 2 and skill row (8197 & 4095) - 1 = 4.
                        // The check runs only while the skill row from skill_gousei[0] is below
                        // 38, and the entry is dimmed when chr_zoku_chk returns 0.
                        if ((app.skill_gousei[0] & 4095) - 1 < 38 && this.chr_zoku_chk(app, item_no >> 12 & 15, (item_no & 4095) - 1) == 0)
                        {
                            alpha = 60;
                        }
                    }
                    else if (draw_type == 15 || draw_type == 16)
                    {
                        // While both selOpt and sys_save[31] are non-zero, the highlight is
                        // removed as in draw_type 12.
                        if (app.selOpt != 0 && app.sys_save[31] != 0)
                        {
                            win_type &= -16385;
                            win_sel = 0;
                            this.__setColor(app, 16777215);
                        }
                    }
                    // The window is drawn before any content, so icons and text land on top of it.
                    this.window_draw(app, draw_x, draw_y, wh, ht, win_type, win_sel, alpha);
                    // Dimmed cells change text colour only after the window is drawn, so the
                    // change affects the content and not the window.
                    if (alpha != 100)
                    {
                        this.__setColor(app, 9737364);
                    }
                    if (draw_type == 0 || draw_type == 5 || draw_type == 9)
                    {
                        if (draw_type == 9)
                        {
                            // When get_item_icon returns a negative value no icon is drawn, but
                            // the text is still drawn.
                            int item_icon = this.get_item_icon(item_no);
                            if (item_icon >= 0)
                            {
                                this.draw_ptn_sub2(app, item_icon, draw_x + 13, draw_y + 31, 60, 60, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                            }
                            // The weapon number comes from shop_item_list at the list index, while
                            // the ATK value reads wep_str_tbl at item_no - 115, so item numbers
                            // here are expected to be at least 115.
                            this.wep_name_draw(app, (int)app.shop_item_list[idx], draw_x + 60, draw_y + 10, 0, 8);
                            // Bits 8 to 15 of scr_hensu at 1700 plus the weapon number are passed
                            // to wep_option_draw.
                            this.wep_option_draw(app, draw_x + 58, draw_y + 38, (short)(app.scr_hensu[1700 + (int)app.shop_item_list[idx]] >> 8 & 255), 0);
                            this.drawString_sub(app, "ＡＴＫ", draw_x + 189 - 16, draw_y + 72, 8);
                            this.draw_kazu_str_sub(app, this.wep_str_tbl[item_no - 115], 1, draw_x + 366 - 80, draw_y + 72, 1, 8, 16);
                            int have_wep_atk = this.get_have_wep_atk(app, (int)app.shop_item_list[idx], 2);
                            // The extra attack value and its plus sign appear only when
                            // get_have_wep_atk returns more than 0.
                            if (have_wep_atk > 0)
                            {
                                this.drawString_sub(app, "＋", draw_x + 366 + 6 - 64, draw_y + 72, 8);
                                this.draw_kazu_str_sub(app, have_wep_atk, 1, draw_x + 366, draw_y + 72, 1, 8, 16);
                            }
                            // A non-zero price fills a small square first, so pattern 238, drawn
                            // next at the same corner, lands on top of it.
                            if (app.shop_price_list[idx] != 0)
                            {
                                this.__setColor(app, 16713472);
                                this._fillRect(draw_x + 390 + 6, draw_y + 37 + 6, 16, 16);
                            }
                            this.draw_ptn(app, 238, draw_x + 390, draw_y + 37);
                        }
                        else if (draw_type == 0 || item_no != 9999)
                        {
                            int item_icon = this.get_item_icon(item_no);
                            if (item_icon >= 0)
                            {
                                this.draw_ptn_sub2(app, item_icon, draw_x + 12, draw_y + 12, 100, 100, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                            }
                            int count;
                            // Counts for items below 295 come from scr_flg at 660 plus the number,
                            // and higher items read from scr_flg at 600 on. Item 10 reads
                            // scr_flg[670] and item 300 reads scr_flg[605].
                            if (item_no < 295)
                            {
                                count = (int)app.scr_flg[660 + item_no];
                            }
                            else
                            {
                                count = (int)app.scr_flg[600 + item_no - 295];
                            }
                            this.draw_kazu(app, count, 1, draw_x + 272 - 6, draw_y + 24);
                            this.drawString_sub(app, draw_str_tbl[item_no], draw_x + 62 - 6, draw_y + 20, 8);
                        }
                        else
                        {
                            // In draw_type 5 the 9999 entry shows a fixed label instead of an
                            // icon, count and name.
                            this.drawString_sub(app, "装備を外す", draw_x + 88, draw_y + 20, 8);
                        }
                    }
                    else if (draw_type == 2 || draw_type == 1 || draw_type == 3 || draw_type == 18)
                    {
                        // draw_type 18 shows an entry of -1 as a row of question marks, with no
                        // icon or cost.
                        if (draw_type == 18 && item_no == -1)
                        {
                            this.drawString_sub(app, "？？？？？？？？", draw_x + 52, draw_y + 25, 8);
                        }
                        else
                        {
                            this.draw_ptn_sub2(app, (int)this.get_skill_icon(item_no), draw_x + 8, draw_y + 12, 100, 100, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                            // The cost area uses size 20 in font kind 1, and both are set back to
                            // 24 and kind 0 before the name is drawn.
                            this.setFont(0, 20);
                            this.set_font_kind(1);
                            // The cost shown is picked in order: a non-zero column 1 shows the
                            // value from ace_shouhi_sp_get, else a non-zero column 0 shows the one
                            // from ace_shouhi_hp_get, else markers appear for column 10 value 154
                            // or remaining counts for effects 255 and 262. Dimmed cells pass 3
                            // instead of 0 as the seventh argument to draw_kazu_img_sub.
                            if (this.skill_data_tbl[item_no][1] != 0)
                            {
                                this.draw_ptn(app, 69, draw_x + 246, draw_y + 10);
                                if (alpha != 100)
                                {
                                    this.draw_kazu_img_sub(app, this.ace_shouhi_sp_get(app, app.show_chr, this.skill_data_tbl[item_no][1], item_no), 1, draw_x + 272, draw_y + 34, 100, 100, 3, 1, 12);
                                }
                                else
                                {
                                    this.draw_kazu_img_sub(app, this.ace_shouhi_sp_get(app, app.show_chr, this.skill_data_tbl[item_no][1], item_no), 1, draw_x + 272, draw_y + 34, 100, 100, 0, 1, 12);
                                }
                            }
                            else if (this.skill_data_tbl[item_no][0] != 0)
                            {
                                this.draw_ptn(app, 68, draw_x + 246, draw_y + 10);
                                int hp_cost = this.ace_shouhi_hp_get(app, app.show_chr, this.skill_data_tbl[item_no][0], item_no);
                                // When kazu_keta_get returns 4 or more, the number starts 10
                                // further right, at draw_x + 282 instead of draw_x + 272.
                                if (this.kazu_keta_get(app, hp_cost) >= 4)
                                {
                                    if (alpha != 100)
                                    {
                                        this.draw_kazu_img_sub(app, hp_cost, 1, draw_x + 272 + 10, draw_y + 34, 100, 100, 3, 1, 12);
                                    }
                                    else
                                    {
                                        this.draw_kazu_img_sub(app, hp_cost, 1, draw_x + 272 + 10, draw_y + 34, 100, 100, 0, 1, 12);
                                    }
                                }
                                else if (alpha != 100)
                                {
                                    this.draw_kazu_img_sub(app, hp_cost, 1, draw_x + 272, draw_y + 34, 100, 100, 3, 1, 12);
                                }
                                else
                                {
                                    this.draw_kazu_img_sub(app, hp_cost, 1, draw_x + 272, draw_y + 34, 100, 100, 0, 1, 12);
                                }
                            }
                            else if (this.skill_data_tbl[item_no][10] == 154)
                            {
                                this.draw_ptn(app, 59, draw_x + 246, draw_y + 14);
                            }
                            else if (this.skill_data_tbl[item_no][9] == 255)
                            {
                                this.drawString_sub(app, "残", draw_x + 224 + 10 + 10, draw_y + 24, 8);
                                this.draw_kazu_img_sub(app, app.scr_flg[660 + this.skill_data_tbl[item_no][14]], 1, draw_x + 272 + 10, draw_y + 34 - 10 + 4, 100, 100, 0, 1, 12);
                            }
                            else if (this.skill_data_tbl[item_no][9] == 262)
                            {
                                this.drawString_sub(app, "残", draw_x + 224 + 10 + 10, draw_y + 24, 8);
                                this.draw_kazu_img_sub(app, app.scr_flg[660 + this.skill_data_tbl[item_no][12]], 1, draw_x + 272 + 10, draw_y + 34 - 10 + 4, 100, 100, 0, 1, 12);
                            }
                            this.setFont(0, 24);
                            this.set_font_kind(0);
                            // With option 1 the name lookup reads scr_hensu at 7931 +
                            // btl_active_party * 4 + chr_idx, otherwise shop_item_list at
                            // show_chr. sp_skill_name_chk turns that and item_no into the
                            // draw_str_tbl index; btl_active_party 1 with chr_idx 2 reads
                            // scr_hensu[7937].
                            if (option == 1)
                            {
                                this.drawString_sub(app, draw_str_tbl[this.sp_skill_name_chk(app, app.scr_hensu[7931 + app.btl_active_party * 4 + chr_idx], item_no)], draw_x + 56 - 4, draw_y + 20, 8);
                            }
                            else
                            {
                                this.drawString_sub(app, draw_str_tbl[this.sp_skill_name_chk(app, app.shop_item_list[app.show_chr], item_no)], draw_x + 56 - 4, draw_y + 20, 8);
                            }
                        }
                    }
                    else if (draw_type == 11 || draw_type == 10)
                    {
                        // A zero entry is drawn as an empty slot with a fixed label. Otherwise the
                        // low 12 bits give the 1-based skill number.
                        if (item_no != 0)
                        {
                            int skill_no = (item_no & 4095) - 1;
                            this.draw_ptn_sub2(app, (int)this.get_skill_icon(skill_no), draw_x + 13 - 4, draw_y + 17, 60, 60, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                            this.drawString_sub(app, "ＭＰ", draw_x + 291 - 16 + 12, draw_y + 25, 8, 20);
                            this.draw_kazu_str_sub(app, this.ace_shouhi_sp_get(app, app.show_chr, this.skill_data_tbl[skill_no][1], skill_no), 1, draw_x + 360 - 16 + 20, draw_y + 25, 1, 8, 16);
                            this.drawString_sub(app, draw_str_tbl[skill_no], draw_x + 60, draw_y + 25, 8);
                            this.setFont(0, 18);
                            // The value at 3074 + chr_idx * 6 + idx packs two skill_name_tbl
                            // indices: the high byte before the plus sign and the low byte after.
                            // Six values are kept per character, chosen by list index. For chr_idx
                            // 1 and idx 2 it reads scr_hensu[3082], and a stored 772 shows names 3
                            // and 4.
                            string str = string.Format("{0}＋{1}", gameSystem.skill_name_tbl[app.scr_hensu[3074 + chr_idx * 6 + idx] >> 8 & 255], gameSystem.skill_name_tbl[app.scr_hensu[3074 + chr_idx * 6 + idx] & 255]);
                            this.drawString_sub(app, str, draw_x + 200, draw_y + 65, 9);
                            this.setFont(0, 20);
                        }
                        else
                        {
                            this.drawString_sub(app, "未設定", draw_x + 60, draw_y + 25, 8);
                        }
                    }
                    else if (draw_type == 12 || draw_type == 13)
                    {
                        int skill_no = (item_no & 4095) - 1;
                        this.draw_ptn_sub2(app, (int)this.get_skill_icon(skill_no), draw_x + 13 - 4, draw_y + 17, 60, 60, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                        if (draw_type == 13)
                        {
                            // draw_type 13 also draws the character from bits 12 to 15, passing 1
                            // when the cell is dimmed and 0 otherwise.
                            this.menu_bup_draw_sub(app, draw_x + 209, draw_y + 8, (short)(item_no >> 12 & 15), 6, 0, (alpha != 100) ? 1 : 0, 0, -1);
                        }
                        this.drawString_sub(app, draw_str_tbl[skill_no], draw_x + 60, draw_y + 25, 8);
                    }
                    else if (draw_type == 6)
                    {
                        int item_icon = this.get_item_icon(item_no);
                        this.setFont(0, 20);
                        this.set_font_kind(1);
                        if (item_icon >= 0)
                        {
                            this.draw_ptn_sub2(app, item_icon, draw_x + 6, draw_y + 12, 100, 100, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                        }
                        if (app.shop_mode == 8)
                        {
                            // In shop mode 8 the name sits higher to leave room for a second line,
                            // and draw_str_tbl is indexed by list index rather than item number.
                            // Item 19 gets an extra note in another colour, and the previous
                            // colour is saved from shared_data.now_col and put back afterwards.
                            this.drawString_sub(app, draw_str_tbl[idx], draw_x + 50, draw_y + 8, 8);
                            if (item_no == 19)
                            {
                                int now_col = this.shared_data.now_col;
                                this.__setColor(app, 16711680);
                                this.drawString_sub(app, "＊店売りあり", draw_x + 50 + 65, draw_y + 8, 8, 20);
                                this.__setColor(app, now_col);
                            }
                        }
                        else
                        {
                            this.drawString_sub(app, draw_str_tbl[idx], draw_x + 50, draw_y + 22, 8);
                        }
                        this.setFont(0, 24);
                        this.set_font_kind(0);
                        // Flag bits 1 and 2 select the two-number layout, using have_num from
                        // get_have_item_num mode 0 and bag_num from mode 1. In shop mode 8 it
                        // shows have_num - bag_num and then have_num, so 5 and 3 show as 2 and 5.
                        // Other modes draw have_num, pattern 105 and bag_num side by side.
                        if ((this.item_dat_tbl[item_no][0] & 3) != 0)
                        {
                            int have_num;
                            int bag_num;
                            if ((this.item_dat_tbl[item_no][0] & 1) != 0)
                            {
                                have_num = this.get_have_item_num(app, item_no, 0);
                                bag_num = this.get_have_item_num(app, item_no, 1);
                            }
                            else
                            {
                                have_num = this.get_have_item_num(app, item_no, 0);
                                bag_num = this.get_have_item_num(app, item_no, 1);
                            }
                            if (app.shop_mode == 8)
                            {
                                this.setFont(0, 20);
                                this.set_font_kind(1);
                                this.drawString_sub(app, "装備中", draw_x + 50, draw_y + 10 + 26, 8);
                                this.draw_kazu_str_sub(app, have_num - bag_num, 1, draw_x + 50 + 76, draw_y + 10 + 26, 1, 8, 16);
                                this.drawString_sub(app, "総数", draw_x + 50 + 76 + 30, draw_y + 10 + 26, 8);
                                this.draw_kazu_str_sub(app, have_num, 1, draw_x + 50 + 76 + 30 + 56, draw_y + 10 + 26, 1, 8, 16);
                                this.setFont(0, 24);
                                this.set_font_kind(0);
                            }
                            else if ((this.item_dat_tbl[item_no][0] & 1) != 0)
                            {
                                this.draw_kazu(app, have_num, 1, draw_x + 266, draw_y + 36);
                                this.draw_ptn(app, 105, draw_x + 266 - 28 + 4, draw_y + 38);
                                this.draw_kazu(app, bag_num, 1, draw_x + 266 - 42 + 2, draw_y + 36);
                            }
                            else
                            {
                                this.draw_kazu(app, have_num, 1, draw_x + 266, draw_y + 36);
                                this.draw_ptn(app, 105, draw_x + 266 - 28 + 4, draw_y + 38);
                                this.draw_kazu(app, bag_num, 1, draw_x + 266 - 42 + 2, draw_y + 36);
                            }
                        }
                        else
                        {
                            this.setFont(0, 20);
                            this.set_font_kind(1);
                            // Without bits 1 and 2, the flag mask 260 still gives a paired
                            // display. In shop mode 8 the labelled form is used; elsewhere the
                            // count is followed by pattern 105 and the mode-1 count.
                            if (app.shop_mode == 8 && (this.item_dat_tbl[item_no][0] & 260) != 0)
                            {
                                this.drawString_sub(app, "装備中", draw_x + 50, draw_y + 8 + 26, 8);
                                this.draw_kazu_str_sub(app, this.get_have_item_num(app, item_no, 0) - this.get_have_item_num(app, item_no, 1), 1, draw_x + 50 + 76, draw_y + 8 + 26, 1, 8, 16);
                                this.drawString_sub(app, "総数", draw_x + 50 + 76 + 30, draw_y + 8 + 26, 8);
                                this.draw_kazu_str_sub(app, this.get_have_item_num(app, item_no, 0), 1, draw_x + 50 + 76 + 30 + 56, draw_y + 8 + 26, 1, 8, 16);
                            }
                            else
                            {
                                this.draw_kazu(app, this.get_have_item_num(app, item_no, 0), 1, draw_x + 266, draw_y + 36);
                                if ((this.item_dat_tbl[item_no][0] & 260) != 0)
                                {
                                    this.draw_ptn(app, 105, draw_x + 266 - 28 + 3, draw_y + 36);
                                    this.draw_kazu(app, this.get_have_item_num(app, item_no, 1), 1, draw_x + 266 - 42 - 8, draw_y + 36);
                                }
                                else if (app.shop_mode == 8 && (int)gameSystem.kakin_item_para[idx, 3] > 1)
                                {
                                    // Reached only in shop mode 8 without the 260 flags. It shows
                                    // the set size from kakin_item_para column 3 when that size is
                                    // above 1.
                                    this.drawString_sub(app, gameSystem.kakin_item_para[idx, 3] + "個セット", draw_x + 50, draw_y + 8 + 26, 8);
                                }
                            }
                            this.setFont(0, 24);
                            this.set_font_kind(0);
                        }
                        // A negative price, which also dimmed the row above, is drawn through
                        // minus_draw instead of as a number.
                        if (app.shop_price_list[idx] >= 0)
                        {
                            this.draw_kazu_img(app, app.shop_price_list[idx], 1, draw_x + 266 - 12, draw_y + 14, 0, 1);
                        }
                        else
                        {
                            this.minus_draw(app, draw_x + 266 - 12, draw_y + 14, 5, 0, 1);
                        }
                        this.setFont(0, 20);
                        this.set_font_kind(1);
                        // The currency mark depends on the shop mode. Modes 8 and 4 set a colour,
                        // and mode 4 also draws a label; any other mode draws pattern 65. The
                        // colour set here lasts until the next cell resets it.
                        if (app.shop_mode == 8)
                        {
                            this.__setColor(app, 16759296);
                        }
                        else if (app.shop_mode == 4)
                        {
                            this.__setColor(app, 16759296);
                            this.drawString_sub(app, "枚", draw_x + 372 + 16 + 7, draw_y + 27, 8);
                        }
                        else
                        {
                            this.draw_ptn(app, 65, draw_x + 266, draw_y + 12);
                        }
                        this.setFont(0, 24);
                        this.set_font_kind(0);
                    }
                    else if (draw_type == 17)
                    {
                        // draw_type 17 indexes both the skill icon and draw_str_tbl directly by
                        // item_no.
                        this.draw_ptn_sub2(app, (int)this.get_skill_icon(item_no), draw_x + 13, draw_y + 17, 60, 60, 0, 100, alpha, 0, 0, 0, 0, 0, 0);
                        this.drawString_sub(app, draw_str_tbl[item_no], draw_x + 48 + 5, draw_y + 11, 8);
                    }
                    else if (draw_type == 19)
                    {
                        // In item_use_mode 6 or 2 every row gets the highlight argument 1;
                        // otherwise only the row at now_sel does.
                        if (app.item_use_mode == 6 || app.item_use_mode == 2)
                        {
                            this.ply_stat_one_draw(app, draw_x, draw_y, item_no, 6, 1);
                        }
                        else
                        {
                            this.ply_stat_one_draw(app, draw_x, draw_y, item_no, 6, (idx == now_sel) ? 1 : 0);
                        }
                    }
                    else if (draw_type == 20 || draw_type == 21)
                    {
                        if (draw_type == 21 && item_no == 9999)
                        {
                            this.drawString_sub(app, "チームから外す", draw_x + 60, draw_y + 20, 8);
                        }
                        else
                        {
                            // Rows in draw_type 20 and 21 highlight now_sel only while
                            // sys_save[31] is non-zero. In draw_type 21, the 9999 entry shows a
                            // fixed label instead.
                            this.ply_stat_one_draw(app, draw_x, draw_y, item_no, 6, (idx == now_sel && app.sys_save[31] != 0) ? 1 : 0);
                        }
                    }
                    else if (draw_type == 22)
                    {
                        // Each character has a 130-value block starting at 4001. Within it, offset
                        // 72 plus item_no holds a value shown plus one, and offset 89 plus item_no
                        // holds an amount subtracted from job_next_exp_get. For character 2 and
                        // item_no 3 these are scr_hensu[4336] and scr_hensu[4353].
                        int base_idx = 4001 + (int)app.shop_item_list[(int)app.show_chr] * 130;
                        // Attribute names come from zoku_name_tbl, indexed by item_no.
                        this.drawString_sub(app, this.zoku_name_tbl[item_no], draw_x + 18 + 16, draw_y + 20, 8);
                        this.draw_ptn(app, 194, draw_x + 180 + 16, draw_y + 14);
                        this.draw_kazu_img(app, (int)app.scr_hensu[base_idx + 72 + item_no] + 1, 1, draw_x + 180 + 16 + 50, draw_y + 14 + 2, 0, 1);
                        // Once the shown value reaches 10, pattern 245 replaces the gauge.
                        if ((int)app.scr_hensu[base_idx + 72 + item_no] + 1 >= 10)
                        {
                            this.draw_ptn(app, 245, draw_x + 120 + 16 + 66, draw_y + 34 + 4);
                        }
                        else
                        {
                            // The gauge is given job_next_exp_get minus the stored amount as its
                            // first value and job_next_exp_get alone as its second.
                            this.stat_gage_draw(app, this.job_next_exp_get(app, (int)app.shop_item_list[(int)app.show_chr], 0, item_no) - (int)app.scr_hensu[base_idx + 89 + item_no], this.job_next_exp_get(app, (int)app.shop_item_list[(int)app.show_chr], 0, item_no), draw_x + 120 + 16 + 66, draw_y + 34 + 4, 2);
                        }
                    }
                    // Key ids run from sys_key_st + j, one for each on-screen cell slot, not for
                    // each list index. Keys are also registered in the second pass, but no_key_flg
                    // is always true while sliding, so none are added then.
                    if (sys_key_st >= 0 && !no_key_flg)
                    {
                        this.sys_key_req(sys_key_st + j, key_x, key_y, wh, ht, 1, 2);
                    }
                }
                // idx advances for empty slots too, so it always equals page_idx + j.
                idx++;
            }
        }
        // Pending sliding draws are flushed before the default region is restored, so they keep
        // their own region; clipping is then switched back on for later drawing.
        if (app.menu_pos_add_x != 0)
        {
            this.req_flush(1);
            this.g2d_req_init(this.layer_zoom[this.cam_layer]);
            this.clip_enable_flg = true;
        }
    }

    private int skl_star_num_get(gameSystem.GameLib app, int skl_no, int pow_mode, int chr_idx)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 when the skill's attribute from skill_zoku_get matches the character's main slot,
    /// or matches a sub slot whose level reaches skill_data_tbl[skill_no][7]. Otherwise it returns
    /// 0. Each character has three consecutive slots at 872 + chr * 3: main, then two sub slots.
    /// </summary>
    private int chr_zoku_chk(gameSystem.GameLib app, int chr, int skill_no)
    {
        // Base offsets into scr_hensu, one per attribute value 0 to 4. The stored level for
        // attribute a and character chr is at zoku_lv_idx_tbl[a] + chr, so sub slot values must be
        // -1 or 0 to 4.
        int[] zoku_lv_idx_tbl = new int[]
        {
            896,
            904,
            912,
            920,
            928
        };
        int skill_zoku = this.skill_zoku_get(skill_no);
        int sub1_lv = 0;
        int sub2_lv = 0;
        // A slot holding -1 counts as empty and leaves its level at 0.
        if (app.scr_hensu[873 + chr * 3] != -1)
        {
            // The sub level is the stored value plus one, capped by scr_hensu[848 + chr]; the
            // second sub slot uses 856 + chr. Example: chr 1 with slot value 2 reads
            // scr_hensu[913]; a stored 4 gives 5, and a cap of 3 at scr_hensu[849] lowers it to 3.
            sub1_lv = app.scr_hensu[zoku_lv_idx_tbl[app.scr_hensu[873 + chr * 3]] + chr] + 1;
            if (sub1_lv > (int)app.scr_hensu[848 + chr])
            {
                sub1_lv = (int)app.scr_hensu[848 + chr];
            }
        }
        if (app.scr_hensu[874 + chr * 3] != -1)
        {
            sub2_lv = app.scr_hensu[zoku_lv_idx_tbl[app.scr_hensu[874 + chr * 3]] + chr] + 1;
            if (sub2_lv > (int)app.scr_hensu[856 + chr])
            {
                sub2_lv = (int)app.scr_hensu[856 + chr];
            }
        }
        // A matching main slot passes with no level check, while a sub slot needs both a match and
        // enough level. With a requirement of 4, the capped level 3 above fails.
        if (app.scr_hensu[872 + chr * 3] != skill_zoku && ((app.scr_hensu[873 + chr * 3] != skill_zoku || sub1_lv < this.skill_data_tbl[skill_no][7]) && (app.scr_hensu[874 + chr * 3] != skill_zoku || sub2_lv < this.skill_data_tbl[skill_no][7])))
        {
            return 0;
        }
        return 1;
    }

    private void page_window_draw(gameSystem.GameLib app, int x, int y, int width, int ofx, int max, int sel, int add, int dist)
    {
    }

    /// <summary>
    /// Sets both touch fields to -1.
    /// </summary>
    private void page_window_touch_init(gameSystem.GameLib app)
    {
        this.page_window_touch_id = -1;
        this.page_window_touch_idx = -1;
    }
}
