// Stand-in for the game's 2D renderer and touch keys, which the Unity engine's host supplies. Each
// drawing call appends one line to draw_log: its name and its arguments after app, in order.
using System;
using System.Collections.Generic;
using System.Globalization;

public partial class gameSystem
{
    public class SharedData
    {
        public int now_col;
    }

    private List<string> draw_log = new List<string>();
    public float[] layer_zoom = new float[] { 1f };
    public int cam_layer;
    public int screen_ofx;
    public int screen_ofy;
    public bool clip_enable_flg = true;
    private gameSystem.SharedData shared_data = new gameSystem.SharedData();
    public int page_window_touch_id;
    public int page_window_touch_idx;

    private void draw_log_add(string name, params object[] args)
    {
        this.draw_log.Add(name + " " + string.Join(" ", Array.ConvertAll(args, arg => Convert.ToString(arg, CultureInfo.InvariantCulture))));
    }

    private void window_draw(gameSystem.GameLib app, int x, int y, int wh, int ht, int type, int sel, int alpha)
    {
        this.draw_log_add("window_draw", x, y, wh, ht, type, sel, alpha);
    }

    private void drawString_sub(gameSystem.GameLib app, string str, int x, int y, int anchor)
    {
        this.draw_log_add("drawString_sub", str, x, y, anchor);
    }

    private void drawString_sub(gameSystem.GameLib app, string str, int x, int y, int anchor, int size)
    {
        this.draw_log_add("drawString_sub", str, x, y, anchor, size);
    }

    private void draw_ptn(gameSystem.GameLib app, int ptn, int x, int y)
    {
        this.draw_log_add("draw_ptn", ptn, x, y);
    }

    private void draw_ptn_sub2(gameSystem.GameLib app, int ptn, int x, int y, int zoom_x, int zoom_y, int rot, int zoom, int alpha, int a, int b, int c, int d, int e, int f)
    {
        this.draw_log_add("draw_ptn_sub2", ptn, x, y, zoom_x, zoom_y, rot, zoom, alpha, a, b, c, d, e, f);
    }

    private void draw_kazu(gameSystem.GameLib app, int num, int mode, int x, int y)
    {
        this.draw_log_add("draw_kazu", num, mode, x, y);
    }

    private void draw_kazu_str_sub(gameSystem.GameLib app, int num, int mode, int x, int y, int a, int anchor, int size)
    {
        this.draw_log_add("draw_kazu_str_sub", num, mode, x, y, a, anchor, size);
    }

    private void draw_kazu_img(gameSystem.GameLib app, int num, int mode, int x, int y, int a, int b)
    {
        this.draw_log_add("draw_kazu_img", num, mode, x, y, a, b);
    }

    private void draw_kazu_img_sub(gameSystem.GameLib app, int num, int mode, int x, int y, int zoom_x, int zoom_y, int col, int a, int b)
    {
        this.draw_log_add("draw_kazu_img_sub", num, mode, x, y, zoom_x, zoom_y, col, a, b);
    }

    private void minus_draw(gameSystem.GameLib app, int x, int y, int a, int b, int c)
    {
        this.draw_log_add("minus_draw", x, y, a, b, c);
    }

    private void _fillRect(int x, int y, int w, int h)
    {
        this.draw_log_add("_fillRect", x, y, w, h);
    }

    private void stat_gage_draw(gameSystem.GameLib app, int now, int max, int x, int y, int kind)
    {
        this.draw_log_add("stat_gage_draw", now, max, x, y, kind);
    }

    private void wep_name_draw(gameSystem.GameLib app, int wep, int x, int y, int a, int anchor)
    {
        this.draw_log_add("wep_name_draw", wep, x, y, a, anchor);
    }

    private void wep_option_draw(gameSystem.GameLib app, int x, int y, short option, int a)
    {
        this.draw_log_add("wep_option_draw", x, y, option, a);
    }

    private void menu_bup_draw_sub(gameSystem.GameLib app, int x, int y, short chr, int a, int b, int gray, int c, int d)
    {
        this.draw_log_add("menu_bup_draw_sub", x, y, chr, a, b, gray, c, d);
    }

    private void ply_stat_one_draw(gameSystem.GameLib app, int x, int y, int chr, int a, int sel)
    {
        this.draw_log_add("ply_stat_one_draw", x, y, chr, a, sel);
    }

    private void setFont(int kind, int size)
    {
        this.draw_log_add("setFont", kind, size);
    }

    private void set_font_kind(int kind)
    {
        this.draw_log_add("set_font_kind", kind);
    }

    private void __setColor(gameSystem.GameLib app, int col)
    {
        this.shared_data.now_col = col;
        this.draw_log_add("__setColor", col);
    }

    private void setShadowColor(gameSystem.GameLib app, int col)
    {
        this.draw_log_add("setShadowColor", col);
    }

    private void req_flush(int mode)
    {
        this.draw_log_add("req_flush", mode);
    }

    private void g2d_req_init(float zoom)
    {
        this.draw_log_add("g2d_req_init", zoom);
    }

    private void g2d_req_init(float zoom, float x, float y, float wh, float ht, float cx, float cy)
    {
        this.draw_log_add("g2d_req_init", zoom, x, y, wh, ht, cx, cy);
    }

    private void sys_key_req(int id, int x, int y, int wh, int ht, int a, int b)
    {
        this.draw_log_add("sys_key_req", id, x, y, wh, ht, a, b);
    }
}
