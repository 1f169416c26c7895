/*
 * Checks item_list_draw2 end to end through gameSystem.request_draw. Each test joins the shared
 * base request with its own lines, draws, and asserts on the text log that the drawing calls fill.
 * A greyed cell shows as alpha 60 in its window_draw line, against 100 for a usable one. Touch
 * keys show as sys_key_req lines, so most checks read these two kinds of line. With draw_idx_sta
 * 0, entry n sits in the cell at x 320 * (n % 2) and y 110 * (n / 2), plus whatever offset each
 * call adds inside its cell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class ListDrawTests
{
    // Every parameter but list, list_max and draw_type: four cells of 320 x 110 in two columns, the
    // cursor on the first, keys from 10, and draw_str_tbl[n] is "名n".
    private static readonly string[] base_request = new string[]
    {
        "sx 0", "sy 0", "wh 300", "ht 100", "xwh 320", "yht 110", "draw_idx_sta 0", "draw_dip_max 4", "x_line 2",
        "now_sel 0", "stop_sel 0", "option 0", "sys_key_st 10",
        "draw_str_tbl " + string.Join(" ", Enumerable.Range(0, 301).Select(i => "名" + i))
    };

    /// <summary>
    /// request_draw applies lines in order, so a test line that names a setting already in
    /// base_request replaces that value. draw_str_tbl holds 301 names, so indexes up to 300 exist.
    /// </summary>
    private static List<string> draw(params string[] lines)
    {
        return gameSystem.request_draw(base_request.Concat(lines).ToArray());
    }

    // The alpha of each window, in cell order.
    private static string alphas(List<string> log)
    {
        // window_draw logs alpha as its last argument, so this gives one number per drawn cell,
        // empty cells included.
        return string.Join(" ", log.Where(l => l.StartsWith("window_draw ")).Select(l => l.Split(' ').Last()));
    }

    private static List<string> keys(List<string> log)
    {
        return log.Where(l => l.StartsWith("sys_key_req ")).ToList();
    }

    [Fact]
    public void sample_request_greys_an_item_and_keys_only_filled_cells()
    {
        // item_list.txt is read from beside the test assembly. The asserted keys, numbered from
        // sys_key_st 10 in cell order, show three filled cells, and the last window, the empty
        // fourth cell, ends the log.
        List<string> log = gameSystem.request_draw(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "item_list.txt")));
        Assert.Contains("window_draw 360 200 300 100 16 1 60", log);
        int cursor = log.IndexOf("window_draw 40 200 300 100 16388 1 100");
        // The cursor cell's window comes straight after a colour change.
        Assert.Equal("__setColor 16776960", log[cursor - 1]);
        Assert.Equal(new[] { "sys_key_req 10 40 200 300 100 1 2", "sys_key_req 11 360 200 300 100 1 2", "sys_key_req 12 40 310 300 100 1 2" }, keys(log));
        Assert.Equal("window_draw 360 310 300 100 4 0 100", log.Last());
    }

    [Fact]
    public void item_list_counts_both_ranges_and_greys_by_field_and_battle_rules()
    {
        // Item 1 is below 295, so its 3 is at scr_flg 660 + 1 = 661. Item 300 is not, so its 7 is
        // at 600 + 300 - 295 = 605. draw_kazu puts each count in its own cell (x 266 in cell 0,
        // 586 in cell 1).
        List<string> field = draw("draw_type 0", "list 1 300 6", "list_max 3", "scr_flg 661 3", "scr_flg 605 7", "scr_hensu 299 1");
        Assert.Equal("100 100 60 100", alphas(field));
        Assert.Contains("draw_kazu 3 1 266 24", field);
        Assert.Contains("draw_kazu 7 1 586 24", field);
        Assert.Contains("drawString_sub 名300 376 20 8", field);
        // Revive, experience, no-result-battle and type 39 items, with nobody down in battle 40.
        string[] battle = { "draw_type 0", "list 2 3 4 5", "list_max 4", "battle_flg true", "btl_ply_max 3", "scr_hensu 269 0 1 -1" };
        // scr_hensu 269 0 1 -1 puts characters 0 and 1 in battle slots 0 and 1 and leaves slot 2
        // empty. Battle 40 is in non_result_btl_tbl, so item 4, whose effect flags carry 65536,
        // greys. With both HP above 0, the revive item 2 greys too. The experience item 3 greys
        // because exp_up_item_use_chk gives 0 for type 30.
        Assert.Equal("60 60 60 100", alphas(draw(battle.Concat(new[] { "btl_chr_hp_write 0 50 40", "btl_no 40" }).ToArray())));
        // Battle 3 is not in non_result_btl_tbl and slot 1 is at HP 0, so items 2 and 4 pass while
        // item 3 stays grey.
        Assert.Equal("100 60 100 100", alphas(draw(battle.Concat(new[] { "btl_chr_hp_write 0 50 0", "btl_no 3" }).ToArray())));
    }

    [Fact]
    public void skill_lists_grey_by_costs_and_battle_rules_and_draw_costs()
    {
        // 4268 = 4001 + 2 * 130 + 7, so character 2's SP is 4 and its HP, one slot on, is 1000. By
        // skill_use_chk, skill 0 (SP cost 5 > 4) and skill 1 (1000 <= HP cost 1200) grey, while
        // skill 7 (HP cost 50) passes.
        List<string> field = draw("draw_type 1", "list 0 1 7", "list_max 3", "shop_item_list 0 2", "scr_hensu 4268 4 1000");
        Assert.Equal("60 60 100 100", alphas(field));
        // Each cost is drawn in its cell, and the two greyed skills pass colour 3 where the usable
        // skill 7 passes 0.
        Assert.Contains("draw_kazu_img_sub 5 1 272 34 100 100 3 1 12", field);
        Assert.Contains("draw_kazu_img_sub 1200 1 602 34 100 100 3 1 12", field);
        Assert.Contains("draw_kazu_img_sub 50 1 272 144 100 100 0 1 12", field);
        Assert.Contains("drawString_sub 名0 52 20 8", field);
        // btl_act_que_tbl 0 0 1 255 queues slot 0, then slot 1, ended by 255, and slot 0 has 3 SP.
        string[] battle = { "draw_type 2", "option 1", "draw_dip_max 8", "list 0 2 3 4 5 6 7 8", "list_max 8", "battle_flg true", "btl_ply_max 2", "btl_act_que_tbl 0 0 1 255", "btl_chr_sp_write 0 3" };
        // Actor short of SP, nobody down, the hero alive, no count left of skill 5 and two of skill 6.
        string[] all_up_request = battle.Concat(new[] { "scr_hensu 269 0 1", "btl_chr_hp_write 0 100 100", "scr_flg 668 2", "scr_hensu 7931 1" }).ToArray();
        // Skills 5 and 6 are limited by items 7 and 8 (columns 14 and 12). scr_flg 668 is 660 + 8,
        // so skill 6 has 2 left; skill 5, with scr_flg 667 unset, has none.
        List<string> all_up = draw(all_up_request);
        Assert.Equal("60 60 100 100 60 100 100 100", alphas(all_up));
        // 名9 in cell 0 is skill 0 drawn under name index 9, from sp_skill_name_tbl's row for
        // character 1.
        Assert.Contains("drawString_sub 名9 52 20 8", all_up);
        // Skill 6 is entry 5, the cell at (320, 220), so its remaining 2 is drawn there beside a 残
        // label.
        Assert.Contains("drawString_sub 残 564 244 8", all_up);
        Assert.Contains("draw_kazu_img_sub 2 1 602 248 100 100 0 1 12", all_up);
        Assert.Contains("draw_ptn 59 566 344", all_up);
        // Nobody left to act after the actor.
        Assert.Equal("60 60 100 60 60 100 100 100", alphas(draw(all_up_request.Append("btl_act_que_tbl 1 255").ToArray())));
        // The combo-play flag, the hero down in slot 1, the actor's status 8192, one count of skill 5.
        List<string> hero_down = draw(battle.Concat(new[] { "bcombo_ply_flg true", "scr_hensu 269 1 0", "btl_chr_hp_write 0 100 0", "btl_chr_stat 0 8192", "scr_flg 667 1" }).ToArray());
        // Slot 1 now holds the hero at HP 0, so yuusya_living_chk fails and skill 7, with target
        // 3, greys. One count at scr_flg 667 lets skill 5 pass.
        Assert.Equal("100 100 60 60 100 60 60 60", alphas(hero_down));
        // Entry -1 in draw_type 18 draws a row of question marks in place of a name.
        Assert.Contains("drawString_sub ？？？？？？？？ 52 25 8", draw("draw_type 18", "list -1", "list_max 1"));
    }

    [Fact]
    public void shop_list_greys_by_currency_cap_and_price_and_draws_counts()
    {
        // 32800 gold, whose low half passes 32767.
        List<string> gold = draw("draw_type 6", "list 1 60 1 19", "list_max 4", "shop_price_list 0 50 40000 -1 10", "scr_hensu 308 0 -32736", "scr_flg 679 99", "scr_flg 720 2", "scr_hensu 1602 60");
        // sint_get reads scr_hensu 308 and 309 as 0 << 16 | (ushort)-32736 = 32800 gold. The price
        // 50 passes and 40000 exceeds 32800. Item 19 has 99 held at scr_flg 679 (660 + 19), which
        // is the cap.
        Assert.Equal("100 60 60 60", alphas(gold));
        // Item 60 has 2 in the bag (scr_flg 720 = 660 + 60) plus the equipment slot 1602, so
        // get_have_item_num with mode 0 gives 3. The 2 drawn beside it is the scr_flg count alone.
        Assert.Contains("draw_kazu 3 1 586 36", gold);
        Assert.Contains("draw_kazu 2 1 546 36", gold);
        Assert.Contains("draw_kazu_img 50 1 254 14 0 1", gold);
        // The price -1 in cell 2 is drawn with minus_draw rather than as a number.
        Assert.Contains("minus_draw 254 124 5 0 1", gold);
        List<string> medal = draw("draw_type 6", "shop_mode 4", "list 1 1", "list_max 2", "shop_price_list 0 30 31", "scr_hensu 255 30");
        // In shop_mode 4, with 30 in scr_hensu[255], the price 30 passes and 31 greys.
        Assert.Equal("100 60 100 100", alphas(medal));
        // The paid shop: the balance is 0, so only free entries pass, and only below the cap of 99.
        List<string> paid = draw("draw_type 6", "shop_mode 8", "list 19 20 20 60", "list_max 4", "shop_price_list 0 120", "scr_flg 680 96", "scr_flg 720 2", "scr_hensu 1602 60");
        // Item 20 has 96 held (scr_flg 680). Entry 1 sells sets of 3 by kakin_item_para, and 96 +
        // 3 = 99 stays within the cap. Entry 2's set of 10 would give 106, so it greys. Item 60
        // has 2 in the bag plus 1 equipped, and entry 3 adds 1.
        Assert.Equal("60 100 60 100", alphas(paid));
        int sold = paid.IndexOf("drawString_sub ＊店売りあり 115 8 8 20");
        // The shop-sale note has a colour of its own, set right before it and changed right after.
        Assert.Equal(new[] { "__setColor 16711680", "__setColor 9737364" }, new[] { paid[sold - 1], paid[sold + 1] });
        Assert.Contains("drawString_sub 3個セット 370 34 8", paid);
        Assert.Contains("drawString_sub 装備中 370 146 8", paid);
        Assert.Contains("draw_kazu_str_sub 1 1 446 146 1 8 16", paid);
        Assert.Contains("draw_kazu_str_sub 3 1 532 146 1 8 16", paid);
    }

    [Fact]
    public void equipment_list_greys_what_the_character_cannot_equip()
    {
        string[] request = { "draw_type 5", "list 60 61 9999", "list_max 3", "show_chr 1", "selEqu 2" };
        List<string> log = draw(request);
        // Item 60's equip mask is 1 and item 61's is 3. show_chr 1 needs bit 1, which only 61 has,
        // so 60 greys. 9999 draws the remove entry in cell 2.
        Assert.Equal("60 100 100 100", alphas(log));
        Assert.Contains("drawString_sub 装備を外す 88 130 8", log);
        // With item 60 in slot 1602, the third of party_soubi_idx_tbl, it no longer greys.
        Assert.Equal("100 100 100 100", alphas(draw(request.Append("scr_hensu 1602 60").ToArray())));
    }

    [Fact]
    public void weapon_list_draws_icon_name_option_atk_and_priced_mark()
    {
        // scr_hensu 1703 = 517 = 2 * 256 + 5, so get_have_wep_atk gives 5 for weapon 3 and the
        // high byte 2 is its option. Weapon 4 has nothing added, so only one ＋ is drawn. Item
        // 116's icon is -1, so only item 115 draws an icon. The base ATK of 30 and 45 comes from
        // wep_str_tbl.
        List<string> log = draw("draw_type 9", "list 115 116", "list_max 2", "shop_item_list 0 3 4", "scr_hensu 1703 517", "shop_price_list 0 0 100");
        Assert.Contains("draw_ptn_sub2 115 13 31 60 60 0 100 100 0 0 0 0 0 0", log);
        Assert.Contains("wep_name_draw 3 60 10 0 8", log);
        Assert.Contains("wep_option_draw 58 38 2 0", log);
        Assert.Contains("draw_kazu_str_sub 30 1 286 72 1 8 16", log);
        Assert.Contains("draw_kazu_str_sub 45 1 606 72 1 8 16", log);
        Assert.Single(log, "drawString_sub ＋ 308 72 8");
        Assert.Contains("draw_kazu_str_sub 5 1 366 72 1 8 16", log);
        // Only the second entry has a price, and it alone gets the small mark at its cell's right.
        Assert.Equal(new[] { "_fillRect 716 43 16 16" }, log.Where(l => l.StartsWith("_fillRect")));
        Assert.Single(log, l => l.StartsWith("draw_ptn_sub2"));
    }

    [Fact]
    public void combo_lists_draw_parts_and_cost_and_grey_in_battle()
    {
        // Slot 0 holds character 2. scr_hensu 3086 = 258 = 1 * 256 + 2 picks parts 1 and 2 of
        // skill_name_tbl, drawn as 炎＋氷 with the cost 5. Entry 0 is drawn as unset.
        List<string> log = draw("draw_type 10", "list 1 0", "list_max 2", "scr_hensu 269 2", "scr_hensu 3086 258");
        Assert.Contains("drawString_sub ＭＰ 287 25 8 20", log);
        Assert.Contains("draw_kazu_str_sub 5 1 364 25 1 8 16", log);
        Assert.Contains("drawString_sub 炎＋氷 200 65 9", log);
        Assert.Contains("drawString_sub 未設定 380 25 8", log);
        // In battle with both slots alive, combo 3 in the cursor cell greys while combo 1 does
        // not.
        List<string> battle = draw("draw_type 11", "list 3 1", "list_max 2", "battle_flg true", "btl_ply_max 2", "scr_hensu 269 0 1", "btl_chr_hp_write 0 100 100");
        Assert.Contains("window_draw 0 0 300 100 16388 1 60", battle);
        Assert.Equal("60 100 100 100", alphas(battle));
    }

    [Fact]
    public void skill_set_lists_check_the_element_by_main_and_sub_classes()
    {
        // Skills 1 to 4 have elements 1 to 4. With these class settings, elements 1 and 2 pass and
        // elements 3 and 4 grey.
        List<string> log = draw("draw_type 13", "list 1 2 3 4", "list_max 4", "scr_hensu 872 0 1 2", "scr_hensu 848 9", "scr_hensu 856 2", "scr_hensu 904 3", "scr_hensu 912 4");
        Assert.Equal("100 100 60 60", alphas(log));
        Assert.Contains("menu_bup_draw_sub 209 8 0 6 0 0 0 -1", log);
        Assert.Contains("menu_bup_draw_sub 209 118 0 6 0 1 0 -1", log);
        Assert.Contains("window_draw 0 0 300 100 4 0 100", draw("draw_type 12", "list 1", "list_max 1"));
    }

    [Fact]
    public void option_and_combo_cost_lists()
    {
        Assert.Contains("window_draw 0 0 300 100 4 0 100", draw("draw_type 15", "list 0", "list_max 1", "selOpt 1", "sys_save 31 1"));
        List<string> option = draw("draw_type 16", "list 0", "list_max 1", "selSys 1");
        Assert.Contains("window_draw 0 0 300 100 16388 1 100", option);
        Assert.Empty(keys(option));
        List<string> cost = draw("draw_type 17", "list 0 2", "list_max 2");
        Assert.Contains("draw_ptn_sub2 40 13 17 60 60 0 100 100 0 0 0 0 0 0", cost);
        Assert.Contains("drawString_sub 名2 373 11 8", cost);
    }

    [Fact]
    public void party_lists_draw_members_and_the_remove_entry()
    {
        List<string> log = draw("draw_type 19", "list 0 1", "list_max 2", "now_sel 1");
        // The last argument of ply_stat_one_draw marks a selected member: now_sel 1 marks cell 1,
        // and with item_use_mode 2 cell 0 is marked too.
        Assert.Contains("ply_stat_one_draw 0 0 0 6 0", log);
        Assert.Contains("ply_stat_one_draw 320 0 1 6 1", log);
        Assert.Contains("ply_stat_one_draw 0 0 0 6 1", draw("draw_type 19", "list 0 1", "list_max 2", "now_sel 1", "item_use_mode 2"));
        Assert.Contains("ply_stat_one_draw 0 0 2 6 0", draw("draw_type 20", "list 2", "list_max 1"));
        List<string> team = draw("draw_type 21", "list 2 9999", "list_max 2", "sys_save 31 1");
        Assert.Contains("ply_stat_one_draw 0 0 2 6 1", team);
        Assert.Contains("drawString_sub チームから外す 380 20 8", team);
    }

    [Fact]
    public void class_level_list_draws_level_gauge_and_cap()
    {
        // 4203 = 4001 + 130 + 72 starts character 1's class levels. Class 0 is at zero-based level
        // 2, shown as 3, with the next level at 60 from job_next_exp_tbl[2]. Class 1 is at 9,
        // shown as 10, the cap, so it draws the cap mark and no gauge.
        List<string> log = draw("draw_type 22", "list 0 1", "list_max 2", "shop_item_list 0 1", "scr_hensu 4203 2 9", "scr_hensu 4220 40");
        Assert.Contains("drawString_sub 剣士 34 20 8", log);
        Assert.Contains("draw_kazu_img 3 1 246 16 0 1", log);
        Assert.Contains("stat_gage_draw 20 60 202 38 2", log);
        Assert.Contains("draw_kazu_img 10 1 566 16 0 1", log);
        Assert.Contains("draw_ptn 245 522 38", log);
        Assert.Single(log, l => l.StartsWith("stat_gage_draw"));
    }

    [Fact]
    public void page_slide_draws_both_pages_without_keys()
    {
        string[] request = { "draw_type 19", "list 0 1 2 3 4 5", "list_max 6" };
        // A non-zero menu_pos_add_x draws the current page and the next one. Entries 0 to 3 shift
        // 100 left, and entry 4 lands one 720-wide page to the right at 720 - 100 = 620. The
        // drawing sits between a clip set to the two-page region and a reset, and it requests no
        // keys.
        List<string> log = draw(request.Append("menu_pos_add_x -100").ToArray());
        Assert.Equal(new[] { "req_flush 1", "g2d_req_init 1 0 0 720 220 360 110" }, log.Take(2));
        Assert.Equal(new[] { "req_flush 1", "g2d_req_init 1" }, log.Skip(log.Count - 2));
        Assert.Contains("window_draw -100 0 300 100 4 1 100", log);
        Assert.Contains("ply_stat_one_draw 620 0 4 6 0", log);
        Assert.Contains("window_draw 940 110 300 100 4 0 100", log);
        Assert.Empty(keys(log));
        // menu_flick_jump_idx 2 starts the next page at entry 2. A positive shift with
        // draw_idx_sta 4 draws the page before, at -720 + 100 = -620.
        Assert.Contains("ply_stat_one_draw 620 0 2 6 0", draw(request.Concat(new[] { "menu_pos_add_x -100", "menu_flick_jump_idx 2" }).ToArray()));
        Assert.Contains("ply_stat_one_draw -620 0 0 6 1", draw(request.Concat(new[] { "menu_pos_add_x 100", "draw_idx_sta 4" }).ToArray()));
    }

    [Fact]
    public void touch_keys_follow_cells_and_stop_while_blocked()
    {
        // From draw_idx_sta 4, entries 4 and 5 fill cells 0 and 1, keyed 20 and 21 from
        // sys_key_st.
        List<string> log = draw("draw_type 0", "list 1 1 1 1 1 1", "list_max 6", "draw_idx_sta 4", "sys_key_st 20");
        Assert.Equal(new[] { "sys_key_req 20 0 0 300 100 1 2", "sys_key_req 21 320 0 300 100 1 2" }, keys(log));
        string[][] blocked =
        {
            new[] { "draw_type 0", "dialogFlg 1" },
            new[] { "draw_type 0", "mnuFlg 128" },
            new[] { "draw_type 6", "shop_sel_flg 1" },
            new[] { "draw_type 19", "item_dust_flg 2" },
            new[] { "draw_type 21", "genFlg 3" }
        };
        // Each of these flags, in the list type given with it, stops all key requests.
        foreach (string[] request in blocked)
        {
            Assert.Empty(keys(draw(request.Concat(new[] { "list 1", "list_max 1" }).ToArray())));
        }
    }

    [Fact]
    public void request_errors_name_the_setting()
    {
        // Every parameter of item_list_draw2 but app must be set, and sx is the first one found
        // missing.
        Assert.Equal("missing parameter: sx", Assert.Throws<ArgumentException>(() => gameSystem.request_draw(new[] { "list 1" })).Message);
        Assert.Equal("unknown name: colour", Assert.Throws<ArgumentException>(() => draw("draw_type 0", "list 1", "list_max 1", "colour 3")).Message);
        Assert.Equal("bad value: draw_type x", Assert.Throws<ArgumentException>(() => draw("list 1", "list_max 1", "draw_type x")).Message);
        Assert.StartsWith("kakin_hensu", Assert.Throws<ArgumentException>(() => draw("draw_type 6", "list 1", "list_max 1", "kakin_hensu 0 0 500")).Message);
    }
}
