/*
 * Runs the game as a text console. Main loads a scene, prints the screen, then for each input line
 * has 输入.执行 parse and run one command and prints 输入.显示 again. Commands drive the engine by setting
 * input and stepping EngineLoop frames: after any command but wait, one frame runs, and a second
 * one when that frame loaded a scene. Objects are found by a name path over EngineLoop.Objects.
 * Values reach them by reflection or through their UI component type. Prefs are saved after every
 * non-blank line and once more on exit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads a scene, then takes one command a line on standard input, runs the frames it
/// needs and prints what the screen shows.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The Chinese names and texts that 显示 prints are written as UTF-8.
        Console.OutputEncoding = Encoding.UTF8;
        // This comes before the scene load, so scripts that read prefs while the first scene
        // starts already use this file.
        PlayerPrefs.UseFile("PlayerPrefs.json");
        // The first argument names the scene; with none, the scene named by 场景构建.主界面 loads.
        场景构建.载入(args.Length > 0 ? args[0] : 场景构建.主界面);
        Console.WriteLine(输入.显示());
        string 行;
        // The loop stops when a script asked to quit, when input ends, or on a line reading quit.
        while (!Application.quitRequested && (行 = Console.ReadLine()) != null && 行.Trim() != "quit")
        {
            // Blank lines run nothing and print nothing.
            if (行.Trim() == "")
            {
                continue;
            }
            // A failing command prints ? and its message, and the loop goes on to save and print
            // the screen. A missing or unparsable word is one such failure. A method that throws
            // under call arrives wrapped in TargetInvocationException, so its message is the
            // wrapper's. Exceptions thrown inside frames are caught by EngineLoop and never reach
            // here.
            try
            {
                输入.执行(行);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + e.Message);
            }
            // Saving after each command keeps the prefs file current even when the process ends
            // without reaching the last save.
            PlayerPrefs.Save();
            Console.WriteLine(输入.显示());
        }
        PlayerPrefs.Save();
    }
}

/// <summary>
/// The input commands: wait SECONDS, key KEYCODE, move X Y, click X Y, call OBJECT METHOD [ARG],
/// set OBJECT VALUE. OBJECT is a name, or a path of names and child indexes (UI_卡牌框/0).
/// </summary>
public static class 输入
{
    public static void 执行(string 行)
    {
        // Extra spaces are dropped. A missing argument throws IndexOutOfRangeException, which Main
        // reports.
        string[] 词 = 行.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (词[0])
        {
            case "wait":
                // Seconds become whole frames, rounded up: with deltaTime 0.02, wait 1 runs 50
                // frames and wait 0.03 runs 2. wait returns here, so it skips the extra frame
                // below.
                EngineLoop.Frames((int)Math.Ceiling(数(词[1]) / Time.deltaTime));
                return;
            case "key":
                // The key is held for exactly one frame. After the release the shared frame below
                // also runs, so key takes two frames in all.
                KeyCode 键 = Enum.Parse<KeyCode>(词[1]);
                Input.PressKey(键);
                EngineLoop.Frame();
                Input.ReleaseKey(键);
                break;
            case "move":
                // move only places the pointer; the frame below runs with it there.
                Input.mousePosition = new Vector3(数(词[1]), 数(词[2]), 0f);
                break;
            case "click":
                Input.mousePosition = new Vector3(数(词[1]), 数(词[2]), 0f);
                // The frame below sees the press and sends OnMouseDown to colliders at the
                // pointer. It maps the pointer through the main camera when there is one.
                Input.PressMouse();
                break;
            case "call":
                // An optional fourth word is the single argument; any further words are ignored.
                调用(查找(词[1]), 词[2], 词.Length > 3 ? 词[3] : null);
                break;
            case "set":
                // A missing value is passed as the empty string.
                设置(查找(词[1]), 词.Length > 2 ? 词[2] : "");
                break;
            default:
                throw new ArgumentException("unknown command " + 词[0]);
        }
        //载入场景时再跑一帧，让新场景的Start运行
        int 次数 = 场景构建.载入次数;
        EngineLoop.Frame();
        if (场景构建.载入次数 != 次数)
        {
            EngineLoop.Frame();
        }
    }

    public static GameObject 查找(string 路径)
    {
        string[] 段 = 路径.Split('/');
        // An active object with the name wins. An inactive one is found only when no active object
        // has that name.
        GameObject o = EngineLoop.Objects.FirstOrDefault(x => x.name == 段[0] && x.activeInHierarchy)
            ?? EngineLoop.Objects.FirstOrDefault(x => x.name == 段[0]);
        for (int i = 1; i < 段.Length && o != null; i++)
        {
            Transform t = o.transform;
            // A numeric segment is a child index and throws when out of range, so a child named
            // only by digits can't be reached by name. Any other segment picks the first child
            // with that name. A miss ends the walk with null, which is reported below.
            o = int.TryParse(段[i], out int 序号) ? t.GetChild(序号).gameObject
                : Enumerable.Range(0, t.childCount).Select(c => t.GetChild(c).gameObject).FirstOrDefault(x => x.name == 段[i]);
        }
        return o ?? throw new ArgumentException("no object " + 路径);
    }

    //按钮点击：物体上组件（或物体本身）的公开方法
    static void 调用(GameObject o, string 方法, string 参数)
    {
        int 参数数 = 参数 == null ? 0 : 1;
        // Components are tried in their order on the object, then the GameObject itself. The first
        // public method with the name is invoked when its parameter count is 1 if an argument was
        // given and 0 if not.
        foreach (object 目标 in 组件(o).Cast<object>().Append(o))
        {
            MethodInfo m = 目标.GetType().GetMethods().FirstOrDefault(x => x.Name == 方法 && x.GetParameters().Length == 参数数);
            if (m != null)
            {
                object[] 值 = 参数数 == 0 ? null : new[] { 转换(参数, m.GetParameters()[0].ParameterType) };
                m.Invoke(目标, 值);
                return;
            }
        }
        throw new ArgumentException("no method " + 方法 + " on " + o.name);
    }

    static object 转换(string 参数, Type 类型)
    {
        // A Component parameter takes an object path as its argument and gets the first component
        // of that type on the object; First throws when none fits.
        if (typeof(Component).IsAssignableFrom(类型))
        {
            return 组件(查找(参数)).First(c => 类型.IsInstanceOfType(c));
        }
        // Other types are parsed with the invariant culture, so 1.5 needs a dot; a type with no
        // conversion from string, such as an enum, throws.
        return Convert.ChangeType(参数, 类型, CultureInfo.InvariantCulture);
    }

    static void 设置(GameObject o, string 值)
    {
        // Only the first matching UI component gets the value, tested in this order. A Toggle
        // turns on for 1 or true in any case and off for anything else. A Dropdown needs an
        // integer index, so an empty value throws.
        if (o.GetComponent<InputField>() != null) o.GetComponent<InputField>().text = 值;
        else if (o.GetComponent<Toggle>() != null) o.GetComponent<Toggle>().isOn = 值 == "1" || 值.ToLower() == "true";
        else if (o.GetComponent<Dropdown>() != null) o.GetComponent<Dropdown>().value = int.Parse(值);
        else if (o.GetComponent<Slider>() != null) o.GetComponent<Slider>().value = 数(值);
        else throw new ArgumentException(o.name + " takes no value");
    }

    static IEnumerable<Component> 组件(GameObject o)
    {
        return o.GetComponents<Component>();
    }

    static float 数(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// What the screen shows: the scene, speed and sun, slots, visible texts and panels, units and
    /// pickups.
    /// </summary>
    public static string 显示()
    {
        StringBuilder S = new StringBuilder();
        // Only objects active in the hierarchy are listed as texts, buttons and pickups.
        List<GameObject> 物体 = EngineLoop.Objects.Where(o => o.activeInHierarchy).ToList();
        S.Append("== " + SceneManager.GetActiveScene().name);
        Mannger_UI管理器 M = Mannger_UI管理器.GetMannger;
        // Battle lines appear only when both managers exist; elsewhere only the scene, texts,
        // buttons and panels print.
        bool 战斗 = M != null && Mannger_游戏管理器.GetMannger != null;
        if (战斗)
        {
            // In PVP mode, side 2's sun and its second slot row are added.
            S.Append($"  速度 {Mannger_游戏管理器.GetMannger.游戏属性_游戏速度}  阳光 {M.资源_阳光}" + (M.模式_PVP ? $"  阳光2 {M.资源_阳光2}" : ""));
            S.Append("\n卡槽: " + 卡槽(M.UI_卡牌框集, M.全局_当前选择卡槽));
            if (M.模式_PVP)
            {
                S.Append("\n卡槽2: " + 卡槽(M.UI_卡牌框集2, M.全局_当前选择卡槽2));
            }
        }
        // Empty texts are left out; each entry reads name="text".
        S.Append("\n文字: " + string.Join("  ", 物体.Where(o => o.GetComponent<Text>() != null && o.GetComponent<Text>().text != "")
            .Select(o => o.name + "=\"" + o.GetComponent<Text>().text + "\"")));
        // (灰) marks a button that is not interactable.
        S.Append("\n按钮: " + string.Join("  ", 物体.Where(o => o.GetComponent<Button>() != null)
            .Select(o => o.name + (o.GetComponent<Button>().interactable ? "" : "(灰)"))));
        S.Append("\n面板: " + string.Join("  ", 场景构建.面板.Where(o => o != null && o.activeInHierarchy).Select(o => o.name)));
        if (战斗)
        {
            // Null entries in the unit list are skipped.
            foreach (Data_单位主属性 D in Mannger_游戏管理器.GetMannger.Obj总单位集.Where(d => d != null))
            {
                S.Append($"\n单位: {D.标签} 阵营{D.判断_阵营} 行{D.判断_行} 生命值{D.生命值_当前值}/{D.生命值_上限值} {D.状态机_状态} {D.transform.position}");
            }
            foreach (GameObject o in 物体.Where(o => o.GetComponent<Data_阳光>() != null))
            {
                S.Append($"\n阳光: {o.GetComponent<Data_阳光>().阳光值} {o.transform.position}");
            }
        }
        return S.ToString();
    }

    static string 卡槽(List<Data_卡槽> 集, Data_卡槽 持有)
    {
        // Each slot prints as [index] followed by 空 when it holds no unit. Otherwise it shows the
        // unit's 标签, the price and the cooldown with at most one decimal, as 冷却2.5/7.5 or 冷却7/7.5.
        // 持有 is added for the side's held card.
        return string.Join(" | ", 集.Select((k, i) => $"[{i}] " + (k.资源_单位 == null ? "空"
            : k.资源_单位.GetComponent<Data_单位主属性>().标签 + $" {k.资源_价格} 冷却{k.冷却_当前值:0.#}/{k.冷却_上限值}" + (k == 持有 ? " 持有" : ""))));
    }
}
