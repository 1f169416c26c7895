using System.Collections.Generic;

public partial class gameSystem
{
    // Item rows: flags (16: usable outside battle, 1 and 4: equipment), icon (-1: none), type (0:
    // armour, 27 and 28: revive, 30: experience), equip mask (bit n: character n may equip it).
    private Dictionary<int, int[]> item_dat_tbl = new Dictionary<int, int[]>
    {
        { 1, new int[] { 16, 1, 1, 0 } },
        { 2, new int[] { 16, 2, 27, 0 } },
        { 3, new int[] { 16, 3, 30, 0 } },
        { 4, new int[] { 0, 4, 2, 0 } },
        { 5, new int[] { 0, 5, 39, 0 } },
        { 6, new int[] { 16, 6, 43, 0 } },
        { 19, new int[] { 16, 19, 1, 0 } },
        { 20, new int[] { 16, -1, 1, 0 } },
        { 60, new int[] { 1, 60, 0, 1 } },
        { 61, new int[] { 1, 61, 0, 3 } },
        { 115, new int[] { 1, 115, 5, 1 } },
        { 116, new int[] { 1, -1, 5, 3 } },
        { 300, new int[] { 16, 300, 1, 0 } }
    };

    // Item effect rows; column 2 holds the effect flags (65536: not usable in a battle that gives no
    // result).
    private Dictionary<int, int[]> item_effect_no_tbl = new Dictionary<int, int[]>
    {
        { 1, new int[] { 0, 0, 0 } },
        { 2, new int[] { 0, 0, 0 } },
        { 3, new int[] { 0, 0, 0 } },
        { 4, new int[] { 0, 0, 65536 } },
        { 5, new int[] { 0, 0, 65536 } },
        { 6, new int[] { 0, 0, 0 } },
        { 19, new int[] { 0, 0, 0 } },
        { 20, new int[] { 0, 0, 0 } },
        { 300, new int[] { 0, 0, 0 } }
    };

    // Skill rows: 0 HP cost, 1 SP cost, 2 icon, 3 element, 4 target (3: needs the hero), 7 required
    // sub-class level, 9 effect, 10 special, 12 and 14 item numbers of count-limited skills.
    private int[][] skill_data_tbl = new int[][]
    {
        new int[] { 0, 5, 40, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0 },
        new int[] { 1200, 0, 41, 1, 1, 0, 0, 3, 0, 2, 0, 0, 0, 0, 0 },
        new int[] { 0, 2, 42, 2, 1, 0, 0, 3, 0, 22, 0, 0, 0, 0, 0 },
        new int[] { 0, 2, 43, 3, 1, 0, 0, 1, 0, 57, 0, 0, 0, 0, 0 },
        new int[] { 0, 2, 44, 4, 1, 0, 0, 1, 0, 58, 0, 0, 0, 0, 0 },
        new int[] { 0, 0, 45, 0, 1, 0, 0, 0, 0, 255, 0, 0, 0, 0, 7 },
        new int[] { 0, 0, 46, 0, 1, 0, 0, 0, 0, 262, 0, 0, 8, 0, 0 },
        new int[] { 50, 0, 47, 0, 3, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0 },
        new int[] { 0, 0, 48, 0, 1, 0, 0, 0, 0, 0, 154, 0, 0, 0, 0 }
    };

    // Base ATK of the weapon kinds from item 115 on.
    private short[] wep_str_tbl = new short[] { 30, 45 };

    // Class names, by element.
    private string[] zoku_name_tbl = new string[] { "剣士", "魔導士", "神官", "狩人", "拳士" };

    // Names of the combo parts.
    private static string[] skill_name_tbl = new string[] { "", "炎", "氷", "雷", "風" };

    // The paid shop's entries, by list position; column 3 is the number of items in one set.
    private static short[,] kakin_item_para = new short[,]
    {
        { 0, 0, 0, 1 },
        { 0, 0, 0, 3 },
        { 0, 0, 0, 10 },
        { 0, 0, 0, 1 }
    };

    // The scr_hensu index of each equipment slot of the party.
    private short[] party_soubi_idx_tbl = new short[] { 1600, 1601, 1602, 1603, 1604, 1605 };

    // Characters that call a skill by a name of their own: character, skill, name index.
    private int[][] sp_skill_name_tbl = new int[][]
    {
        new int[] { 1, 0, 9 }
    };

    // Battles that give no result.
    private int[] non_result_btl_tbl = new int[] { 12, 40 };

    // The experience for the next class level, by the zero-based level below the cap of 10.
    private int[] job_next_exp_tbl = new int[] { 10, 30, 60, 100, 150, 210, 280, 360, 450 };
}
