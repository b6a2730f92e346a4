/*
 * Checks the units' AI scripts in battle scenes. Each test loads a battle with level 关卡_1, places
 * units directly on tiles, starts the battle and counts the suns, bullets and state changes that
 * follow. The helpers find objects by scanning EngineLoop.Objects for a component.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The units' AI scripts.
/// </summary>
public class 单位测试 : 场景测试
{
    static void 战斗(string 名)
    {
        PlayerPrefs.SetString("关卡", "关卡_1");
        载入(名);
    }

    //放在地图格子行_列中心下方0.5处，下一帧Start时登记
    static Data_单位主属性 放置(string 单位名, int 行, int 列, int 阵营 = 1)
    {
        Vector3 位置 = new Vector3(-10f + 2.5f * (列 - 1), 场景构建.行Y(行) - 0.5f, 0f);
        GameObject o = Object.Instantiate((GameObject)Resources.Load("Obj_" + 单位名), 位置, Quaternion.identity);
        Data_单位主属性 D = o.GetComponent<Data_单位主属性>();
        // Set before the unit's Start runs, so its camp is already right when it is listed.
        D.判断_阵营 = 阵营;
        return D;
    }

    //某列上植物产出的阳光（不含天上掉的）
    static List<Data_阳光> 阳光(int 列)
    {
        // Suns within 1 of the column centre count, which is less than half a tile width, so a
        // neighbouring column's suns are never included.
        float x = -10f + 2.5f * (列 - 1);
        return EngineLoop.Objects.Select(o => o.GetComponent<Data_阳光>())
            .Where(s => s != null && !s.从天而降 && System.Math.Abs(s.transform.position.x - x) < 1f).ToList();
    }

    static List<T> 全部<T>() where T : Component
    {
        return EngineLoop.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();
    }

    static int 产量(string 名, bool 不产阳光)
    {
        战斗(名);
        放置("向日葵", 3, 9);
        // Set after the load, since the scene build sets this rule from the scene name.
        G.游戏规则_植物不生产阳光 = 不产阳光;
        G.游戏属性_游戏速度 = 1;
        M.开始战斗 = true;
        执行("wait 8");
        return 阳光(9).Count;
    }

    [Fact]
    public void 向日葵产阳光()
    {
        战斗("场景_关卡_前院白天");
        放置("向日葵", 3, 9);
        执行("wait 8");
        // Nothing is produced before the start call because the game speed is still 0.
        Assert.Empty(阳光(9));
        选卡开始();
        执行("wait 8");
        Data_阳光 一个 = Assert.Single(阳光(9));
        Assert.Equal(25, 一个.阳光值);
        Assert.Equal(1, 一个.阵营);
        执行("wait 5.5");
        Assert.Equal(2, 阳光(9).Count);
        Assert.Equal(0, 产量("场景_沙盒", false));
        Assert.Equal(0, 产量("场景_关卡_前院白天", true));

        战斗("场景_我是僵尸");
        Data_单位主属性 葵 = 放置("向日葵", 3, 9);
        Data_单位主属性 葵2 = 放置("向日葵", 3, 8);
        Data_单位主属性 葵3 = 放置("向日葵", 3, 7);
        选卡开始();
        //植物板的向日葵一个周期不产阳光
        执行("wait 8");
        Assert.Equal(8, 单位("向日葵").Count);
        Assert.DoesNotContain(全部<Data_阳光>(), s => !s.从天而降);
        // In 我是僵尸, suns drop as health falls: 262.5 of 300 gives one, 150 brings the total to
        // four, and destroying the unit brings it to eight.
        葵.生命值_当前值 = 300 * 0.875f;
        执行("wait 0.1");
        Assert.Single(阳光(9));
        葵.生命值_当前值 = 150;
        执行("wait 0.1");
        Assert.Equal(4, 阳光(9).Count);
        Object.Destroy(葵.gameObject);
        执行("wait 0.1");
        Assert.Equal(8, 阳光(9).Count);
        // Health 0 removes the unit, and it drops the same eight suns as a destroyed one.
        葵2.生命值_当前值 = 0;
        执行("wait 0.1");
        Assert.True(葵2 == null);
        Assert.Equal(8, 阳光(8).Count);
        // With speed 0, a destroyed sunflower drops nothing.
        G.游戏属性_游戏速度 = 0;
        Object.Destroy(葵3.gameObject);
        执行("wait 0.1");
        Assert.Empty(阳光(7));
    }

    [Fact]
    public void 双子向日葵()
    {
        战斗("场景_关卡_前院白天");
        Data_单位主属性 双子 = 放置("双子向日葵", 3, 7);
        Data_单位主属性 同方 = 放置("向日葵", 1, 9);
        Data_单位主属性 对方 = 放置("向日葵", 5, 9, 2);
        Data_单位主属性 坚果 = 放置("坚果墙", 2, 9);
        选卡开始();
        执行("wait 6");
        Assert.Equal(2, 阳光(7).Count);
        Assert.All(阳光(7), s => Assert.Equal(25, s.阳光值));
        // The buff reaches only another side-1 sunflower: not the twin itself, not the side-2
        // sunflower and not the nut.
        Assert.InRange(同方.状态_双子向日葵BUFF, 11f, 12f);
        Assert.Equal(0, 双子.状态_双子向日葵BUFF);
        Assert.Equal(0, 对方.状态_双子向日葵BUFF);
        Assert.Equal(0, 坚果.状态_双子向日葵BUFF);

        战斗("场景_我是僵尸");
        双子 = 放置("双子向日葵", 3, 9);
        选卡开始();
        双子.生命值_当前值 = 300 * 0.75f;
        执行("wait 0.1");
        Assert.Equal(4, 阳光(9).Count);
    }

    [Fact]
    public void 咖啡豆唤醒()
    {
        战斗("场景_关卡_前院白天");
        放置("咖啡豆", 3, 5);
        Data_单位主属性 近 = 放置("坚果墙", 3, 6);
        Data_单位主属性 远 = 放置("坚果墙", 3, 7);
        Data_单位主属性 别行 = 放置("坚果墙", 2, 5);
        Data_单位主属性 敌方 = 放置("坚果墙", 3, 4, 2);
        var 目标 = new[] { 近, 远, 别行, 敌方 };
        foreach (var D in 目标)
        {
            D.状态机_状态 = "sj";
        }
        选卡开始();
        执行("wait 1.5");
        // Only the neighbour 2.5 away, inside range 3, on the same row and side, is woken; the
        // enemy at the same distance on the other side stays asleep.
        Assert.Equal("xl", 近.状态机_状态);
        Assert.True(近.特性_使用咖啡豆);
        foreach (var D in 目标.Skip(1))
        {
            Assert.Equal("sj", D.状态机_状态);
            Assert.False(D.特性_使用咖啡豆);
        }
    }

    [Fact]
    public void 嘈杂石榴射击()
    {
        战斗("场景_关卡_前院白天");
        放置("嘈杂石榴", 3, 5);
        放置("坚果墙", 3, 3, 2);
        放置("坚果墙", 2, 7, 2);
        选卡开始();
        执行("wait 3");
        // Enemies behind it and in another row do not trigger a shot.
        Assert.Empty(全部<Data_子弹主属性>());
        Assert.Empty(全部<Data_嘈杂石榴字幕主属性>());
        放置("坚果墙", 3, 7, 2);
        执行("wait 2");
        Data_子弹主属性 子弹 = Assert.Single(全部<Data_子弹主属性>());
        Assert.Equal(1, 子弹.判断_阵营);
        Assert.Equal(20f, 子弹.攻击_伤害值);
        Assert.Equal(new Vector2(1f, 0f), 子弹.移动_方向);
        Assert.Equal(15f, 子弹.移动_移动速度);
        Data_嘈杂石榴字幕主属性 字幕 = Assert.Single(全部<Data_嘈杂石榴字幕主属性>());
        Assert.Contains(字幕.图像.GetComponent<Text>().text, new[] { "字幕一", "字幕二" });
    }
}
