/*
 * Builds, on each scene load, the objects the game's scripts expect to find: a camera, then either
 * the menu's UI components or a whole battle field. 启用 hooks 构建 to SceneManager.sceneLoaded once,
 * and 构建 counts the load, empties the shared 面板 list and picks the menu or battle path by scene
 * name. The battle path creates the sun object first and registers every unit prefab through
 * 单位预制集. Only then does it build the card frames, which load those prefabs by name, followed by
 * mode-specific UI, the 5×9 tile grid and the current level's spawner and preview. 物体 and 预制 are
 * the two creators everything goes through, and 面板物体 also records a panel in 面板.
 */
using System.Collections.Generic;
using DragonBones;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene's objects as the scene would hold them, whenever a scene
/// loads. 场景_主界面 is the menu; any other name is a battle scene whose mode comes from the name.
/// Art is a blank placeholder.
/// </summary>
public static class 场景构建
{
    public const string 主界面 = "场景_主界面";
    //场景里的面板，显示时列出
    public static List<GameObject> 面板 = new List<GameObject>();
    //选卡框提供的单位：前四个由脚本驱动，其余为空白占位
    public static readonly string[] 卡牌单位 = { "向日葵", "双子向日葵", "咖啡豆", "嘈杂石榴", "胡萝卜角龙", "霸王蕉", "美须藤", "宇宙榛子炮", "冰花", "准备充分", "大锅", "Z科技保险公司" };
    //我是僵尸的植物板、存档读取会载入的其他单位
    static readonly string[] 占位单位 = { "裂荚豌豆", "鼓风草", "野虎草", "忧郁菇", "荆棘剑龙", "荆棘地刺", "玉米狗", "迅猛萝幼苗", "豌豆射手", "胆小菇", "大喷菇", "小喷菇",
        "蒲公英", "大嘴花", "无赖花", "窝瓜", "骑士向日葵", "山竹花", "毒樟木", "侍卫菇", "迅猛萝猎手", "双重豌豆", "荆棘射手", "竹笋炮", "魔法玫瑰", "黏液菇", "魔法柠檬",
        "宇宙苹果", "宇宙西瓜", "寒冰豌豆", "雷蘑菇", "骑士豌豆", "荆棘魔地刺", "荆棘刺王蓟", "大锤菇", "西瓜投手", "榴莲投手", "魔法莲蓬", "幽灵辣椒", "机枪豌豆",
        "狙击豌豆", "毒蝎草", "荆棘钢地刺", "冰西瓜投手", "恶魔西瓜投手", "魔法闪耀根", "火龙果炮", "坚果墙", "大盾蕨", "沉默苹果", "魅惑菇", "蝴蝶兰", "美人樱",
        "恶魔坚果墙", "公主向日葵", "大蒜", "宇宙坚果", "高坚果", "南瓜罩", "随机小种子", "宅宅萝卜" };
    //载入过的场景数，同名场景重新载入时也会增加
    public static int 载入次数;
    /// <summary>
    /// Guards the sceneLoaded subscription: without it every 载入 call would add another handler, and
    /// each load would build the scene's objects once per handler.
    /// </summary>
    static bool 已启用;

    public static void 启用()
    {
        if (!已启用)
        {
            SceneManager.sceneLoaded += (场景, 模式) => 构建(场景.name);
            已启用 = true;
        }
    }

    /// <summary>
    /// Loads the scene and runs the frames that its Start needs.
    /// </summary>
    public static void 载入(string 场景名)
    {
        // 启用 must run before LoadScene so the handler is already attached when sceneLoaded fires
        // for this load.
        启用();
        SceneManager.LoadScene(场景名);
        EngineLoop.Frame();
        EngineLoop.Frame();
    }

    static void 构建(string 场景名)
    {
        载入次数 += 1;
        // Panels listed for the previous scene are dropped here, so 面板 only ever holds objects
        // built for the scene now loaded.
        面板.Clear();
        // Every scene, menu or battle, gets its own camera object.
        物体("Main Camera").AddComponent<Camera>();
        // Only an exact match with 主界面 builds the menu; every other name, including one that no
        // mode check below recognises, is built as a battle.
        if (场景名 == 主界面)
        {
            构建主界面();
        }
        else
        {
            构建战斗(场景名);
        }
    }

    static void 构建主界面()
    {
        Data_主界面UI UI = 物体("主界面").AddComponent<Data_主界面UI>();
        UI.无尽最高波数 = 物体("无尽最高波数").AddComponent<Text>();
        UI.我是僵尸最高波数 = 物体("我是僵尸最高波数").AddComponent<Text>();
        UI.我是僵尸当前波数 = 物体("我是僵尸当前波数").AddComponent<Text>();
        UI.无尽_UI_继续游戏 = 物体("无尽_UI_继续游戏").AddComponent<Button>();
        UI.无尽_UI_新游戏 = 物体("无尽_UI_新游戏").AddComponent<Button>();
        UI.我是僵尸_UI_继续游戏 = 物体("我是僵尸_UI_继续游戏").AddComponent<Button>();
        UI.我是僵尸_UI_新游戏 = 物体("我是僵尸_UI_新游戏").AddComponent<Button>();
        //关卡界面打开时才启动
        GameObject 关卡界面 = 物体("关卡界面");
        关卡界面.AddComponent<Data_关卡界面初始化>();
        // Deactivated after its component is added, so that component's work on becoming active
        // waits until the panel is shown; the menu test shows the stored 关卡 surviving the load and
        // being cleared only once this panel is activated.
        关卡界面.SetActive(false);
        面板.Add(关卡界面);
        GameObject 提示框 = 物体("提示框");
        提示框.AddComponent<Data_UI提示框>();
        面板.Add(提示框);
    }

    static void 构建战斗(string 场景名)
    {
        // Mode flags come from substrings of the scene name and are not exclusive: a name
        // containing both PVP and 我是僵尸 would set both, and 无尽 and 沙盒 below are tested the same
        // way.
        bool PVP = 场景名.Contains("PVP");
        bool 我是僵尸 = 场景名.Contains("我是僵尸");
        物体("音乐播放器").AddComponent<Data_音乐播放器>();
        Mannger_游戏管理器 游戏 = 物体("游戏管理器").AddComponent<Mannger_游戏管理器>();
        // Speed starts at 0, so the battle stays still until a start action raises it; the tests
        // only see it become 1 after the start call.
        游戏.游戏属性_游戏速度 = 0;
        游戏.游戏属性_白天 = true;
        游戏.检测_时间间隔 = 0.5f;
        游戏.检测_时间上限 = 0.5f;
        //我是僵尸的植物是对方，不按周期产阳光，只在被吃时掉落
        游戏.游戏规则_植物不生产阳光 = 我是僵尸;

        // The sun object is made before the unit prefabs because the sunflower scripts in 单位预制集
        // take it as their bullet, and it is also handed to the UI manager below.
        GameObject 阳光 = 预制("阳光");
        阳光.tag = "阳光";
        阳光.AddComponent<Collider2D>().size = new Vector2(1.5f, 1.5f);
        阳光.AddComponent<Data_阳光>();
        // Must run before 选卡框, which loads each card's unit by name from Resources while the frame
        // is being built.
        单位预制集(阳光);

        Mannger_UI管理器 M = 物体("UI管理器").AddComponent<Mannger_UI管理器>();
        M.模式_我是僵尸 = 我是僵尸;
        M.无尽模式 = 场景名.Contains("无尽");
        M.沙盒模式 = 场景名.Contains("沙盒");
        M.模式_PVP = PVP;
        if (场景名.StartsWith("场景_挑战_"))
        {
            // Keeps what follows the prefix: 场景_挑战_萝卜坑 gives 萝卜坑.
            M.挑战关卡标签 = 场景名.Substring("场景_挑战_".Length);
        }
        M.物体_阳光 = 阳光;
        M.物体_卡牌框 = 预制("卡牌框");
        M.物体_卡牌框.AddComponent<Data_卡槽>();
        M.小种子图像 = new Sprite("小种子");
        // Every battle starts with 50 sun; the PVP branch gives the second side the same amount.
        M.资源_阳光 = 50;
        M.UI_卡牌框 = 物体("UI_卡牌框").transform;
        M.UI_总选卡框 = 面板物体("UI_总选卡框", true).transform;
        // Built inside the total frame, with one card per entry of 卡牌单位 in array order.
        M.UI_选择卡牌框 = 选卡框("UI_选择卡牌框", M.UI_总选卡框);
        M.UI_僵尸预览 = 物体("UI_僵尸预览").transform;
        M.UI_游戏失败 = 面板物体("UI_游戏失败", false).transform;
        M.UI_游戏失败_无尽 = 面板物体("UI_游戏失败_无尽", false).transform;
        M.UI_游戏失败文字_无尽 = 物体("UI_游戏失败文字_无尽", M.UI_游戏失败_无尽).AddComponent<Text>();
        M.无尽_UI_继续游戏 = 物体("无尽_UI_继续游戏", M.UI_游戏失败_无尽).AddComponent<Button>();
        M.无尽_UI_新游戏 = 物体("无尽_UI_新游戏", M.UI_游戏失败_无尽).AddComponent<Button>();
        M.UI_游戏胜利_无尽 = 面板物体("UI_游戏胜利_无尽", false).transform;
        M.UI_暂停菜单 = 面板物体("UI_暂停菜单", false).transform;
        M.暂停菜单_音效 = 物体("暂停菜单_音效", M.UI_暂停菜单).AddComponent<Slider>();
        M.暂停菜单_音乐 = 物体("暂停菜单_音乐", M.UI_暂停菜单).AddComponent<Slider>();
        M.UI_刷怪器 = 物体("刷怪器").AddComponent<Data_刷怪器>();
        M.UI_选卡信息图像 = 物体("UI_选卡信息图像").AddComponent<Image>();
        M.UI_加速按钮图像 = 物体("UI_加速按钮图像").AddComponent<Image>();
        M.UI_选卡信息文字 = 物体("UI_选卡信息文字").AddComponent<Text>();
        M.UI_关卡名称 = 物体("UI_关卡名称").AddComponent<Text>();
        M.UI_无尽波数 = 物体("UI_无尽波数").AddComponent<Text>();
        M.UI_无尽波数.gameObject.SetActive(false);
        M.UI_我是僵尸波数 = 物体("UI_我是僵尸波数").AddComponent<Text>();
        M.UI_阳光框 = 物体("UI_阳光框").AddComponent<Text>();
        M.开始战斗按钮 = 物体("开始战斗按钮").AddComponent<Button>();
        M.无尽_查看按钮 = 物体("无尽_查看按钮").AddComponent<Button>();
        M.无尽_查看按钮.gameObject.SetActive(false);
        M.我是僵尸分界线 = 物体("我是僵尸分界线").transform;
        M.音效_种植植物.Add(new AudioClip("种植植物"));
        M.音效_种植植物_水中.Add(new AudioClip("种植植物_水中"));
        M.音效_铲子.Add(new AudioClip("铲子"));
        M.音效_错误.Add(new AudioClip("错误"));
        M.音效_选取卡槽.Add(new AudioClip("选取卡槽"));
        M.音效_游戏胜利.Add(new AudioClip("游戏胜利"));
        M.音效_游戏失败.Add(new AudioClip("游戏失败"));

        if (PVP)
        {
            M.资源_阳光2 = 50;
            M.UI_卡牌框2 = 物体("UI_卡牌框2").transform;
            M.UI_总选卡框2 = 面板物体("UI_总选卡框2", true).transform;
            M.UI_选择卡牌框2 = 选卡框("UI_选择卡牌框2", M.UI_总选卡框2);
            //阵营2的卡种出阵营2、向左的单位
            for (int i = 0; i < M.UI_选择卡牌框2.childCount; i++)
            {
                Data_卡槽 卡 = M.UI_选择卡牌框2.GetChild(i).GetComponent<Data_卡槽>();
                // Each second-side card gets its own instantiated copy of the unit, passed through
                // EngineLoop.MakePrefab, so changing its camp and direction leaves the shared Obj_
                // object used by side 1's cards at camp 1 and direction 1.
                卡.资源_单位 = EngineLoop.MakePrefab(Object.Instantiate(卡.资源_单位));
                卡.资源_单位.GetComponent<Data_单位主属性>().判断_阵营 = 2;
                卡.资源_单位.GetComponent<Data_单位主属性>().判断_前进方向 = -1;
            }
            M.开始战斗按钮2 = 物体("开始战斗按钮2").AddComponent<Button>();
            M.UI_阳光框2 = 物体("UI_阳光框2").AddComponent<Text>();
            M.按钮_隐藏阵营1 = 物体("按钮_隐藏阵营1").transform;
            M.按钮_隐藏阵营2 = 物体("按钮_隐藏阵营2").transform;
            M.UI_阵营1胜利 = 面板物体("UI_阵营1胜利", false).transform;
            M.UI_阵营2胜利 = 面板物体("UI_阵营2胜利", false).transform;
            物体("准备文字1").AddComponent<Text>().text = "准 备";
            物体("准备文字2").AddComponent<Text>().text = "准 备";
            M.分数框 = 面板物体("分数框", false).transform;
            M.分数1 = 物体("分数1", M.分数框).transform;
            M.分数2 = 物体("分数2", M.分数框).transform;
            M.分数3 = 物体("分数3", M.分数框).transform;
            M.失去分数1 = 物体("失去分数1", M.分数框).transform;
            M.失去分数2 = 物体("失去分数2", M.分数框).transform;
            M.失去分数3 = 物体("失去分数3", M.分数框).transform;
            M.阵营2分数框 = 面板物体("阵营2分数框", false).transform;
            M.阵营2分数1 = 物体("阵营2分数1", M.阵营2分数框).transform;
            M.阵营2分数2 = 物体("阵营2分数2", M.阵营2分数框).transform;
            M.阵营2分数3 = 物体("阵营2分数3", M.阵营2分数框).transform;
            M.阵营2失去分数1 = 物体("阵营2失去分数1", M.阵营2分数框).transform;
            M.阵营2失去分数2 = 物体("阵营2失去分数2", M.阵营2分数框).transform;
            M.阵营2失去分数3 = 物体("阵营2失去分数3", M.阵营2分数框).transform;
            M.PVP植物收入_上限 = 10;
            M.PVP僵尸收入_上限 = 10;
            M.UI_PVP卡槽选择框1 = 卡槽选择框("UI_PVP卡槽选择框1", M.UI_卡牌框, 1);
            M.UI_PVP卡槽选择框2 = 卡槽选择框("UI_PVP卡槽选择框2", M.UI_卡牌框2, 2);
        }
        if (M.沙盒模式)
        {
            M.沙盒数据栏_阵营 = 物体("沙盒数据栏_阵营").AddComponent<Dropdown>();
            M.沙盒数据栏_方向 = 物体("沙盒数据栏_方向").AddComponent<Dropdown>();
            M.沙盒数据栏_暂停 = 物体("沙盒数据栏_暂停").AddComponent<Image>();
            // The text fields start with defaults such as 300 for health and 20 for attack; the
            // sandbox test shows a planted unit taking its health from this field.
            M.沙盒数据栏_生命值 = 输入框("沙盒数据栏_生命值", "300");
            M.沙盒数据栏_临界值 = 输入框("沙盒数据栏_临界值", "0");
            M.沙盒数据栏_防具值 = 输入框("沙盒数据栏_防具值", "0");
            M.沙盒数据栏_攻击力 = 输入框("沙盒数据栏_攻击力", "20");
            M.沙盒数据栏_移动速度 = 输入框("沙盒数据栏_移动速度", "1");
            M.沙盒数据栏_移动动画 = 输入框("沙盒数据栏_移动动画", "100");
            M.沙盒数据栏_攻击动画 = 输入框("沙盒数据栏_攻击动画", "100");
            M.沙盒数据栏_攻击范围 = 输入框("沙盒数据栏_攻击范围", "10");
            M.沙盒数据栏_尺寸 = 输入框("沙盒数据栏_尺寸", "100");
            M.沙盒数据栏_无法移动 = 物体("沙盒数据栏_无法移动").AddComponent<Toggle>();
            M.沙盒数据栏_无法攻击 = 物体("沙盒数据栏_无法攻击").AddComponent<Toggle>();
            M.沙盒数据栏_植物叠加 = 物体("沙盒数据栏_植物叠加").AddComponent<Toggle>();
            M.沙盒数据栏_无敌 = 物体("沙盒数据栏_无敌").AddComponent<Toggle>();
            M.沙盒数据栏_白天 = 物体("沙盒数据栏_白天").AddComponent<Toggle>();
            M.沙盒数据栏_白天.isOn = true;
        }

        //5行9列的草坪；PVP时右半边属于阵营2
        for (int 行 = 1; 行 <= 5; 行++)
        {
            for (int 列 = 1; 列 <= 9; 列++)
            {
                // Tiles are spaced by their 2.5 width: column 1 sits at x = -10 and column 9 at x
                // = 10, row 1 at y = 5 and row 5 at y = -5, and the 2.5×2.5 collider makes
                // neighbours meet without gaps or overlap. The name 地图格子行_列 is what later code and
                // the tests look tiles up by.
                GameObject 格子 = 物体("地图格子" + 行 + "_" + 列, null, -10f + 2.5f * (列 - 1), 行Y(行));
                格子.tag = "地图格子";
                格子.AddComponent<Collider2D>().size = new Vector2(2.5f, 2.5f);
                Data_地图格子 D = 格子.AddComponent<Data_地图格子>();
                D.行 = 行;
                // Only columns 6 to 9 go to side 2 in PVP, so side 1 holds five columns and side 2
                // four; outside PVP every tile is side 1.
                D.阵营 = PVP && 列 > 5 ? 2 : 1;
            }
        }
        if (PVP)
        {
            // The tile names passed here are created by the loop above, so these calls must come
            // after it: side 1's marker starts on row 3, column 1 and side 2's on row 3, column 9.
            选择地块("选择地块1", "地图格子3_1", 1);
            选择地块("选择地块2", "地图格子3_9", 2);
        }
        if (M.模式_我是僵尸)
        {
            for (int 行 = 1; 行 <= 5; 行++)
            {
                // One 宅宅萝卜 per row at x = -12.5, one tile width left of column 1 and outside the
                // grid. Its row is set directly because a unit with a nonzero 判断_行 skips the tile
                // lookup in its Start, which here would find no tile. Obj_宅宅萝卜 was registered
                // earlier by 单位预制集.
                GameObject 萝卜 = Object.Instantiate((GameObject)Resources.Load("Obj_宅宅萝卜"), new Vector3(-12.5f, 行Y(行), 0f), Quaternion.identity);
                萝卜.GetComponent<Data_单位主属性>().判断_行 = 行;
            }
        }

        //当前关卡的刷怪器和僵尸预览
        string 关卡 = PlayerPrefs.GetString("关卡");
        // With no level name stored, no spawner or preview is registered for it.
        if (关卡 != "")
        {
            // Registered under a name built from the level; the battle test relies on registering
            // its own object under the same name after this build.
            Resources.Register("刷怪器_" + 关卡, 预制("刷怪器_" + 关卡).AddComponent<Data_刷怪器>().gameObject);
            GameObject 预览 = 预制("僵尸预览_" + 关卡);
            预览.AddComponent<Data_僵尸预览>();
            // The preview holds two armatures: 普通僵尸 with stand0 only, and 铁栅门僵尸 with stand0 and
            // stand_zl0; the battle test expects the latter to end on stand_zl0.
            骨骼(物体("普通僵尸", 预览.transform), "普通僵尸").AddClip("stand0", 1f);
            UnityArmatureComponent 铁栅门 = 骨骼(物体("铁栅门僵尸", 预览.transform), "铁栅门僵尸");
            铁栅门.AddClip("stand0", 1f);
            铁栅门.AddClip("stand_zl0", 1f);
            Resources.Register("僵尸预览_" + 关卡, 预览);
        }
    }

    /// <summary>
    /// Maps a row to its y: row 1 gives 5, row 3 gives 0, row 5 gives -5. The tests use it too, so
    /// the units they place land on the same rows as the tiles.
    /// </summary>
    public static float 行Y(int 行)
    {
        return 5f - 2.5f * (行 - 1);
    }

    static void 单位预制集(GameObject 阳光)
    {
        //空白占位，下面由脚本驱动或带AI成员的单位覆盖
        for (int i = 4; i < 卡牌单位.Length; i++)
        {
            // Starting at index 4 skips the four cards built with scripts below; three of the
            // names registered here (胡萝卜角龙, 美须藤, 宇宙榛子炮) are built and registered again under the
            // same name later in this method.
            Resources.Register("Obj_" + 卡牌单位[i], 单位(卡牌单位[i]).gameObject);
        }
        for (int i = 0; i < 占位单位.Length; i++)
        {
            Resources.Register("Obj_" + 占位单位[i], 单位(占位单位[i]).gameObject);
        }
        // Each scripted unit follows the same order: build the base with 单位, set its stats, add
        // and wire its AI, attach its armature, then register it, so the object is complete by the
        // time it is registered.
        Data_单位主属性 D = 单位("向日葵");
        D.种族_向日葵 = true;
        D.攻击_间隔上限 = 5;
        AI_向日葵ai 向日葵 = D.gameObject.AddComponent<AI_向日葵ai>();
        向日葵.Data_主属性 = D;
        向日葵.物体_子弹 = 阳光;
        向日葵.音效_攻击.Add(new AudioClip("向日葵_攻击"));
        攻击骨骼(D);
        Resources.Register("Obj_向日葵", D.gameObject);

        D = 单位("双子向日葵");
        D.种族_向日葵 = true;
        D.攻击_间隔上限 = 5;
        AI_双子向日葵ai 双子 = D.gameObject.AddComponent<AI_双子向日葵ai>();
        双子.Data_主属性 = D;
        双子.物体_子弹 = 阳光;
        双子.音效_攻击.Add(new AudioClip("双子向日葵_攻击"));
        攻击骨骼(D);
        Resources.Register("Obj_双子向日葵", D.gameObject);

        //咖啡豆不进入攻击状态，待命动画里就有ATTACK
        D = 单位("咖啡豆");
        // Range 3 is a little more than one tile width of 2.5; the unit test shows a neighbour one
        // column away being woken and one two columns away not.
        D.攻击_范围 = 3;
        AI_咖啡豆ai 咖啡豆 = D.gameObject.AddComponent<AI_咖啡豆ai>();
        咖啡豆.Data_主属性 = D;
        咖啡豆.音效_攻击.Add(new AudioClip("咖啡豆_攻击"));
        UnityArmatureComponent 咖啡豆骨骼 = 骨骼(物体("Data_Arm", D.transform), "咖啡豆");
        咖啡豆骨骼.gameObject.AddComponent<SortingGroup>();
        咖啡豆骨骼.AddClip("stand0", 1f, ("ATTACK", 0.5f));
        D.Data_Arm = 咖啡豆骨骼;
        Resources.Register("Obj_咖啡豆", D.gameObject);

        D = 单位("嘈杂石榴");
        D.攻击_范围 = 10;
        D.攻击_间隔上限 = 1.5f;
        D.攻击_伤害值 = 20;
        AI_嘈杂石榴ai 石榴 = D.gameObject.AddComponent<AI_嘈杂石榴ai>();
        石榴.Data_主属性 = D;
        石榴.音效_攻击.Add(new AudioClip("嘈杂石榴_攻击"));
        石榴.文字.Add("字幕一");
        石榴.文字.Add("字幕二");
        石榴.物体_子弹 = 预制("嘈杂石榴子弹");
        石榴.物体_子弹.AddComponent<Data_子弹主属性>();
        石榴.字幕 = 预制("嘈杂石榴字幕");
        Data_嘈杂石榴字幕主属性 字幕 = 石榴.字幕.AddComponent<Data_嘈杂石榴字幕主属性>();
        GameObject 图像 = 物体("图像", 字幕.transform);
        图像.AddComponent<Text>();
        字幕.图像 = 图像.transform;
        攻击骨骼(D);
        Resources.Register("Obj_嘈杂石榴", D.gameObject);

        D = 单位("胡萝卜角龙");
        AI_胡萝卜角龙ai 角龙 = D.gameObject.AddComponent<AI_胡萝卜角龙ai>();
        角龙.物体_状态切换 = 预制("胡萝卜角龙_状态切换");
        角龙.音效_状态切换.Add(new AudioClip("胡萝卜角龙_状态切换"));
        Resources.Register("Obj_胡萝卜角龙", D.gameObject);

        D = 单位("美须藤");
        D.gameObject.AddComponent<AI_美须藤ai>().护盾 = 物体("护盾", D.transform);
        Resources.Register("Obj_美须藤", D.gameObject);

        D = 单位("宇宙榛子炮");
        D.宇宙能量_当前值 = 1;
        Resources.Register("Obj_宇宙榛子炮", D.gameObject);

        // 西瓜迫击炮 is in neither name list, so this is its only registration.
        D = 单位("西瓜迫击炮");
        AI_西瓜迫击炮ai 迫击炮 = D.gameObject.AddComponent<AI_西瓜迫击炮ai>();
        迫击炮.子弹名字 = "西瓜投手";
        迫击炮.图标 = 物体("图标", D.transform).AddComponent<Image>();
        Resources.Register("Obj_西瓜迫击炮", D.gameObject);
        //迫击炮存档读取载入的子弹：投手名字对应的子弹和图标
        foreach (string 投手 in new[] { "西瓜投手", "冰西瓜投手", "恶魔西瓜投手" })
        {
            // One bullet per pitcher, named BT_子弹_ plus the pitcher name, each using a sprite of
            // that name as its icon.
            Data_子弹主属性 子弹 = 预制("BT_子弹_" + 投手).AddComponent<Data_子弹主属性>();
            子弹.图标 = new Sprite(投手);
            Resources.Register("BT_子弹_" + 投手, 子弹.gameObject);
        }

    }

    //单位：主属性和点击碰撞
    static Data_单位主属性 单位(string 标签)
    {
        // Every unit starts as side 1 with 300 of 300 health; callers then override whatever
        // differs.
        GameObject o = 预制("Obj_" + 标签);
        o.tag = "单位";
        Data_单位主属性 D = o.AddComponent<Data_单位主属性>();
        D.标签 = 标签;
        D.判断_阵营 = 1;
        D.生命值_上限值 = 300;
        D.生命值_当前值 = 300;
        // The click collider sits 0.5 above the unit's origin. The tests place units 0.5 below a
        // tile's centre, so this collider lands on that centre, and a click there, such as -10 5
        // for row 1, column 1, hits the unit.
        GameObject 碰撞 = 物体("点击碰撞", o.transform, 0f, 0.5f);
        碰撞.tag = "点击碰撞";
        碰撞.AddComponent<Collider2D>().size = new Vector2(1.5f, 1.5f);
        return D;
    }

    static void 攻击骨骼(Data_单位主属性 D)
    {
        // The armature is named after the unit's 标签, so the unit must be built by 单位 first.
        UnityArmatureComponent A = 骨骼(物体("Data_Arm", D.transform), D.标签);
        A.gameObject.AddComponent<SortingGroup>();
        A.AddClip("stand0", 1f);
        // attack0 carries two events, ATTACK and ATTACK_END, at the positions given; stand0
        // carries none.
        A.AddClip("attack0", 1f, ("ATTACK", 0.5f), ("ATTACK_END", 0.9f));
        D.Data_Arm = A;
    }

    static UnityArmatureComponent 骨骼(GameObject o, string 名字)
    {
        UnityArmatureComponent A = o.AddComponent<UnityArmatureComponent>();
        A.armatureName = 名字;
        return A;
    }

    static Transform 选卡框(string 名, Transform 总框)
    {
        Transform 框 = 物体(名, 总框).transform;
        // Child i is the card for 卡牌单位[i], which is how the tests address cards as UI_选择卡牌框/i.
        for (int i = 0; i < 卡牌单位.Length; i++)
        {
            Data_卡槽 卡 = 物体("卡牌_" + 卡牌单位[i], 框).AddComponent<Data_卡槽>();
            卡.资源_单位 = (GameObject)Resources.Load("Obj_" + 卡牌单位[i]);
            // Price by position: index 0 costs 50, index 1 costs 150, index 2 costs 75, and every
            // other card 100.
            卡.资源_价格 = i == 0 ? 50 : i == 1 ? 150 : i == 2 ? 75 : 100;
            卡.资源_图像 = new Sprite(卡牌单位[i]);
            卡.冷却_上限值 = 7.5f;
            卡.种植_普通 = true;
            卡.种植_地面单位 = true;
        }
        return 框;
    }

    static Transform 卡槽选择框(string 名, Transform 卡槽框, int 阵营)
    {
        Data_PVP卡槽选择框 框 = 物体(名).AddComponent<Data_PVP卡槽选择框>();
        框.卡槽框 = 卡槽框;
        框.阵营 = 阵营;
        // Both slot choosers start hidden.
        框.gameObject.SetActive(false);
        return 框.transform;
    }

    static void 选择地块(string 名, string 地块, int 阵营)
    {
        Data_PVP选择地块 选择 = 物体(名).AddComponent<Data_PVP选择地块>();
        选择.阵营 = 阵营;
        选择.地块 = 输入.查找(地块).transform;
    }

    static InputField 输入框(string 名, string 文字)
    {
        InputField 框 = 物体(名).AddComponent<InputField>();
        框.text = 文字;
        return 框;
    }

    static GameObject 面板物体(string 名, bool 显示)
    {
        GameObject o = 物体(名);
        // Whether it is shown or hidden, the panel stays listed in 面板 until the next scene build
        // clears the list.
        o.SetActive(显示);
        面板.Add(o);
        return o;
    }

    static GameObject 预制(string 名)
    {
        return EngineLoop.MakePrefab(new GameObject(名));
    }

    static GameObject 物体(string 名, Transform 父 = null, float x = 0f, float y = 0f)
    {
        GameObject o = new GameObject(名);
        if (父 != null)
        {
            // Passing false keeps the local transform, so the position set next is relative to the
            // parent; with no parent it is the world position.
            o.transform.SetParent(父, false);
        }
        o.transform.localPosition = new Vector3(x, y, 0f);
        return o;
    }
}
