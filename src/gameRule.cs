using System;

public partial class gameSystem
{
    // The number of decimal digits of num, 1 for 0.
    private int kazu_keta_get(gameSystem.GameLib app, int num)
    {
        int keta = 1;
        while ((num /= 10) != 0)
        {
            keta++;
        }
        return keta;
    }

    // The int kept in two shorts: tbl[idx] holds its high 16 bits and tbl[idx + 1] its low 16 bits.
    private int sint_get(gameSystem.GameLib app, short[] tbl, int idx)
    {
        return tbl[idx] << 16 | (ushort)tbl[idx + 1];
    }

    // -1, 0 or 1 as the int kept at tbl[idx] is below, equal to or above num.
    private int sint_cmp(gameSystem.GameLib app, short[] tbl, int idx, int num)
    {
        return this.sint_get(app, tbl, idx).CompareTo(num);
    }

    // The bag count of scr_flg (below 295 at 660 + item_no, the rest at 600 + item_no - 295); mode 0
    // adds the party's equipment slots that hold the item.
    private int get_have_item_num(gameSystem.GameLib app, int item_no, int mode)
    {
        int num = (item_no < 295) ? app.scr_flg[660 + item_no] : app.scr_flg[600 + item_no - 295];
        if (mode == 0)
        {
            foreach (short soubi_idx in this.party_soubi_idx_tbl)
            {
                if (app.scr_hensu[soubi_idx] == item_no)
                {
                    num++;
                }
            }
        }
        return num;
    }

    // A parameter of the character's block of 130 scr_hensu slots from 4001 (7 is SP, 8 is HP).
    private short chr_para_get(gameSystem.GameLib app, int chr, int para)
    {
        return app.scr_hensu[4001 + chr * 130 + para];
    }

    // Side 0, the party: the battle slots below btl_ply_max whose HP is above 0.
    private int living_chr_get(gameSystem.GameLib app, int side)
    {
        int num = 0;
        for (int i = 0; i < app.btl_ply_max; i++)
        {
            if (app.btl_chr_hp_write[i] > 0)
            {
                num++;
            }
        }
        return num;
    }

    // Side 0, the party: the battle slots below btl_ply_max that hold no character.
    private int jyogai_chk(gameSystem.GameLib app, int side)
    {
        int num = 0;
        for (int i = 0; i < app.btl_ply_max; i++)
        {
            if (app.scr_hensu[269 + i] < 0)
            {
                num++;
            }
        }
        return num;
    }

    // The hero, character 0, stands in a party battle slot with HP above 0.
    private bool yuusya_living_chk(gameSystem.GameLib app)
    {
        int narabi_idx = this.btl_narabi_idx_get(app, 0);
        return narabi_idx >= 0 && app.btl_chr_hp_write[narabi_idx] > 0;
    }

    // The living party members in the action queue from position pos up to its end mark 255: those
    // still to act.
    private int chr_forward_get(gameSystem.GameLib app, int pos)
    {
        int num = 0;
        for (int i = pos; i < app.btl_act_que_tbl.Length && app.btl_act_que_tbl[i] != 255; i++)
        {
            if (app.btl_act_que_tbl[i] < app.btl_ply_max && app.btl_chr_hp_write[app.btl_act_que_tbl[i]] > 0)
            {
                num++;
            }
        }
        return num;
    }

    // The party battle slot that holds the character, else -1.
    private int btl_narabi_idx_get(gameSystem.GameLib app, int chr)
    {
        for (int i = 0; i < app.btl_ply_max; i++)
        {
            if (app.scr_hensu[269 + i] == chr)
            {
                return i;
            }
        }
        return -1;
    }

    // 1 where hp is not above the skill's HP cost or sp is below its SP cost; else 0.
    private int skill_use_chk(gameSystem.GameLib app, int chr, int skill_no, int hp, int sp, int mode)
    {
        if (hp <= this.ace_shouhi_hp_get(app, chr, this.skill_data_tbl[skill_no][0], skill_no) || sp < this.ace_shouhi_sp_get(app, chr, this.skill_data_tbl[skill_no][1], skill_no))
        {
            return 1;
        }
        return 0;
    }

    // The SP that the character pays: the table's cost, as this data holds no modifier.
    private int ace_shouhi_sp_get(gameSystem.GameLib app, int chr, int cost, int skill_no)
    {
        return cost;
    }

    // The HP that the character pays: the table's cost, as this data holds no modifier.
    private int ace_shouhi_hp_get(gameSystem.GameLib app, int chr, int cost, int skill_no)
    {
        return cost;
    }

    // The name index of the skill: the character's own name for it where it has one, else skill_no.
    private int sp_skill_name_chk(gameSystem.GameLib app, int chr, int skill_no)
    {
        foreach (int[] sp_name in this.sp_skill_name_tbl)
        {
            if (sp_name[0] == chr && sp_name[1] == skill_no)
            {
                return sp_name[2];
            }
        }
        return skill_no;
    }

    // 0 for an experience item (type 30), which is used outside battle only; else 1.
    private int exp_up_item_use_chk(gameSystem.GameLib app, int item_no)
    {
        return (this.item_dat_tbl[item_no][2] == 30) ? 0 : 1;
    }

    // The position of the current battle in the table of battles that give no result, else -1.
    private int non_result_btl_chk(gameSystem.GameLib app)
    {
        return Array.IndexOf(this.non_result_btl_tbl, app.btl_no);
    }

    // 0 where the held count plus (num + 1) sets of the paid shop's entry idx would pass 99; else 1.
    private int kakin_buy_item_chk(gameSystem.GameLib app, int item_no, int num, int idx)
    {
        return (this.get_have_item_num(app, item_no, 0) + (num + 1) * gameSystem.kakin_item_para[idx, 3] > 99) ? 0 : 1;
    }

    // 1 where the item's equip mask lacks the character's bit; else 0.
    private int chr_soubi_chk(gameSystem.GameLib app, int chr, int item_no)
    {
        return ((this.item_dat_tbl[item_no][3] >> chr & 1) == 0) ? 1 : 0;
    }

    // The item's icon; -1 is no icon.
    private int get_item_icon(int item_no)
    {
        return this.item_dat_tbl[item_no][1];
    }

    // The skill's icon.
    private short get_skill_icon(int skill_no)
    {
        return (short)this.skill_data_tbl[skill_no][2];
    }

    // The skill's element.
    private int skill_zoku_get(int skill_no)
    {
        return this.skill_data_tbl[skill_no][3];
    }

    // The ATK added to the weapon: the low byte of scr_hensu[1700 + wep]; its high byte is the option.
    private int get_have_wep_atk(gameSystem.GameLib app, int wep, int mode)
    {
        return app.scr_hensu[1700 + wep] & 255;
    }

    // The experience for the next level of class job, by its zero-based level.
    private int job_next_exp_get(gameSystem.GameLib app, int chr, int mode, int job)
    {
        return this.job_next_exp_tbl[app.scr_hensu[4001 + chr * 130 + 72 + job]];
    }
}
