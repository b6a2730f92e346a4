/*
 * Checks two endless rules by driving scenes: which stage name a wave number selects, from the
 * main menu and from a battle, and how spawner counts are scaled for a wave. Counts are reached by
 * reflection on public List<int> fields named 数量1 to 数量18 and 二路数量/三路数量 1 to 9, so tests can fill
 * a prefab's lists and read the live spawner's.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Rules several scenes rest on: the endless wave-to-stage tables and the endless count scaling.
/// </summary>
public class 规则测试 : 场景测试
{
    /// <summary>
    /// A name with no public field makes GetField return null and GetValue throw.
    /// </summary>
    static List<int> 数量(Data_刷怪器 D, string 名)
    {
        return (List<int>)typeof(Data_刷怪器).GetField(名).GetValue(D);
    }

    static IEnumerable<string> 一路 => Enumerable.Range(1, 18).Select(i => "数量" + i);
    static IEnumerable<string> 二三路 => Enumerable.Range(1, 9).SelectMany(i => new[] { "二路数量" + i, "三路数量" + i });

    /// <summary>
    /// From wave 14 the main menu maps in bands: 14 to 18 六阶段1, 19 to 23 六阶段2, 24 to 38 六阶段3, 39 to
    /// 58 六阶段4, 59 to 88 back to 3, 89 to 98 to 4, then 3 from 99 on.
    /// </summary>
    [Theory]
    [InlineData(0, "无尽_一阶段1")]
    [InlineData(1, "无尽_一阶段1")]
    [InlineData(2, "无尽_二阶段1")]
    [InlineData(3, "无尽_二阶段2")]
    [InlineData(4, "无尽_二阶段3")]
    [InlineData(5, "无尽_三阶段1")]
    [InlineData(6, "无尽_三阶段2")]
    [InlineData(7, "无尽_三阶段3")]
    [InlineData(8, "无尽_四阶段1")]
    [InlineData(9, "无尽_四阶段2")]
    [InlineData(10, "无尽_四阶段3")]
    [InlineData(11, "无尽_五阶段1")]
    [InlineData(12, "无尽_五阶段2")]
    [InlineData(13, "无尽_五阶段3")]
    [InlineData(14, "无尽_六阶段1")]
    [InlineData(18, "无尽_六阶段1")]
    [InlineData(19, "无尽_六阶段2")]
    [InlineData(23, "无尽_六阶段2")]
    [InlineData(24, "无尽_六阶段3")]
    [InlineData(38, "无尽_六阶段3")]
    [InlineData(39, "无尽_六阶段4")]
    [InlineData(58, "无尽_六阶段4")]
    [InlineData(59, "无尽_六阶段3")]
    [InlineData(88, "无尽_六阶段3")]
    [InlineData(89, "无尽_六阶段4")]
    [InlineData(98, "无尽_六阶段4")]
    [InlineData(99, "无尽_六阶段3")]
    [InlineData(500, "无尽_六阶段3")]
    public void 主界面无尽下一波_波数对应关卡(int 波, string 关卡)
    {
        载入(场景构建.主界面);
        执行("call 主界面 前进波数 " + 波);
        Assert.Equal(关卡, PlayerPrefs.GetString("关卡"));
        Assert.Equal("场景_无尽_前院白天", 场景);
    }

    /// <summary>
    /// The battle table differs: 19 to 28 give 六阶段2 and 29 onward 六阶段3, with no 六阶段4.
    /// </summary>
    [Theory]
    [InlineData(1, "无尽_一阶段1")]
    [InlineData(2, "无尽_二阶段1")]
    [InlineData(3, "无尽_二阶段2")]
    [InlineData(4, "无尽_二阶段3")]
    [InlineData(5, "无尽_三阶段1")]
    [InlineData(6, "无尽_三阶段2")]
    [InlineData(7, "无尽_三阶段3")]
    [InlineData(8, "无尽_四阶段1")]
    [InlineData(9, "无尽_四阶段2")]
    [InlineData(10, "无尽_四阶段3")]
    [InlineData(11, "无尽_五阶段1")]
    [InlineData(12, "无尽_五阶段2")]
    [InlineData(13, "无尽_五阶段3")]
    [InlineData(14, "无尽_六阶段1")]
    [InlineData(18, "无尽_六阶段1")]
    [InlineData(19, "无尽_六阶段2")]
    [InlineData(28, "无尽_六阶段2")]
    [InlineData(29, "无尽_六阶段3")]
    [InlineData(99, "无尽_六阶段3")]
    public void 战斗无尽下一波_波数对应关卡(int 波, string 关卡)
    {
        PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        载入("场景_无尽_前院白天");
        PlayerPrefs.SetInt("无尽_当前波数", 波);
        // The stage key is blanked after loading, so the assertion sees only what 无尽下一波 writes.
        PlayerPrefs.SetString("关卡", "");
        执行("call UI管理器 无尽下一波");
        Assert.Equal(关卡, PlayerPrefs.GetString("关卡"));
        Assert.Equal("场景_无尽_前院白天", 场景);
    }

    //开局时一路数量乘以 1 + 波数×0.1 并截断
    [Theory]
    [InlineData(1, 5, 5)]
    [InlineData(5, 3, 4)]
    [InlineData(5, 5, 7)]
    [InlineData(10, 3, 6)]
    public void 无尽开局_一路数量按波数缩放截断(int 波, int 原数, int 结果)
    {
        // Worked rows: wave 5 with 3 gives 3 × 1.5 = 4.5, truncated to 4; wave 10 with 3 gives 3 ×
        // 2 = 6.
        PlayerPrefs.SetString("关卡", "无尽_三阶段1");
        PlayerPrefs.SetInt("无尽_当前波数", 波);
        场景构建.启用();
        SceneManager.LoadScene("场景_无尽_前院白天");
        EngineLoop.Frame();
        // The prefab's lists are filled between the two frames, and the result is read from
        // M.UI_刷怪器 after the second.
        Data_刷怪器 设定 = ((GameObject)Resources.Load("刷怪器_无尽_三阶段1")).GetComponent<Data_刷怪器>();
        foreach (string 名 in 一路)
        {
            数量(设定, 名).Add(原数);
        }
        EngineLoop.Frame();
        Assert.Empty(EngineLoop.exceptions);
        Assert.All(一路, 名 => Assert.Equal(new[] { 结果 }, 数量(M.UI_刷怪器, 名)));
    }

    [Fact]
    public void 无尽关卡数量_二三路不缩放()
    {
        PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        载入("场景_无尽_前院白天");
        Data_刷怪器 D = new GameObject("刷怪器测试").AddComponent<Data_刷怪器>();
        foreach (string 名 in 二三路.Append("数量1"))
        {
            数量(D, 名).Add(3);
        }
        // With factor 1.5, 数量1 goes from 3 to 4 (4.5 truncated) while the 二路 and 三路 lists stay at
        // 3.
        M.无尽关卡数量(1.5f, D);
        Assert.Equal(new[] { 4 }, 数量(D, "数量1"));
        Assert.All(二三路, 名 => Assert.Equal(new[] { 3 }, 数量(D, 名)));
    }
}
