/*
 * Shared base for the xUnit scene tests. The constructor resets the engine loop, stored
 * preferences, frame length and random seed before each test. The helpers drive the example
 * through 输入 commands, find objects by path, filter the game manager's units by tag and list the
 * names of played sounds. Parallel runs are switched off because the scene, preferences and sound
 * record are all static state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty PlayerPrefs and a fresh scene that the example builds.
/// </summary>
public abstract class 场景测试
{
    protected 场景测试()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        Time.deltaTime = 0.02f;
        // A fixed seed makes Random.Range give the same sequence each time a test starts.
        UnityEngine.Random.InitState(1);
    }

    protected static Mannger_UI管理器 M => Mannger_UI管理器.GetMannger;
    protected static Mannger_游戏管理器 G => Mannger_游戏管理器.GetMannger;
    protected static string 场景 => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static void 载入(string 名)
    {
        场景构建.载入(名);
    }

    //example的输入命令，每条之后检查脚本没有抛出异常
    protected static void 执行(params string[] 行)
    {
        foreach (string 命令 in 行)
        {
            输入.执行(命令);
        }
        Assert.Empty(EngineLoop.exceptions);
    }

    protected static GameObject 查找(string 路径)
    {
        return 输入.查找(路径);
    }

    protected static List<Data_单位主属性> 单位(string 标签)
    {
        return G.Obj总单位集.Where(d => d != null && d.标签 == 标签).ToList();
    }

    protected static List<string> 声音()
    {
        return AudioSource.played.Select(p => p.clip.name).ToList();
    }

    //选前六张卡并开始战斗
    protected static void 选卡开始()
    {
        for (int i = 0; i < 6; i++)
        {
            执行("call UI_选择卡牌框/" + i + " 点击");
        }
        执行("call UI管理器 我是僵尸开始");
    }
}
