public partial class gameSystem
{
    /// <summary>
    /// The game state that the lists read: menu and battle flags, the script variables scr_hensu and
    /// scr_flg, the shop's lists and the battle's tables.
    /// </summary>
    public class GameLib
    {
        public int mnuFlg;
        public int shop_sel_flg;
        public int selOpt;
        public int selSys;
        public int item_dust_flg;
        public int use_item_wait_cnt;
        public int selOdr;
        public int genFlg;
        public int dialogFlg;
        public int menu_pos_add_x;
        // -1 means no flick jump is pending.
        public int menu_flick_jump_idx = -1;
        public int selGrp;
        public int shop_mode;
        public int selEqu;
        public int selAsk;
        public int btl_active_party;
        public int item_use_mode;
        // The number of the current battle, looked up in non_result_btl_tbl.
        public int btl_no;
        public bool battle_flg;
        public bool bcombo_ply_flg;
        public short show_chr;
        public byte btl_ply_max;
        public short[] scr_hensu = new short[8192];
        public byte[] scr_flg = new byte[1024];
        public short[] shop_item_list = new short[64];
        public short[] shop_buy_num_list = new short[64];
        public int[] shop_price_list = new int[64];
        public int[] btl_chr_hp_write = new int[16];
        public int[] btl_chr_sp_write = new int[16];
        public int[] btl_chr_stat = new int[16];
        public byte[] btl_act_que_tbl = new byte[16];
        // The paid-currency balance, kept as one int in two shorts. Only in-app purchases fill it.
        public short[] kakin_hensu = new short[2];
        public short[] skill_gousei = new short[2];
        public byte[] sys_save = new byte[64];
    }
}
