/*
 * Checks battle scenes end to end: the level start, card choosing, planting, falling sun, pause
 * and speed keys, unit clicks, sandbox settings and the sun cap. Tests load a scene and, where
 * needed, start the battle through 选卡开始. They then drive time, clicks, pointer moves and key
 * presses through 执行 and read the UI manager M and the game manager G.
 */
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Battle scenes, and the card, tile and sun rules they rest on.
/// </summary>
public class 战斗测试 : 场景测试
{
    static GameObject 放置(string 标签, float x, float y)
    {
        // Takes raw coordinates and keeps the prefab's side 1; the tests pass a y 0.5 below a tile
        // centre.
        return Object.Instantiate((GameObject)Resources.Load("Obj_" + 标签), new Vector3(x, y, 0f), Quaternion.identity);
    }

    static Data_阳光 天降阳光()
    {
        // Returns the first sun found; no sunflower is placed in these tests, so it is the one
        // that fell.
        return EngineLoop.Objects.Select(o => o.GetComponent<Data_阳光>()).FirstOrDefault(s => s != null);
    }

    [Fact]
    public void 战斗场景开始()
    {
        PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        PlayerPrefs.SetInt("无尽_当前波数", 5);
        场景构建.启用();
        SceneManager.LoadScene("场景_无尽_前院白天");
        // Loaded by hand with a single frame, so the spawner registered below under the level's
        // name is in place before the second frame runs.
        EngineLoop.Frame();
        Data_刷怪器 设定 = new GameObject("刷怪器设定").AddComponent<Data_刷怪器>();
        设定.数量1.Add(3);
        设定.二路数量1.Add(3);
        设定.最大波数 = 7;
        Resources.Register("刷怪器_无尽_一阶段1", 设定.gameObject);
        EngineLoop.Frame();
        执行("wait 0.02");
        Assert.Equal(M.卡牌框数, M.UI_卡牌框集.Count);
        Assert.Equal(6, M.UI_卡牌框.childCount);
        Assert.Equal("无尽模式", M.UI_关卡名称.text);
        // With wave 5 stored, the first-lane count of 3 comes back as 4 while the second-lane
        // count stays 3.
        Assert.Equal(new[] { 4 }, M.UI_刷怪器.数量1);
        Assert.Equal(new[] { 3 }, M.UI_刷怪器.二路数量1);
        Assert.Equal(7, M.UI_刷怪器.最大波数);
        Assert.Equal("stand0", 查找("UI_僵尸预览/0/普通僵尸").GetComponent<UnityArmatureComponent>().animation.lastAnimationName);
        Assert.Equal("stand_zl0", 查找("UI_僵尸预览/0/铁栅门僵尸").GetComponent<UnityArmatureComponent>().animation.lastAnimationName);

        PlayerPrefs.SetString("关卡", "挑战_随机大作战");
        载入("场景_挑战_随机大作战");
        Assert.Equal("挑战_随机大作战", M.UI_关卡名称.text);
        // This challenge shows no preview and fills every slot with 随机小种子 at 50.
        Assert.Equal(0, M.UI_僵尸预览.childCount);
        Assert.All(M.UI_卡牌框集, k =>
        {
            Assert.Equal(50, k.资源_价格);
            Assert.Equal("Obj_随机小种子", k.资源_单位.name);
        });
    }

    [Fact]
    public void 选卡()
    {
        PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        PlayerPrefs.SetInt("无尽_当前波数", 1);
        载入("场景_无尽_前院白天");
        for (int i = 0; i < 5; i++)
        {
            执行("call UI_选择卡牌框/" + i + " 点击");
        }
        Assert.Equal("Obj_嘈杂石榴", M.UI_卡牌框集[3].资源_单位.name);
        // Six slots must be filled before starting: five picks leave the button off, and the sixth
        // turns it on.
        Assert.False(M.开始战斗按钮.interactable);
        执行("call UI_选择卡牌框/5 点击");
        Assert.True(M.开始战斗按钮.interactable);
        // Clicking a chosen card again empties its slot, and the next pick fills that freed slot
        // 1.
        执行("call UI_选择卡牌框/1 点击");
        Assert.Null(M.UI_卡牌框集[1].资源_单位);
        Assert.False(M.开始战斗按钮.interactable);
        执行("call UI_选择卡牌框/7 点击");
        Assert.Equal("Obj_宇宙榛子炮", M.UI_卡牌框集[1].资源_单位.name);
        Assert.True(M.开始战斗按钮.interactable);

        // 无尽查看 toggles the choosing frame off and on.
        执行("call UI管理器 无尽查看");
        Assert.False(M.UI_总选卡框.gameObject.activeSelf);
        执行("call UI管理器 无尽查看");
        Assert.True(M.UI_总选卡框.gameObject.activeSelf);

        执行("call UI管理器 我是僵尸开始");
        Assert.Equal(1, G.游戏属性_游戏速度);
        Assert.True(M.开始战斗);
        Assert.False(M.UI_总选卡框.gameObject.activeSelf);
        Assert.All(M.UI_卡牌框集, k => Assert.True(k.模式_战斗框));
    }

    [Fact]
    public void 种植()
    {
        载入("场景_关卡_前院白天");
        选卡开始();
        // The wait covers the 7.5-second card cooldown set in 场景构建.
        执行("wait 8", "call UI_卡牌框/0 点击");
        Assert.Same(M.UI_卡牌框集[0], M.全局_当前选择卡槽);
        Assert.Equal("选取卡槽", 声音().Last());
        // -10 5 is the centre of row 1, column 1; the plant lands 0.5 below it, and the 50
        // starting sun is spent.
        执行("click -10 5", "wait 0.02");
        Data_单位主属性 向日葵 = Assert.Single(单位("向日葵"));
        Assert.Equal(new Vector3(-10f, 4.5f, 0f), 向日葵.transform.position);
        Assert.Equal(1, 向日葵.判断_行);
        Assert.Equal(0, M.资源_阳光);
        Assert.Null(M.全局_当前选择卡槽);
        Assert.True(M.UI_卡牌框集[0].冷却_当前值 < 0.1f);
        Assert.Equal("种植植物", 声音().Last());
    }

    [Fact]
    public void 天降阳光每15秒落下一个()
    {
        载入("场景_关卡_前院白天");
        选卡开始();
        // Moving the pointer to 30 30 keeps it off any sun; the first sun falls between 14.5 and
        // 15.1 seconds.
        执行("move 30 30", "wait 14.5");
        Assert.Null(天降阳光());
        执行("wait 0.6");
        Data_阳光 阳光 = 天降阳光();
        Assert.NotNull(阳光);
        Assert.Equal(25, 阳光.阳光值);
        执行("wait 10");
        Assert.Equal(阳光.Y落点, 阳光.transform.position.y);
        Assert.Equal(50, M.资源_阳光);
        // Moving the pointer onto the landed sun collects it: 50 + 25 = 75, and the sun is gone.
        执行(System.FormattableString.Invariant($"move {阳光.transform.position.x} {阳光.Y落点}"));
        Assert.Equal(75, M.资源_阳光);
        Assert.Null(天降阳光());
    }

    [Fact]
    public void 暂停加速音量()
    {
        载入("场景_关卡_前院白天");
        执行("key Escape");
        Assert.True(M.UI_暂停菜单.gameObject.activeSelf);
        执行("key Escape");
        Assert.False(M.UI_暂停菜单.gameObject.activeSelf);
        // Closing the menu before the start leaves the speed at 0; after the start it returns to
        // 1.
        Assert.Equal(0, G.游戏属性_游戏速度);
        选卡开始();
        执行("key Space");
        Assert.True(M.UI_暂停菜单.gameObject.activeSelf);
        Assert.Equal(0, G.游戏属性_游戏速度);
        执行("key Escape");
        Assert.False(M.UI_暂停菜单.gameObject.activeSelf);
        Assert.Equal(1, G.游戏属性_游戏速度);
        执行("call UI管理器 游戏加速");
        Assert.Equal(2, G.游戏属性_游戏速度);
        执行("call UI管理器 游戏加速");
        Assert.Equal(1, G.游戏属性_游戏速度);

        执行("set 暂停菜单_音效 0.5", "set 暂停菜单_音乐 0.25");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("音效量"));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("音乐量"));
        执行("call UI_卡牌框/0 点击");
        Assert.Equal(0.5f, AudioSource.played.Last().volume);
        载入("场景_关卡_前院白天");
        Assert.Equal(0.5f, M.暂停菜单_音效.value);

        // In PVP, Space does not open the pause menu; Escape does.
        载入("场景_PVP");
        执行("key Space");
        Assert.False(M.UI_暂停菜单.gameObject.activeSelf);
        执行("key Escape");
        Assert.True(M.UI_暂停菜单.gameObject.activeSelf);
    }

    [Fact]
    public void 点击切换姿态()
    {
        载入("场景_关卡_前院白天");
        选卡开始();
        放置("胡萝卜角龙", -10f, 4.5f);
        放置("霸王蕉", -7.5f, 4.5f);
        GameObject 美须藤 = 放置("美须藤", -5f, 4.5f);
        GameObject 护盾 = 美须藤.GetComponent<AI_美须藤ai>().护盾;
        放置("宇宙榛子炮", -2.5f, 4.5f);
        执行("wait 0.02", "click -10 5", "click -7.5 5", "click -5 5", "click -2.5 5");
        Assert.Equal("df", 单位("胡萝卜角龙")[0].状态机_状态);
        Assert.Contains("胡萝卜角龙_状态切换", 声音());
        Assert.True(单位("霸王蕉")[0].状态_无法移动);
        Assert.Equal("spell", 单位("美须藤")[0].状态机_状态);
        Assert.True(护盾 == null);
        Assert.Equal("attack", 单位("宇宙榛子炮")[0].状态机_状态);
        执行("click -10 5", "click -7.5 5");
        Assert.Equal("stand", 单位("胡萝卜角龙")[0].状态机_状态);
        Assert.False(单位("霸王蕉")[0].状态_无法移动);

        // With the pause menu open, clicks on units no longer switch their state.
        执行("key Escape", "click -10 5");
        Assert.Equal("stand", 单位("胡萝卜角龙")[0].状态机_状态);
    }

    [Fact]
    public void 沙盒()
    {
        载入("场景_沙盒");
        选卡开始();
        M.资源_阳光 = 500;
        执行("call UI管理器 沙盒按钮_暂停");
        Assert.Equal(0, G.游戏属性_游戏速度);
        执行("call UI管理器 沙盒按钮_暂停");
        Assert.Equal(1, G.游戏属性_游戏速度);

        执行("set 沙盒数据栏_生命值 500", "set 沙盒数据栏_阵营 1", "wait 8", "call UI_卡牌框/0 点击", "click -10 5");
        执行("set 沙盒数据栏_生命值");
        执行("wait 8", "call UI_卡牌框/0 点击", "click -7.5 5", "wait 0.02");
        Assert.Equal(2, 单位("向日葵").Count);
        Assert.All(单位("向日葵"), d =>
        {
            Assert.Equal(500, d.生命值_当前值);
            Assert.Equal(500, d.生命值_上限值);
            // Dropdown value 1 plants side-2 units, and both sunflowers get health 500.
            Assert.Equal(2, d.判断_阵营);
        });

        执行("call UI管理器 沙盒按钮_初始化");
        Assert.Equal("场景_沙盒", 场景);
        Assert.Equal(0, G.游戏属性_游戏速度);
        Assert.Empty(单位("向日葵"));
        Assert.False(M.开始战斗);
    }

    [Fact]
    public void 卡槽规则_未冷却阳光不足与满行()
    {
        载入("场景_关卡_前院白天");
        for (int i = 0; i < 7; i++)
        {
            执行("call UI_选择卡牌框/" + i + " 点击");
        }
        // A seventh pick is refused while all six slots are full, and that card is not marked as
        // chosen.
        Assert.DoesNotContain(M.UI_卡牌框集, k => k.资源_单位.name == "Obj_美须藤");
        Assert.False(查找("UI_选择卡牌框/6").GetComponent<Data_卡槽>().选中);
        执行("call UI管理器 我是僵尸开始", "call UI_卡牌框/0 点击");
        Assert.Null(M.全局_当前选择卡槽);
        Assert.Equal("错误", 声音().Last());
        执行("wait 8");
        M.资源_阳光 = 49;
        // At 49 sun, one short of the price, the plant fails and nothing is spent.
        执行("call UI_卡牌框/0 点击", "click -10 5", "wait 0.02");
        Assert.Null(M.全局_当前选择卡槽);
        Assert.Equal("错误", 声音().Last());
        Assert.Empty(单位("向日葵"));
        Assert.Equal(49, M.资源_阳光);
    }

    [Fact]
    public void 种植规则_格子已占()
    {
        载入("场景_沙盒");
        选卡开始();
        M.资源_阳光 = 500;
        执行("wait 8", "call UI_卡牌框/0 点击", "click -10 5", "wait 8", "call UI_卡牌框/0 点击", "click -10 5", "wait 0.02");
        Assert.Single(单位("向日葵"));
        // The second plant on an occupied tile is refused: only one charge of 50 is taken, and the
        // card stays chosen.
        Assert.Equal(450, M.资源_阳光);
        Assert.Same(M.UI_卡牌框集[0], M.全局_当前选择卡槽);
        执行("set 沙盒数据栏_植物叠加 1", "click -10 5", "wait 0.02");
        Assert.Equal(2, 单位("向日葵").Count);
        Assert.Equal(400, M.资源_阳光);
    }

    [Fact]
    public void 阳光上限9975()
    {
        载入("场景_PVP");
        M.资源_阳光 = 9990;
        M.资源_阳光2 = 12000;
        执行("wait 0.02");
        // Both sides are clamped to 9975 within a frame, whether they start just above it or far
        // above it.
        Assert.Equal(9975, M.资源_阳光);
        Assert.Equal(9975, M.资源_阳光2);
    }
}
