/*
 * Drives whole scenes through scripted steps and checks what the mode logic leaves behind: saved
 * PlayerPrefs keys, fields and UI on M, and the units in G.Obj总单位集. Each test sets the PlayerPrefs
 * keys a scene reads before calling 载入, and the assertions depend on those values.
 * Save-and-restore round trips are checked by loading the same scene again. The static helpers
 * place prefabs, read card names from slots, fill both PVP decks, and read the keyboard selectors'
 * slots and tiles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Endless runs, the reverse mode, versus mode and its keyboard, the ice-flower flag.
/// </summary>
public class 模式测试 : 场景测试
{
    const string 无尽 = "场景_无尽_前院白天", 我是僵尸 = "场景_我是僵尸", PVP = "场景_PVP";

    /// <summary>
    /// Instantiates the Resources prefab named Obj_ plus the unit name at (x, y, 0) with no
    /// rotation and returns its Data_单位主属性; a missing prefab makes Instantiate throw.
    /// </summary>
    static Data_单位主属性 放置(string 名, float x, float y)
    {
        return Object.Instantiate((GameObject)Resources.Load("Obj_" + 名), new Vector3(x, y, 0), Quaternion.identity).GetComponent<Data_单位主属性>();
    }

    /// <summary>
    /// An empty slot with no 资源_单位 maps to the empty string, so whole-deck comparisons see unset
    /// slots as "" instead of throwing.
    /// </summary>
    static string 卡名(Data_卡槽 卡) => 卡.资源_单位 == null ? "" : 卡.资源_单位.name;

    /// <summary>
    /// Card name of the i-th child of the selection panel, so tests can state an expected deck as
    /// panel indices.
    /// </summary>
    static string 面板卡名(int i) => 卡名(M.UI_选择卡牌框.GetChild(i).GetComponent<Data_卡槽>());

    /// <summary>
    /// The null check drops units destroyed since they were registered, and 宅宅萝卜 are excluded, so
    /// the 我是僵尸 plant counts below leave them out.
    /// </summary>
    static List<Data_单位主属性> 植物() => G.Obj总单位集.Where(d => d != null && d.标签 != "宅宅萝卜").ToList();

    //阵营1选面板第起1张起的六张，阵营2选前六张
    static void PVP选卡(int 起1 = 0, bool 开始 = true)
    {
        载入(PVP);
        for (int i = 0; i < 6; i++)
        {
            // Each pass clicks one card on each side, so both decks fill in step; with 起1 = 0 both
            // sides take panel cards 0 to 5.
            执行($"call UI_选择卡牌框/{起1 + i} 点击", $"call UI_选择卡牌框2/{i} 点击");
        }
        // PVP准备与开始 passes false here so it can drive the ready buttons itself.
        if (开始)
        {
            执行("call UI管理器 PVP开始");
        }
    }

    /// <summary>
    /// Slot index of a side's keyboard card selector; PVP选择框不越界 shows it stays within 0 to 5.
    /// </summary>
    static int 位置(int 阵营) => (阵营 == 1 ? M.UI_PVP卡槽选择框1 : M.UI_PVP卡槽选择框2).GetComponent<Data_PVP卡槽选择框>().位置;

    /// <summary>
    /// Name of the tile under a side's placement cursor, found through the object 选择地块1 or 选择地块2.
    /// </summary>
    static string 地块(int 阵营) => 查找("选择地块" + 阵营).GetComponent<Data_PVP选择地块>().地块.name;

    [Fact]
    public void 无尽存档与读取()
    {
        // Wave 1 before loading gives a fresh run, as the last part of 无尽存档往返保留单位字段与卡组 also shows.
        PlayerPrefs.SetInt("无尽_当前波数", 1);
        载入(无尽);
        选卡开始();
        // The sunflower is clicked in at (-10, 5) but sits at y 4.5 after the reload.
        执行("wait 8", "call UI_卡牌框/0 点击", "click -10 5", "wait 0.1");
        Assert.Single(单位("向日葵"));
        M.资源_阳光 = 175;
        执行("call UI管理器 无尽保存数据");
        Assert.Equal(1, PlayerPrefs.GetInt("无尽存档"));
        Assert.Equal(175, PlayerPrefs.GetInt("无尽存档_阳光"));
        // Saving advances the run: 当前波数 goes from 1 to 2, and the saved and best waves both become
        // 2.
        Assert.Equal(2, PlayerPrefs.GetInt("无尽_当前波数"));
        Assert.Equal(2, PlayerPrefs.GetInt("无尽_存档波数"));
        Assert.Equal(2, PlayerPrefs.GetInt("无尽_最大波数"));
        // The six chosen cards are stored as panel indices 0 to 5 in slots 1 to 6; unused slots 7
        // to 9 hold -1.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, -1, -1, -1 }, Enumerable.Range(1, 9).Select(i => PlayerPrefs.GetInt("无尽模式_卡槽" + i)));

        // A second load of the same scene restores sunlight, the sunflower, the deck in panel
        // order and the wave label.
        载入(无尽);
        执行("wait 0.1");
        Assert.Equal(175, M.资源_阳光);
        Assert.Equal(new Vector3(-10, 4.5f, 0), Assert.Single(单位("向日葵")).transform.position);
        Assert.Equal(Enumerable.Range(0, 6).Select(面板卡名), M.UI_卡牌框集.Select(卡名));
        Assert.Equal("第 2 波", M.UI_无尽波数.text);

        //读取的单位占住它的格子：手中的卡种不上去，也不扣阳光
        执行("call UI管理器 我是僵尸开始", "move -10 4.5", "wait 8", "call UI_卡牌框/0 点击");
        // Sunlight is read after the card is picked, so the comparison covers only the refused
        // placement.
        int 阳光 = M.资源_阳光;
        执行("click -10 5", "wait 0.02");
        Assert.Single(单位("向日葵"));
        Assert.Equal(阳光, M.资源_阳光);
        // The card stays selected after the placement is refused.
        Assert.Same(M.UI_卡牌框集[0], M.全局_当前选择卡槽);

        执行("call UI管理器 游戏失败");
        Assert.True(M.UI_游戏失败_无尽.gameObject.activeSelf);
        Assert.Equal("你坚持了 1 波", M.UI_游戏失败文字_无尽.text);
        // The -1 default proves the save flag was written as 0, not left absent.
        Assert.Equal(0, PlayerPrefs.GetInt("无尽存档", -1));

        // With a saved wave of 24, continuing reloads the scene (a new M) and selects 无尽_六阶段2 for
        // wave 24.
        PlayerPrefs.SetInt("无尽_存档波数", 24);
        Mannger_UI管理器 旧 = M;
        执行("call UI管理器 无尽继续游戏", "wait 0.1");
        Assert.NotSame(旧, M);
        Assert.Equal(24, PlayerPrefs.GetInt("无尽_当前波数"));
        Assert.Equal("无尽_六阶段2", PlayerPrefs.GetString("关卡"));
        旧 = M;
        // A new game also reloads, and resets the stage to 无尽_一阶段1 and the wave to 1.
        执行("call UI管理器 无尽新游戏", "wait 0.1");
        Assert.NotSame(旧, M);
        Assert.Equal("无尽_一阶段1", PlayerPrefs.GetString("关卡"));
        Assert.Equal(1, PlayerPrefs.GetInt("无尽_当前波数"));
    }

    [Fact]
    public void 我是僵尸下一波与胜利()
    {
        PlayerPrefs.SetInt("我是僵尸_当前波数", 1);
        载入(我是僵尸);
        for (int i = 0; i < 6; i++)
        {
            // Picks panel cards 0, 2, 4, 6, 8 and 10.
            执行("call UI_选择卡牌框/" + (2 * i) + " 点击");
        }
        M.资源_阳光 = 225;
        // The next wave keeps sunlight and deck, raises the wave to 2, clears 我是僵尸_下一波, and saves
        // with 存档波数 2.
        执行("call UI管理器 我是僵尸下一波", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("我是僵尸_当前波数"));
        Assert.Equal(0, PlayerPrefs.GetInt("我是僵尸_下一波"));
        Assert.Equal(225, M.资源_阳光);
        Assert.Equal(new[] { 0, 2, 4, 6, 8, 10 }.Select(面板卡名), M.UI_卡牌框集.Select(卡名));
        Assert.Equal(20, 植物().Count);
        Assert.Equal(1, PlayerPrefs.GetInt("我是僵尸存档"));
        Assert.Equal(2, PlayerPrefs.GetInt("我是僵尸_存档波数"));

        执行("call UI管理器 我是僵尸开始");
        // Removing every 宅宅萝卜 after the start is what brings the win checked 2.1 seconds later:
        // win panel, game over, speed 0 and the music player's 胜利 flag.
        foreach (Data_单位主属性 d in 单位("宅宅萝卜"))
        {
            Object.Destroy(d.gameObject);
        }
        执行("wait 2.1");
        Assert.True(M.UI_游戏胜利_无尽.gameObject.activeSelf);
        Assert.True(M.游戏结束);
        Assert.Equal(0, G.游戏属性_游戏速度);
        Assert.True(Data_音乐播放器.Getmannger.胜利);
    }

    [Fact]
    public void PVP准备与开始()
    {
        // Side 1 takes panel cards 6 to 11 and side 2 cards 0 to 5; the match is left unstarted.
        PVP选卡(6, false);
        执行("call UI管理器 阵营1开始准备 准备文字1", "call UI管理器 阵营2开始准备 准备文字2");
        Assert.True(M.阵营1已准备 && M.阵营2已准备);
        // 隐藏阵营1 toggles: the first call hides side 1's card bar and panel, the second shows them
        // again.
        执行("call UI管理器 隐藏阵营1");
        Assert.False(M.UI_卡牌框.gameObject.activeSelf || M.UI_总选卡框.gameObject.activeSelf);
        执行("call UI管理器 隐藏阵营1");
        Assert.True(M.UI_卡牌框.gameObject.activeSelf && M.UI_总选卡框.gameObject.activeSelf);

        Text 文字 = 查找("准备文字1").GetComponent<Text>();
        // PVP准备 flips its label text and M.已准备 each call; one side ready alone leaves speed at 0.
        执行("call UI管理器 PVP准备 准备文字1");
        Assert.Equal("取 消 准 备", 文字.text);
        Assert.True(M.已准备);
        执行("call UI管理器 PVP准备 准备文字1");
        Assert.Equal("准 备", 文字.text);
        Assert.False(M.已准备);
        Assert.Equal(0, G.游戏属性_游戏速度);
        // Readying both labels starts the match: speed 1, choosing panels hidden, keyboard
        // selectors and score boxes shown.
        执行("call UI管理器 PVP准备 准备文字1", "call UI管理器 PVP准备 准备文字2");

        Assert.Equal(1, G.游戏属性_游戏速度);
        Assert.False(M.UI_总选卡框.gameObject.activeSelf || M.UI_总选卡框2.gameObject.activeSelf || M.按钮_隐藏阵营1.gameObject.activeSelf);
        Assert.True(M.UI_PVP卡槽选择框1.gameObject.activeSelf && M.UI_PVP卡槽选择框2.gameObject.activeSelf);
        Assert.True(M.分数框.gameObject.activeSelf && M.阵营2分数框.gameObject.activeSelf);
        // Only side 1 gets the 准备充分, 大锅 and Z科技保险公司 flags, and 阵营1已准备 is false once the match
        // runs.
        Assert.True(M.阵营1准备充分 && M.阵营1大锅 && M.阵营1Z科技保险公司);
        Assert.False(M.阵营2准备充分 || M.阵营2大锅 || M.阵营2Z科技保险公司 || M.阵营1已准备);
        Assert.All(M.UI_卡牌框集.Concat(M.UI_卡牌框集2), k => Assert.True(k.模式_战斗框));
        // After 10.5 seconds each side has 75 sunlight; 80 seconds more bring the zombie wave
        // count to 1.
        执行("wait 10.5");
        Assert.Equal((75, 75), (M.资源_阳光, M.资源_阳光2));
        执行("wait 80");
        Assert.Equal(1, M.PVP僵尸波数);
    }

    [Fact]
    public void PVP键盘()
    {
        PVP选卡();
        // E and Q move side 1's selector right and left, ] and [ move side 2's; D gives tile 3_2,
        // W moves it to row 2, and A then S return it to 3_1.
        执行("key E");
        Assert.Equal(1, 位置(1));
        执行("key Q", "key RightBracket");
        Assert.Equal((0, 1), (位置(1), 位置(2)));
        执行("key LeftBracket", "key D");
        Assert.Equal(0, 位置(2));
        Assert.Equal("地图格子3_2", 地块(1));
        执行("key W");
        Assert.Equal("地图格子2_2", 地块(1));
        执行("key A", "key S");
        Assert.Equal("地图格子3_1", 地块(1));

        // After 8 seconds Space places side 1's card and Return side 2's; the sunflowers land at x
        // -10 and 10 and both sides' sunlight falls to 0.
        执行("wait 8", "key Space", "key Return");
        Assert.Equal(new[] { -10f, 10f }, 单位("向日葵").Select(d => d.transform.position.x).OrderBy(x => x));
        Assert.Equal((0, 0), (M.资源_阳光, M.资源_阳光2));
    }

    [Fact]
    public void 冰花状态()
    {
        载入("场景_关卡_前院白天");
        // Each check follows a 2.1-second wait: the flag turns true while a 冰花 is on the board and
        // false once it is destroyed.
        执行("wait 2.1");
        Assert.False(M.状态_冰花);
        Data_单位主属性 冰花 = 放置("冰花", -10, 4.5f);
        执行("wait 2.1");
        Assert.True(M.状态_冰花);
        Object.Destroy(冰花.gameObject);
        执行("wait 2.1");
        Assert.False(M.状态_冰花);
    }

    [Fact]
    public void 无尽存档往返保留单位字段与卡组()
    {
        // Wave 4 with a best of 10: saving gives 存档波数 5 and leaves the best at 10.
        PlayerPrefs.SetInt("无尽_当前波数", 4);
        PlayerPrefs.SetInt("无尽_最大波数", 10);
        载入(无尽);
        for (int i = 1; i < 12; i += 2)
        {
            // Picks panel cards 1, 3, 5, 7, 9 and 11.
            执行("call UI_选择卡牌框/" + i + " 点击");
        }
        Data_单位主属性 蕉 = 放置("霸王蕉", -7.5f, 2f);
        // Non-default side, direction, health, armor, move lock and start position show each field
        // is saved, not taken from the prefab.
        蕉.判断_阵营 = 2;
        蕉.判断_前进方向 = -1;
        蕉.生命值_当前值 = 123;
        蕉.防具_当前值 = 45;
        蕉.状态_无法移动 = true;
        蕉.初始位置 = new Vector2(-5, 2);
        Data_单位主属性 葵 = 放置("向日葵", -5f, -3f);
        葵.特性_使用咖啡豆 = true;
        葵.宇宙能量_当前值 = 3;
        葵.状态_蛇草头 = 2;
        葵.状态_豌豆教父BUFF = 1;
        葵.生命值_当前值 = 550;
        // A 咖啡豆 marked 特性_非实体单位 is not saved; the reload finds none.
        放置("咖啡豆", 0, 0).特性_非实体单位 = true;
        M.资源_阳光 = 1234;
        执行("call UI管理器 无尽保存数据");
        Assert.Equal(5, PlayerPrefs.GetInt("无尽_存档波数"));
        Assert.Equal(10, PlayerPrefs.GetInt("无尽_最大波数"));

        载入(无尽);
        执行("wait 0.1");
        Assert.Equal(1234, M.资源_阳光);
        Assert.Empty(单位("咖啡豆"));
        Data_单位主属性 新蕉 = Assert.Single(单位("霸王蕉"));
        Assert.Equal((2, -1f, 123f, 45f, true, new Vector2(-5, 2), new Vector3(-7.5f, 2, 0)),
            (新蕉.判断_阵营, 新蕉.判断_前进方向, 新蕉.生命值_当前值, 新蕉.防具_当前值, 新蕉.状态_无法移动, 新蕉.初始位置, 新蕉.transform.position));
        Data_单位主属性 新葵 = Assert.Single(单位("向日葵"));
        // The sunflower keeps its edited values, has 生命值_上限值 600, and is marked 无尽创建.
        Assert.Equal((true, 3, 2, 550f, 600f, true), (新葵.特性_使用咖啡豆, 新葵.宇宙能量_当前值, 新葵.状态_蛇草头, 新葵.生命值_当前值, 新葵.生命值_上限值, 新葵.无尽创建));
        Assert.Equal(new[] { 1, 3, 5, 7, 9, 11 }.Select(面板卡名), M.UI_卡牌框集.Select(卡名));

        // Setting 当前波数 back to 1 before loading ignores the save: no units and 50 sunlight.
        PlayerPrefs.SetInt("无尽_当前波数", 1);
        载入(无尽);
        执行("wait 0.1");
        Assert.Empty(G.Obj总单位集);
        Assert.Equal(50, M.资源_阳光);
    }

    [Fact]
    public void 我是僵尸存档往返不含宅宅萝卜()
    {
        PlayerPrefs.SetInt("我是僵尸_当前波数", 3);
        PlayerPrefs.SetInt("我是僵尸_下一波", 1);
        PlayerPrefs.SetInt("我是僵尸_最大波数", 9);
        载入(我是僵尸);
        执行("wait 0.1");
        // One plant's health is changed, and the board is kept as sorted (标签, position, health)
        // tuples so the reload can be compared in any order.
        植物()[0].生命值_当前值 = 77;
        var 棋盘 = 植物().Select(d => (d.标签, d.transform.position, d.生命值_当前值)).OrderBy(t => t.ToString()).ToList();
        M.资源_阳光 = 300;
        执行("call UI管理器 我是僵尸保存数据");
        Assert.Equal(3, PlayerPrefs.GetInt("我是僵尸_存档波数"));
        Assert.Equal(9, PlayerPrefs.GetInt("我是僵尸_最大波数"));

        // The reload restores sunlight, the wave label and the same plants, and five 宅宅萝卜 are
        // present again.
        载入(我是僵尸);
        执行("wait 0.1");
        Assert.Equal(300, M.资源_阳光);
        Assert.Equal("第 3 波", M.UI_我是僵尸波数.text);
        Assert.Equal(5, 单位("宅宅萝卜").Count);
        Assert.Equal(棋盘, 植物().Select(d => (d.标签, d.transform.position, d.生命值_当前值)).OrderBy(t => t.ToString()));
    }

    [Fact]
    public void 我是僵尸分界线与植物数随波数()
    {
        // Rows are wave, boundary x, plant count and 南瓜罩 count: wave 1 gives -2.4 and 20, wave 6
        // gives 0.1 and 25, wave 16 gives 2.6, 30 and 2.
        foreach ((int 波, float 分界, int 植物数, int 南瓜罩) in new[] { (1, -2.4f, 20, 0), (6, 0.1f, 25, 0), (16, 2.6f, 30, 2) })
        {
            PlayerPrefs.SetInt("我是僵尸_当前波数", 波);
            PlayerPrefs.SetInt("我是僵尸_下一波", 1);
            载入(我是僵尸);
            执行("wait 0.1");
            Assert.Equal(分界, M.我是僵尸分界线.position.x, 3);
            Assert.Equal(南瓜罩, 单位("南瓜罩").Count);
            // 植物() also counts 南瓜罩, so they are subtracted; the Distinct check then finds only 植物数
            // positions, so each 南瓜罩 shares a position with another plant.
            Assert.Equal(植物数, 植物().Count - 南瓜罩);
            Assert.All(植物(), d => Assert.True(d.transform.position.x < 分界));
            Assert.Equal(植物数, 植物().Select(d => d.transform.position).Distinct().Count());
        }
    }

    [Fact]
    public void PVP分数与胜利()
    {
        PVP选卡();
        // At 分数 1, 分数2 and 失去分数1 show instead of 分数1 and 失去分数2; at 3 side 2 wins, the match ends
        // and speed drops to 0.
        M.分数 = 1;
        执行("wait 0.1");
        Assert.Equal((false, true, true, false), (M.分数1.gameObject.activeSelf, M.分数2.gameObject.activeSelf, M.失去分数1.gameObject.activeSelf, M.失去分数2.gameObject.activeSelf));
        Assert.False(M.游戏结束);
        M.分数 = 3;
        执行("wait 0.1");
        Assert.True(M.UI_阵营2胜利.gameObject.activeSelf && M.失去分数3.gameObject.activeSelf && M.游戏结束);
        Assert.False(M.UI_阵营1胜利.gameObject.activeSelf);
        Assert.Equal(0, G.游戏属性_游戏速度);

        // A fresh match where 阵营2分数 4 makes side 1 win.
        PVP选卡();
        M.阵营2分数 = 4;
        执行("wait 0.1");
        Assert.True(M.UI_阵营1胜利.gameObject.activeSelf && M.阵营2失去分数3.gameObject.activeSelf && M.游戏结束);
        Assert.False(M.UI_阵营2胜利.gameObject.activeSelf);
    }

    [Fact]
    public void PVP选择框不越界()
    {
        PVP选卡();
        // Eight passes push past every edge: both selectors stop at 5, side 1's tile at 3_5 and
        // side 2's at 3_6; the reverse keys stop at 0, 0 and 1_5.
        for (int i = 0; i < 8; i++)
        {
            执行("key E", "key RightBracket", "key D", "key LeftArrow");
        }
        Assert.Equal((5, 5, "地图格子3_5", "地图格子3_6"), (位置(1), 位置(2), 地块(1), 地块(2)));
        for (int i = 0; i < 8; i++)
        {
            执行("key Q", "key LeftBracket", "key W");
        }
        Assert.Equal((0, 0, "地图格子1_5"), (位置(1), 位置(2), 地块(1)));
    }
}
