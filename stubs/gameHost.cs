// Stand-in for the host's part, as the Unity engine would play it: Main reads one list request on
// standard input, request_draw applies it and draws the list, and Main prints the draw log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

public partial class gameSystem
{
    public static int Main(string[] args)
    {
        try
        {
            foreach (string line in gameSystem.request_draw(Console.In.ReadToEnd().Split('\n')))
            {
                Console.WriteLine(line);
            }
            return 0;
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }

    /// <summary>
    /// Applies a request, one setting a line ("name value" for a GameLib field or a parameter of
    /// item_list_draw2, "name index value..." for a GameLib array, "list value..." and
    /// "draw_str_tbl value..." for the array parameters), draws the list and returns the draw log.
    /// </summary>
    public static List<string> request_draw(string[] lines)
    {
        gameSystem game = new gameSystem();
        gameSystem.GameLib app = new gameSystem.GameLib();
        MethodInfo draw = typeof(gameSystem).GetMethod("item_list_draw2", BindingFlags.Instance | BindingFlags.NonPublic);
        ParameterInfo[] paras = draw.GetParameters();
        object[] values = new object[paras.Length];
        values[0] = app;
        foreach (string line in lines)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // The paid-currency balance is filled by in-app purchases alone, and there are none here.
            if (words[0] == "kakin_hensu")
            {
                throw new ArgumentException("kakin_hensu: the paid-currency balance is set by purchases alone");
            }
            FieldInfo field = typeof(gameSystem.GameLib).GetField(words[0]);
            int para = Array.FindIndex(paras, 1, p => p.Name == words[0]);
            if (field == null && para < 0)
            {
                throw new ArgumentException("unknown name: " + words[0]);
            }
            try
            {
                Array array = null;
                int first = 1;
                if (field != null && field.FieldType.IsArray)
                {
                    array = (Array)field.GetValue(app);
                    first = 2;
                }
                else if (field != null)
                {
                    field.SetValue(app, Convert.ChangeType(words[1], field.FieldType, CultureInfo.InvariantCulture));
                }
                else if (paras[para].ParameterType.IsArray)
                {
                    array = Array.CreateInstance(paras[para].ParameterType.GetElementType(), words.Length - 1);
                    values[para] = array;
                }
                else
                {
                    values[para] = Convert.ChangeType(words[1], paras[para].ParameterType, CultureInfo.InvariantCulture);
                }
                for (int i = first; array != null && i < words.Length; i++)
                {
                    int index = (first == 2) ? int.Parse(words[1], CultureInfo.InvariantCulture) + i - 2 : i - 1;
                    array.SetValue(Convert.ChangeType(words[i], array.GetType().GetElementType(), CultureInfo.InvariantCulture), index);
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                throw new ArgumentException("bad value: " + line.Trim());
            }
        }
        for (int i = 1; i < paras.Length; i++)
        {
            if (values[i] == null)
            {
                throw new ArgumentException("missing parameter: " + paras[i].Name);
            }
        }
        game.page_window_touch_init(app);
        draw.Invoke(game, values);
        return game.draw_log;
    }
}
