/*
 * Runs a battle scene's UI and mode rules through one MonoBehaviour that Awake publishes as
 * GetMannger. Start builds the card slot panels, copies the level's spawner data from Resources
 * using the PlayerPrefs key "关卡", and restores saved progress for the endless and 我是僵尸 modes.
 * Update then polls every frame for score icons, unit click toggles, sun drops, PVP income,
 * sandbox inputs and cursor-over pickups. Pausing, speeding up, winning and losing all go through
 * 游戏属性_游戏速度 on Mannger_游戏管理器.GetMannger, where 0 stops every timer that scales by it. Progress
 * crosses scene reloads only through PlayerPrefs: save methods write per-unit keys indexed by
 * position, a 下一波 method reloads the scene, and the next Start reads those keys back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Other components reach this instance through the static GetMannger, which is only assigned in
/// Awake. Fields left null in the Inspector switch off the UI blocks that test them. Blocks without
/// a null test need their references assigned in every mode that reaches them.
/// </summary>
public class Mannger_UI管理器 : MonoBehaviour
{
    public static Mannger_UI管理器 GetMannger;
    /// <summary>
    /// Holds the Time.time at which Update next runs its two-second check; the default of 0 makes
    /// the first frame run it.
    /// </summary>
    public float 状态判断间隔;
    /// <summary>
    /// Recomputed at each two-second check: first set to false, then set to true if any unit from
    /// groups 1 to 6 of 单位集_获取 has 标签 "冰花".
    /// </summary>
    public bool 状态_冰花;
    /// <summary>
    /// Set from the ready button label by 阵营1开始准备 and 阵营2开始准备; PVP开始 clears both.
    /// </summary>
    public bool 阵营1已准备;
    public bool 阵营2已准备;
    /// <summary>
    /// These six flags are set by PVP开始 when a camp's chosen card holds a unit with the matching
    /// 标签, and nothing in this class clears them again.
    /// </summary>
    public bool 阵营1准备充分;
    public bool 阵营2准备充分;
    public bool 阵营1大锅;
    public bool 阵营2大锅;
    public bool 阵营1Z科技保险公司;
    public bool 阵营2Z科技保险公司;
    public Sprite 小种子图像;
    public Transform 按钮_隐藏阵营1;
    public Transform 按钮_隐藏阵营2;
    public Transform UI_阵营1胜利;
    public Transform UI_阵营2胜利;
    public Transform 分数框;
    public Transform 分数1;
    public Transform 失去分数1;
    public Transform 分数2;
    public Transform 失去分数2;
    public Transform 分数3;
    public Transform 失去分数3;
    public Transform 阵营2分数框;
    public Transform 阵营2分数1;
    public Transform 阵营2失去分数1;
    public Transform 阵营2分数2;
    public Transform 阵营2失去分数2;
    public Transform 阵营2分数3;
    public Transform 阵营2失去分数3;
    /// <summary>
    /// Count of lost score icons for the first set, read by Update, where exactly 3 ends the match
    /// for the zombie side. 阵营2分数 below works the same way but ends the match at 3 or more.
    /// </summary>
    public int 分数;
    public int 阵营2分数;
    /// <summary>
    /// Once true, closing the pause menu resumes at speed 1; PVP开始 and 我是僵尸开始 set it.
    /// </summary>
    public bool 开始战斗;
    public bool 模式_PVP;
    public bool 模式_我是僵尸;
    public Transform 我是僵尸分界线;
    /// <summary>
    /// Toggled by PVP准备 together with its button label.
    /// </summary>
    public bool 已准备;
    public Transform UI_PVP卡槽选择框1;
    public Transform UI_PVP卡槽选择框2;
    /// <summary>
    /// The value "随机大作战" turns every slot on the first panel into the same fixed card and skips the
    /// zombie preview in Start.
    /// </summary>
    public string 挑战关卡标签;
    public GameObject 物体_卡牌框;
    public GameObject 物体_字幕;
    public GameObject 物体_阳光;
    /// <summary>
    /// Accumulates game-scaled seconds toward 阳光降落_冷却上限; Update spawns a sun and restarts it at 0
    /// on reaching the limit.
    /// </summary>
    public float 阳光降落_冷却;
    /// <summary>
    /// PVP wave timer and count; the count rises by one each time the timer reaches PVP僵尸波数_冷却上限.
    /// </summary>
    public float PVP僵尸波数_冷却;
    public int PVP僵尸波数;
    public GameObject PVP自动僵尸1;
    public GameObject PVP自动僵尸2;
    public GameObject PVP自动僵尸3;
    public Sprite 卡槽图像_绿卡;
    public Sprite 卡槽图像_紫卡;
    /// <summary>
    /// Set by either PVP win and by the 我是僵尸 win; while true, the pause menu, the speed toggle and
    /// the score checks do nothing.
    /// </summary>
    public bool 游戏结束;
    public float 暂停菜单速度;
    public Transform UI_总选卡框;
    public Transform UI_总选卡框2;
    public Transform UI_卡牌框;
    public Transform UI_卡牌框2;
    public Transform UI_选择卡牌框;
    public Transform UI_选择卡牌框2;
    public Transform UI_僵尸预览;
    public Transform UI_游戏失败;
    public Transform UI_游戏失败_无尽;
    public Text UI_游戏失败文字_无尽;
    public Transform UI_游戏胜利_无尽;
    public Transform UI_暂停菜单;
    public Data_刷怪器 UI_刷怪器;
    public Image UI_选卡信息图像;
    public Image UI_选卡信息图像2;
    public Image UI_加速按钮图像;
    public Text UI_选卡信息文字;
    public Text UI_选卡信息文字2;
    public Text UI_关卡名称;
    public Text UI_无尽波数;
    public Text UI_我是僵尸波数;
    public Button 开始战斗按钮;
    public Button 开始战斗按钮2;
    public Button 无尽_查看按钮;
    public Slider 暂停菜单_音效;
    public Slider 暂停菜单_音乐;
    public Button 无尽_UI_继续游戏;
    public Button 无尽_UI_新游戏;
    public bool 无尽模式;
    public bool 沙盒模式;
    public Dropdown 沙盒数据栏_阵营;
    public Dropdown 沙盒数据栏_方向;
    public Image 沙盒数据栏_暂停;
    public InputField 沙盒数据栏_生命值;
    public InputField 沙盒数据栏_临界值;
    public InputField 沙盒数据栏_防具值;
    public InputField 沙盒数据栏_攻击力;
    public InputField 沙盒数据栏_移动速度;
    public InputField 沙盒数据栏_移动动画;
    public InputField 沙盒数据栏_攻击动画;
    public InputField 沙盒数据栏_攻击范围;
    public InputField 沙盒数据栏_尺寸;
    public Toggle 沙盒数据栏_无法移动;
    public Toggle 沙盒数据栏_无法攻击;
    public Toggle 沙盒数据栏_植物叠加;
    public Toggle 沙盒数据栏_无敌;
    public Toggle 沙盒数据栏_白天;
    /// <summary>
    /// PVP income timers in game-scaled seconds; each time one reaches its 上限 it resets to 0 and
    /// pays 25 to its side.
    /// </summary>
    public float PVP植物收入_上限;
    public float PVP植物收入;
    public float PVP僵尸收入_上限;
    public float PVP僵尸收入;
    /// <summary>
    /// Copied each frame from the sandbox inputs while 沙盒模式 is on, so they always reflect the last
    /// valid entry.
    /// </summary>
    public int 沙盒数据_阵营;
    public float 沙盒数据_方向;
    public float 沙盒数据_生命值;
    public float 沙盒数据_临界值;
    public float 沙盒数据_防具值;
    public float 沙盒数据_攻击力;
    public float 沙盒数据_移动速度;
    public float 沙盒数据_移动动画;
    public float 沙盒数据_攻击动画;
    public float 沙盒数据_攻击范围;
    public float 沙盒数据_尺寸;
    public bool 沙盒数据_无法移动;
    public bool 沙盒数据_无法攻击;
    public bool 沙盒数据_植物叠加;
    public bool 沙盒数据_无敌;
    public Text UI_阳光框;
    public Text UI_阳光框2;
    /// <summary>
    /// Update caps both counters at 9975 before they are drawn, so more than that is never shown or
    /// kept past a frame.
    /// </summary>
    public int 资源_阳光;
    public int 资源_阳光2;
    /// <summary>
    /// While a slot is selected here, left clicks on units are not handled by Update.
    /// </summary>
    public Data_卡槽 全局_当前选择卡槽;
    public Data_卡槽 全局_当前选择卡槽2;
    public List<AudioClip> 音效_种植植物 = new List<AudioClip>();
    public List<AudioClip> 音效_种植植物_水中 = new List<AudioClip>();
    public List<AudioClip> 音效_铲子 = new List<AudioClip>();
    public List<AudioClip> 音效_错误 = new List<AudioClip>();
    public List<AudioClip> 音效_选取卡槽 = new List<AudioClip>();
    public List<AudioClip> 音效_游戏胜利 = new List<AudioClip>();
    public List<AudioClip> 音效_游戏失败 = new List<AudioClip>();
    /// <summary>
    /// Measured in game-scaled seconds: at speed 1 a sun drops every 15 seconds, at speed 2 every
    /// 7.5 real seconds, and at speed 0 never.
    /// </summary>
    public float 阳光降落_冷却上限 = 15;
    /// <summary>
    /// 90 game-scaled seconds per PVP wave step.
    /// </summary>
    public float PVP僵尸波数_冷却上限 = 90;
    /// <summary>
    /// Number of slots Start creates on each card panel; 0 or less creates none and skips all level
    /// loading.
    /// </summary>
    public int 卡牌框数 = 6;
    /// <summary>
    /// Filled by Start; the start buttons stay disabled while any slot in these lists has no 资源_单位.
    /// </summary>
    public List<Data_卡槽> UI_卡牌框集 = new List<Data_卡槽>();
    public List<Data_卡槽> UI_卡牌框集2 = new List<Data_卡槽>();

    /// <summary>
    /// Assigned in Awake so that other objects' Start methods can already read GetMannger.
    /// </summary>
    void Awake()
    {
        GetMannger = this;
    }

    /// <summary>
    /// Runs once per scene load in a fixed order: endless units are restored first, then slots are
    /// built and level data copied, then saved cards are re-selected, and last the 我是僵尸 boundary
    /// and board are set up.
    /// </summary>
    private void Start()
    {
        // Clears the music player's 胜利 flag on each scene load; the 我是僵尸 win in Update sets it
        // back.
        if (Data_音乐播放器.Getmannger != null)
        {
            Data_音乐播放器.Getmannger.胜利 = false;
        }

        if (无尽模式)
        {
            // Saved units are restored only past wave 1; a fresh run, where the key is 1 or
            // missing and read as 0, starts with an empty board.
            if (PlayerPrefs.GetInt("无尽_当前波数") > 1)
            {
                无尽读取数据();
            }
        }

        // Restores both sliders with a default of 1; Update writes them back every frame, so the
        // last slider position persists between scenes.
        if (暂停菜单_音效 != null)
        {
            暂停菜单_音效.value = PlayerPrefs.GetFloat("音效量", 1);
            暂停菜单_音乐.value = PlayerPrefs.GetFloat("音乐量", 1);
        }

        // All level loading is nested in this block, so spawner data is copied only when the first
        // panel exists and 卡牌框数 is positive.
        if (卡牌框数 > 0 && UI_卡牌框 != null)
        {
            for (int i = 0; i < 卡牌框数; i++)
            {
                GameObject 框 = Instantiate(物体_卡牌框);
                框.transform.SetParent(UI_卡牌框);
                // SetParent keeps the world transform by default, so the scale is reset to 1 to
                // fit the panel's layout.
                框.transform.localScale = new Vector3(1, 1, 1);
                Data_卡槽 检索 = 框.GetComponent<Data_卡槽>();
                检索.模式_被选卡框 = true;
                UI_卡牌框集.Add(框.GetComponent<Data_卡槽>());
                // In this mode each slot becomes a card with price 50 and a 7.5-second cooldown
                // for the "Obj_随机小种子" prefab, starting ready with cooldown 0.
                if (挑战关卡标签 == "随机大作战")
                {
                    检索.冷却_上限值 = 7.5f;
                    检索.冷却_当前值 = 0;
                    检索.种植_普通 = true;
                    检索.绿卡 = true;
                    检索.种植_地面单位 = true;
                    检索.资源_价格 = 50;
                    检索.资源_单位 = (GameObject)Resources.Load("Obj_随机小种子");
                    检索.资源_图像 = 小种子图像;
                }
            }

            if (!模式_PVP)
            {
                if (无尽模式)
                {
                    if (UI_无尽波数 != null)
                    {
                        UI_无尽波数.gameObject.SetActive(true);
                        UI_无尽波数.text = "第 " + PlayerPrefs.GetInt("无尽_当前波数", 1).ToString() + " 波";
                    }

                    if (无尽_查看按钮 != null)
                    {
                        无尽_查看按钮.gameObject.SetActive(true);
                    }
                }

                if (PlayerPrefs.GetString("关卡") != "")
                {
                    if (UI_关卡名称 != null)
                    {
                        // Title priority is endless first, then 我是僵尸, and otherwise the stored
                        // level name itself.
                        if (无尽模式)
                        {
                            UI_关卡名称.text = "无尽模式";
                        }
                        else if (模式_我是僵尸)
                        {
                            UI_关卡名称.text = "我是僵尸";
                        }
                        else
                        {
                            UI_关卡名称.text = PlayerPrefs.GetString("关卡");
                        }
                    }

                    // Needs a prefab named "僵尸预览_" plus the level name under Resources; it is
                    // placed at the preview anchor's origin at 0.8 scale.
                    if (挑战关卡标签 != "随机大作战")
                    {
                        var 关卡预览 =
                            Instantiate(
                                Resources.Load<GameObject>("僵尸预览_" + PlayerPrefs.GetString("关卡")));
                        关卡预览.transform.SetParent(UI_僵尸预览);
                        关卡预览.transform.localPosition = Vector3.zero;
                        关卡预览.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }

                    if (UI_刷怪器 != null)
                    {
                        // Needs a prefab named "刷怪器_" plus the level name that carries Data_刷怪器;
                        // its enemy slots and settings are copied onto the scene's spawner one
                        // field at a time.
                        var 关卡设定 =
                            Resources.Load<GameObject>("刷怪器_" + PlayerPrefs.GetString("关卡"));
                        var 关卡设定数据 = 关卡设定.GetComponent<Data_刷怪器>();
                        UI_刷怪器.敌人1 = 关卡设定数据.敌人1;
                        UI_刷怪器.敌人2 = 关卡设定数据.敌人2;
                        UI_刷怪器.敌人3 = 关卡设定数据.敌人3;
                        UI_刷怪器.敌人4 = 关卡设定数据.敌人4;
                        UI_刷怪器.敌人5 = 关卡设定数据.敌人5;
                        UI_刷怪器.敌人6 = 关卡设定数据.敌人6;
                        UI_刷怪器.敌人7 = 关卡设定数据.敌人7;
                        UI_刷怪器.敌人8 = 关卡设定数据.敌人8;
                        UI_刷怪器.敌人9 = 关卡设定数据.敌人9;
                        UI_刷怪器.敌人10 = 关卡设定数据.敌人10;
                        UI_刷怪器.敌人11 = 关卡设定数据.敌人11;
                        UI_刷怪器.敌人12 = 关卡设定数据.敌人12;
                        UI_刷怪器.敌人13 = 关卡设定数据.敌人13;
                        UI_刷怪器.敌人14 = 关卡设定数据.敌人14;
                        UI_刷怪器.敌人15 = 关卡设定数据.敌人15;
                        UI_刷怪器.敌人16 = 关卡设定数据.敌人16;
                        UI_刷怪器.敌人17 = 关卡设定数据.敌人17;
                        UI_刷怪器.敌人18 = 关卡设定数据.敌人18;
                        UI_刷怪器.二路敌人1 = 关卡设定数据.二路敌人1;
                        UI_刷怪器.二路敌人2 = 关卡设定数据.二路敌人2;
                        UI_刷怪器.二路敌人3 = 关卡设定数据.二路敌人3;
                        UI_刷怪器.二路敌人4 = 关卡设定数据.二路敌人4;
                        UI_刷怪器.二路敌人5 = 关卡设定数据.二路敌人5;
                        UI_刷怪器.二路敌人6 = 关卡设定数据.二路敌人6;
                        UI_刷怪器.二路敌人7 = 关卡设定数据.二路敌人7;
                        UI_刷怪器.二路敌人8 = 关卡设定数据.二路敌人8;
                        UI_刷怪器.二路敌人9 = 关卡设定数据.二路敌人9;
                        UI_刷怪器.三路敌人1 = 关卡设定数据.三路敌人1;
                        UI_刷怪器.三路敌人2 = 关卡设定数据.三路敌人2;
                        UI_刷怪器.三路敌人3 = 关卡设定数据.三路敌人3;
                        UI_刷怪器.三路敌人4 = 关卡设定数据.三路敌人4;
                        UI_刷怪器.三路敌人5 = 关卡设定数据.三路敌人5;
                        UI_刷怪器.三路敌人6 = 关卡设定数据.三路敌人6;
                        UI_刷怪器.三路敌人7 = 关卡设定数据.三路敌人7;
                        UI_刷怪器.三路敌人8 = 关卡设定数据.三路敌人8;
                        UI_刷怪器.三路敌人9 = 关卡设定数据.三路敌人9;
                        // AddRange appends copies of the prefab's counts after any entries the
                        // scene spawner already has, and the scaling below then changes only these
                        // scene copies, leaving the prefab's lists as they were.
                        UI_刷怪器.数量1.AddRange(关卡设定数据.数量1);
                        UI_刷怪器.数量2.AddRange(关卡设定数据.数量2);
                        UI_刷怪器.数量3.AddRange(关卡设定数据.数量3);
                        UI_刷怪器.数量4.AddRange(关卡设定数据.数量4);
                        UI_刷怪器.数量5.AddRange(关卡设定数据.数量5);
                        UI_刷怪器.数量6.AddRange(关卡设定数据.数量6);
                        UI_刷怪器.数量7.AddRange(关卡设定数据.数量7);
                        UI_刷怪器.数量8.AddRange(关卡设定数据.数量8);
                        UI_刷怪器.数量9.AddRange(关卡设定数据.数量9);
                        UI_刷怪器.数量10.AddRange(关卡设定数据.数量10);
                        UI_刷怪器.数量11.AddRange(关卡设定数据.数量11);
                        UI_刷怪器.数量12.AddRange(关卡设定数据.数量12);
                        UI_刷怪器.数量13.AddRange(关卡设定数据.数量13);
                        UI_刷怪器.数量14.AddRange(关卡设定数据.数量14);
                        UI_刷怪器.数量15.AddRange(关卡设定数据.数量15);
                        UI_刷怪器.数量16.AddRange(关卡设定数据.数量16);
                        UI_刷怪器.数量17.AddRange(关卡设定数据.数量17);
                        UI_刷怪器.数量18.AddRange(关卡设定数据.数量18);
                        UI_刷怪器.二路数量1.AddRange(关卡设定数据.二路数量1);
                        UI_刷怪器.二路数量2.AddRange(关卡设定数据.二路数量2);
                        UI_刷怪器.二路数量3.AddRange(关卡设定数据.二路数量3);
                        UI_刷怪器.二路数量4.AddRange(关卡设定数据.二路数量4);
                        UI_刷怪器.二路数量5.AddRange(关卡设定数据.二路数量5);
                        UI_刷怪器.二路数量6.AddRange(关卡设定数据.二路数量6);
                        UI_刷怪器.二路数量7.AddRange(关卡设定数据.二路数量7);
                        UI_刷怪器.二路数量8.AddRange(关卡设定数据.二路数量8);
                        UI_刷怪器.二路数量9.AddRange(关卡设定数据.二路数量9);
                        UI_刷怪器.三路数量1.AddRange(关卡设定数据.三路数量1);
                        UI_刷怪器.三路数量2.AddRange(关卡设定数据.三路数量2);
                        UI_刷怪器.三路数量3.AddRange(关卡设定数据.三路数量3);
                        UI_刷怪器.三路数量4.AddRange(关卡设定数据.三路数量4);
                        UI_刷怪器.三路数量5.AddRange(关卡设定数据.三路数量5);
                        UI_刷怪器.三路数量6.AddRange(关卡设定数据.三路数量6);
                        UI_刷怪器.三路数量7.AddRange(关卡设定数据.三路数量7);
                        UI_刷怪器.三路数量8.AddRange(关卡设定数据.三路数量8);
                        UI_刷怪器.三路数量9.AddRange(关卡设定数据.三路数量9);
                        // Wave settings are copied as single values, unlike the count lists above.
                        UI_刷怪器.最大波数 = 关卡设定数据.最大波数;
                        UI_刷怪器.每波时间 = 关卡设定数据.每波时间;
                        UI_刷怪器.一大波攻势 = 关卡设定数据.一大波攻势;
                        UI_刷怪器.最后一波 = 关卡设定数据.最后一波;
                        UI_刷怪器.初始出兵时间 = 关卡设定数据.初始出兵时间;
                        UI_刷怪器.时间 = 关卡设定数据.时间;
                        // Hands the endless win panel to the spawner.
                        UI_刷怪器.UI_胜利面板_无尽 = UI_游戏胜利_无尽;
                        // Outside endless mode 系数 stays 1 and counts keep their values; in endless
                        // at wave 5 it is 1 + 5 × 0.1 = 1.5, so a count of 3 becomes 4.
                        float 系数 = 1;
                        if (无尽模式)
                        {
                            系数 = 1 + (PlayerPrefs.GetInt("无尽_当前波数") * 0.1f);
                        }

                        无尽关卡数量(系数, UI_刷怪器);
                    }
                }
            }
        }

        // The second panel gets the same slots in selection mode, but no random-mode setup and no
        // level loading.
        if (卡牌框数 > 0 && UI_卡牌框2 != null)
        {
            for (int i = 0; i < 卡牌框数; i++)
            {
                GameObject 框 = Instantiate(物体_卡牌框);
                框.transform.SetParent(UI_卡牌框2);
                框.transform.localScale = new Vector3(1, 1, 1);
                Data_卡槽 检索 = 框.GetComponent<Data_卡槽>();
                检索.模式_被选卡框 = true;
                UI_卡牌框集2.Add(框.GetComponent<Data_卡槽>());
            }
        }

        if (无尽模式)
        {
            if (UI_选择卡牌框 != null)
            {
                // Re-selects the cards saved by 无尽保存数据 by clicking every child whose index equals
                // one of the nine keys. Only slot 1 is tested for -1 here; the save method writes
                // all nine keys with -1 in unused ones, and -1 matches no index.
                if (PlayerPrefs.GetInt("无尽模式_卡槽1", -1) != -1)
                {
                    Transform 框 = UI_选择卡牌框;
                    for (int i = 0; i < 框.childCount; i++)
                    {
                        if (PlayerPrefs.GetInt("无尽模式_卡槽1") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽2") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽3") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽4") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽5") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽6") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽7") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽8") == i ||
                            PlayerPrefs.GetInt("无尽模式_卡槽9") == i
                        )

                        {
                            框.GetChild(i).GetComponent<Data_卡槽>().点击();
                        }
                    }
                }
            }
        }
        
        if (模式_我是僵尸)
        {
            if (UI_选择卡牌框 != null)
            {
                // Same re-selection, from the eight keys that 卡槽存档_我是僵尸 fills.
                if (PlayerPrefs.GetInt("我是僵尸_卡槽1", -1) != -1)
                {
                    Transform 框 = UI_选择卡牌框;
                    for (int i = 0; i < 框.childCount; i++)
                    {
                        if (PlayerPrefs.GetInt("我是僵尸_卡槽1") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽2") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽3") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽4") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽5") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽6") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽7") == i ||
                            PlayerPrefs.GetInt("我是僵尸_卡槽8") == i
                           )

                        {
                            框.GetChild(i).GetComponent<Data_卡槽>().点击();
                        }
                    }
                }
            }

            UI_我是僵尸波数.text = "第 " + PlayerPrefs.GetInt("我是僵尸_当前波数", 1) + " 波";
            // The boundary tests are separate ifs, so the last one that holds wins: waves 1–5 give
            // x -2.4, 6–15 give 0.1, 16–30 give 2.6, 31–50 give 5.05 and above 50 give 7.55. Wave
            // 20 passes the > 5 and > 15 tests and ends at 2.6. This runs before 我是僵尸刷新, which
            // picks cells left of this line.
            if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) <= 5)
            {
                我是僵尸分界线.transform.position = new Vector3(-2.4f, 我是僵尸分界线.transform.position.y, 0f);
            }

            if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) > 5)
            {
                我是僵尸分界线.transform.position = new Vector3(0.1f, 我是僵尸分界线.transform.position.y, 0f);
            }

            if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) > 15)
            {
                我是僵尸分界线.transform.position = new Vector3(2.6f, 我是僵尸分界线.transform.position.y, 0f);
            }

            if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) > 30)
            {
                我是僵尸分界线.transform.position = new Vector3(5.05f, 我是僵尸分界线.transform.position.y, 0f);
            }

            if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) > 50)
            {
                我是僵尸分界线.transform.position = new Vector3(7.55f, 我是僵尸分界线.transform.position.y, 0f);
            }

            // Three cases: after 我是僵尸下一波, restore its sun, build a fresh board and save it at
            // once; at wave 1 without that flag, only build a board; at any later wave without the
            // flag, rebuild the saved board.
            if (PlayerPrefs.GetInt("我是僵尸_下一波", 0) == 1)
            {
                资源_阳光 = PlayerPrefs.GetInt("我是僵尸_下一波阳光", 0);

                // The flag is cleared before building, so reloading the scene without pressing
                // next takes the restore path and gets the same board back.
                PlayerPrefs.SetInt("我是僵尸_下一波", 0);
                我是僵尸刷新(PlayerPrefs.GetInt("我是僵尸_当前波数", 1));
                我是僵尸保存数据();
            }
            else if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) == 1)
            {
                我是僵尸刷新(PlayerPrefs.GetInt("我是僵尸_当前波数", 1));
            }
            else
            {
                我是僵尸读取数据();
            }
        }
    }

    /// <summary>
    /// Mixes a two-second timed check with per-frame work; the sun timer, PVP timers and resource
    /// caps run every frame in every mode, while blocks guarded by null tests only run in scenes
    /// that assign those references.
    /// </summary>
    private void Update()
    {
        // The block below runs once every 2 seconds of Time.time, independent of 游戏属性_游戏速度.
        if (Time.time >= 状态判断间隔)
        {
            if (模式_我是僵尸 && !游戏结束)
            {
                // The 我是僵尸 win is gated only by 游戏结束, not by game speed, so it can also fire while
                // the game is paused. It needs the endless win panel and a non-empty 音效_游戏胜利 list.
                if (!敌人存活判定_无尽())
                {
                    UI_游戏胜利_无尽.gameObject.SetActive(true);
                    Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
                    游戏结束 = true;
                    // Random.Range with ints excludes its upper bound, so this picks any index
                    // from 0 to Count - 1.
                    输出.输出_音效(音效_游戏胜利[Random.Range(0, 音效_游戏胜利.Count)]);
                    Data_音乐播放器.Getmannger.胜利 = true;
                }
            }

            状态判断间隔 = Time.time + 2;

            状态_冰花 = false;
            List<Data_单位主属性> 检测队列 = new List<Data_单位主属性>();
            // Each group's list is fetched twice, once for the null test and once to add it; null
            // groups are skipped here and null units in the merged list are skipped below.
            if (Mannger_游戏管理器.GetMannger.单位集_获取(1) != null)
            {
                检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(1));
            }

            if (Mannger_游戏管理器.GetMannger.单位集_获取(2) != null)
            {
                检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(2));
            }

            if (Mannger_游戏管理器.GetMannger.单位集_获取(3) != null)
            {
                检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(3));
            }

            if (Mannger_游戏管理器.GetMannger.单位集_获取(4) != null)
            {
                检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(4));
            }

            if (Mannger_游戏管理器.GetMannger.单位集_获取(5) != null)
            {
                检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(5));
            }

            if (Mannger_游戏管理器.GetMannger.单位集_获取(6) != null)
            {
                检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(6));
            }

            for (int i = 0; i < 检测队列.Count; i++)
            {
                if (检测队列[i] != null)
                {
                    if (检测队列[i].标签 == "冰花")
                    {
                        状态_冰花 = true;
                    }
                }
            }
        }

        // Icons follow 分数: 0 shows all three 分数 icons, each further point swaps one more for its
        // 失去分数 icon starting from the first, and 3 also ends the match for the zombie side. The
        // block needs speed above 0 and 游戏结束 false, so after PVP僵尸胜利 it stops updating.
        if (分数1 != null && Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0 && !游戏结束)
        {
            if (分数 == 0)
            {
                分数1.gameObject.SetActive(true);
                分数2.gameObject.SetActive(true);
                分数3.gameObject.SetActive(true);
                失去分数1.gameObject.SetActive(false);
                失去分数2.gameObject.SetActive(false);
                失去分数3.gameObject.SetActive(false);
            }

            if (分数 == 1)
            {
                分数1.gameObject.SetActive(false);
                分数2.gameObject.SetActive(true);
                分数3.gameObject.SetActive(true);
                失去分数1.gameObject.SetActive(true);
                失去分数2.gameObject.SetActive(false);
                失去分数3.gameObject.SetActive(false);
            }

            if (分数 == 2)
            {
                分数1.gameObject.SetActive(false);
                分数2.gameObject.SetActive(false);
                分数3.gameObject.SetActive(true);
                失去分数1.gameObject.SetActive(true);
                失去分数2.gameObject.SetActive(true);
                失去分数3.gameObject.SetActive(false);
            }

            if (分数 == 3)
            {
                分数1.gameObject.SetActive(false);
                分数2.gameObject.SetActive(false);
                分数3.gameObject.SetActive(false);
                失去分数1.gameObject.SetActive(true);
                失去分数2.gameObject.SetActive(true);
                失去分数3.gameObject.SetActive(true);
                PVP僵尸胜利();
            }
        }

        // Mirror for the second set; any value of 3 or more ends the match for the plant side
        // through PVP植物胜利.
        if (阵营2分数1 != null && Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0 && !游戏结束)
        {
            if (阵营2分数 == 0)
            {
                阵营2分数1.gameObject.SetActive(true);
                阵营2分数2.gameObject.SetActive(true);
                阵营2分数3.gameObject.SetActive(true);
                阵营2失去分数1.gameObject.SetActive(false);
                阵营2失去分数2.gameObject.SetActive(false);
                阵营2失去分数3.gameObject.SetActive(false);
            }

            if (阵营2分数 == 1)
            {
                阵营2分数1.gameObject.SetActive(false);
                阵营2分数2.gameObject.SetActive(true);
                阵营2分数3.gameObject.SetActive(true);
                阵营2失去分数1.gameObject.SetActive(true);
                阵营2失去分数2.gameObject.SetActive(false);
                阵营2失去分数3.gameObject.SetActive(false);
            }

            if (阵营2分数 == 2)
            {
                阵营2分数1.gameObject.SetActive(false);
                阵营2分数2.gameObject.SetActive(false);
                阵营2分数3.gameObject.SetActive(true);
                阵营2失去分数1.gameObject.SetActive(true);
                阵营2失去分数2.gameObject.SetActive(true);
                阵营2失去分数3.gameObject.SetActive(false);
            }

            if (阵营2分数 >= 3)
            {
                阵营2分数1.gameObject.SetActive(false);
                阵营2分数2.gameObject.SetActive(false);
                阵营2分数3.gameObject.SetActive(false);
                阵营2失去分数1.gameObject.SetActive(true);
                阵营2失去分数2.gameObject.SetActive(true);
                阵营2失去分数3.gameObject.SetActive(true);
                PVP植物胜利();
            }
        }

        // Unit toggles need a fresh left click, no held card and a running game; every collider
        // under the cursor tagged "点击碰撞" is checked, and its parent's Data_单位主属性 decides the
        // action.
        if (Input.GetMouseButtonDown(0))
        {
            if (全局_当前选择卡槽 == null && Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0)
            {
                Collider2D[] colliders =
                    Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                if (colliders.Length != 0)
                {
                    for (int i = 0; i < colliders.Length; i++)
                    {
                        if (colliders[i].gameObject.tag == "点击碰撞")
                        {
                            // Only the collider's direct parent is searched, so the click collider
                            // must be a child of the unit object itself.
                            Data_单位主属性 单位 = colliders[i].transform.parent.GetComponent<Data_单位主属性>();
                            if (单位 != null)
                            {

                                // Not in 我是僵尸 mode. Outside "df" a click enters it with the switch
                                // effect and sound, turns 特性_免疫碾压秒杀 on and sets 状态_胡萝卜角龙防御 to 1; a
                                // click while in "df" returns to "stand" and clears both.
                                if (单位.标签 == "胡萝卜角龙" && !模式_我是僵尸)
                                {
                                    AI_胡萝卜角龙ai ai = 单位.GetComponent<AI_胡萝卜角龙ai>();
                                    if (ai != null)
                                    {
                                        if (单位.状态机_状态 != "df")
                                        {
                                            单位.状态机_状态 = "df";
                                            Instantiate(ai.物体_状态切换, 单位.transform.position, Quaternion.identity);
                                            输出.输出_音效(ai.音效_状态切换[Random.Range(0, ai.音效_状态切换.Count)]);
                                            单位.特性_免疫碾压秒杀 = true;
                                            单位.状态_胡萝卜角龙防御 = 1;
                                        }
                                        else
                                        {
                                            单位.状态机_状态 = "stand";
                                            单位.特性_免疫碾压秒杀 = false;
                                            单位.状态_胡萝卜角龙防御 = 0;
                                        }
                                    }
                                }

                                // Not in 我是僵尸 mode; each click flips 状态_无法移动.
                                if (单位.标签 == "霸王蕉" && !模式_我是僵尸)
                                {
                                    if (单位.状态_无法移动)
                                    {
                                        单位.状态_无法移动 = false;
                                    }
                                    else
                                    {
                                        单位.状态_无法移动 = true;
                                    }
                                }

                                // Not in 我是僵尸 mode; a click swaps between "spell" and "stand", and
                                // 取消护盾 is called on both swaps.
                                if (单位.标签 == "美须藤" && !模式_我是僵尸)
                                {
                                    AI_美须藤ai ai = 单位.GetComponent<AI_美须藤ai>();
                                    if (ai != null)
                                    {
                                        if (单位.状态机_状态 == "spell")
                                        {
                                            单位.状态机_状态 = "stand";
                                        }
                                        else
                                        {
                                            单位.状态机_状态 = "spell";
                                        }

                                        ai.取消护盾();
                                    }
                                }

                                // Applies in every mode: a click starts "attack" only with
                                // 宇宙能量_当前值 above 0 and when not already attacking; a click never
                                // stops an attack.
                                if (单位.标签 == "宇宙榛子炮" && 单位.状态机_状态 != "attack" && 单位.宇宙能量_当前值 > 0)
                                {
                                    单位.状态机_状态 = "attack";
                                }
                            }
                        }
                    }
                }
            }
        }

        // The caps apply every frame, so 9990 becomes 9975 before the counter text below is drawn.
        if (资源_阳光 > 9975)
        {
            资源_阳光 = 9975;
        }

        if (资源_阳光2 > 9975)
        {
            资源_阳光2 = 9975;
        }

        // Disables continue when no endless save exists; nothing in this class enables it again.
        if (无尽_UI_继续游戏 != null)
        {
            if (PlayerPrefs.GetInt("无尽存档", 0) == 0)
            {
                无尽_UI_继续游戏.interactable = false;
            }
        }

        // && binds tighter than ||, so Escape toggles the pause menu in every mode while Space
        // does so only outside PVP.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space) && !模式_PVP)
        {
            打开暂停菜单();
        }

        // Greys the speed button at speed 2 or more and shows it white otherwise.
        if (UI_加速按钮图像 != null)
        {
            if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 >= 2)
            {
                UI_加速按钮图像.color = new Color(0.4f, 0.4f, 0.4f);
            }
            else
            {
                UI_加速按钮图像.color = new Color(1f, 1f, 1f);
            }
        }

        // Slider values are written to PlayerPrefs every frame, and Start reads them back on the
        // next scene load.
        if (暂停菜单_音效 != null)
        {
            PlayerPrefs.SetFloat("音效量", 暂停菜单_音效.value);
        }

        if (暂停菜单_音乐 != null)
        {
            PlayerPrefs.SetFloat("音乐量", 暂停菜单_音乐.value);
        }

        // Sandbox fields are read every frame. A field that is empty or not a number keeps its
        // last value.
        if (沙盒模式)
        {
            // Dropdown index 0 means camp 1 and direction 1; any other index gives camp 2 and
            // direction -1.
            if (沙盒数据栏_阵营.value == 0)
            {
                沙盒数据_阵营 = 1;
            }
            else
            {
                沙盒数据_阵营 = 2;
            }

            if (沙盒数据栏_方向.value == 0)
            {
                沙盒数据_方向 = 1;
            }
            else
            {
                沙盒数据_方向 = -1;
            }

            if (float.TryParse(沙盒数据栏_生命值.text, out float 生命值))
            {
                沙盒数据_生命值 = 生命值;
            }

            if (float.TryParse(沙盒数据栏_临界值.text, out float 临界值))
            {
                沙盒数据_临界值 = 临界值;
            }

            if (float.TryParse(沙盒数据栏_防具值.text, out float 防具值))
            {
                沙盒数据_防具值 = 防具值;
            }

            if (float.TryParse(沙盒数据栏_攻击力.text, out float 攻击力))
            {
                沙盒数据_攻击力 = 攻击力;
            }

            if (float.TryParse(沙盒数据栏_移动速度.text, out float 移动速度))
            {
                沙盒数据_移动速度 = 移动速度;
            }

            if (float.TryParse(沙盒数据栏_移动动画.text, out float 移动动画))
            {
                // These three fields are read as percentages: entering 150 stores 1.5.
                沙盒数据_移动动画 = 移动动画 / 100f;
            }

            if (float.TryParse(沙盒数据栏_攻击动画.text, out float 攻击动画))
            {
                沙盒数据_攻击动画 = 攻击动画 / 100f;
            }

            if (float.TryParse(沙盒数据栏_攻击范围.text, out float 攻击范围))
            {
                沙盒数据_攻击范围 = 攻击范围;
            }

            if (float.TryParse(沙盒数据栏_尺寸.text, out float 尺寸))
            {
                沙盒数据_尺寸 = 尺寸 / 100f;
            }

            沙盒数据_无法移动 = 沙盒数据栏_无法移动.isOn;
            沙盒数据_无法攻击 = 沙盒数据栏_无法攻击.isOn;
            沙盒数据_植物叠加 = 沙盒数据栏_植物叠加.isOn;
            沙盒数据_无敌 = 沙盒数据栏_无敌.isOn;
            // The 白天 toggle also drives the game manager's 游戏属性_白天 directly, every frame.
            Mannger_游戏管理器.GetMannger.游戏属性_白天 = 沙盒数据栏_白天.isOn;
            // The pause button shows white while running and grey at speed 0.
            if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0)
            {
                沙盒数据栏_暂停.color = new Color(1, 1, 1);
            }
            else
            {
                沙盒数据栏_暂停.color = new Color(0.75f, 0.75f, 0.75f);
            }
        }

        // Sun drops run in every mode. The timer grows by deltaTime × speed, so it stops at speed
        // 0 and runs twice as fast at speed 2.
        if (阳光降落_冷却 < 阳光降落_冷却上限)
        {
            阳光降落_冷却 += (Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
        }

        if (阳光降落_冷却 >= 阳光降落_冷却上限)
        {
            // On reaching the limit the timer restarts at 0, and one sun worth 25 for camp 1
            // spawns at a random x between -10 and 8 at height 14, with Y落点 set between -5 and 4.
            阳光降落_冷却 = 0;

            Data_阳光 阳光 =
                Instantiate(物体_阳光, new Vector3(Random.Range(-10f, 8f), 14f, 0), Quaternion.identity)
                    .GetComponent<Data_阳光>();
            阳光.Y落点 = Random.Range(-5f, 4f);
            阳光.从天而降 = true;
            阳光.阳光值 = 25;
            阳光.阵营 = 1;
            阳光.尺寸 = 1;
            阳光.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }

        if (模式_PVP)
        {
            // Same accumulate-and-reset pattern for all three PVP timers. Resetting to 0 drops any
            // overshoot: with a limit of 10, a frame that takes the timer to 10.03 starts the next
            // period from 0, not 0.03.
            if (PVP僵尸波数_冷却 < PVP僵尸波数_冷却上限)
            {
                PVP僵尸波数_冷却 += (Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
            }

            if (PVP僵尸波数_冷却 >= PVP僵尸波数_冷却上限)
            {
                PVP僵尸波数_冷却 = 0;
                PVP僵尸波数 += 1;
            }

            if (PVP植物收入 < PVP植物收入_上限)
            {
                PVP植物收入 += (Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
            }

            if (PVP植物收入 >= PVP植物收入_上限)
            {
                PVP植物收入 = 0;
                // Each plant period adds 25 to 资源_阳光, and each zombie period below adds 25 to
                // 资源_阳光2.
                资源_阳光 += 25;
            }

            if (PVP僵尸收入 < PVP僵尸收入_上限)
            {
                PVP僵尸收入 += (Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
            }

            if (PVP僵尸收入 >= PVP僵尸收入_上限)
            {
                PVP僵尸收入 = 0;
                资源_阳光2 += 25;
            }
        }

        // Enabled only when every slot created by Start has a unit; with no slots created the loop
        // finds nothing and the button stays enabled.
        if (开始战斗按钮 != null)
        {
            开始战斗按钮.interactable = true;
            for (int i = 0; i < UI_卡牌框集.Count; i++)
            {
                if (UI_卡牌框集[i].资源_单位 == null)
                {
                    开始战斗按钮.interactable = false;
                    break;
                }
            }
        }

        if (开始战斗按钮2 != null)
        {
            开始战斗按钮2.interactable = true;
            for (int i = 0; i < UI_卡牌框集2.Count; i++)
            {
                if (UI_卡牌框集2[i].资源_单位 == null)
                {
                    开始战斗按钮2.interactable = false;
                    break;
                }
            }
        }

        if (UI_阳光框 != null)
        {
            UI_阳光框.text = 资源_阳光.ToString();

            // Hovering is enough: every frame, colliders tagged "阳光" under the cursor call 拾取阳光 on
            // Data_阳光 or Data_脑子. This runs only when UI_阳光框 is assigned and regardless of game
            // speed.
            Collider2D[] colliders1 =
                Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            for (int i = 0; i < colliders1.Length; i++)
            {
                if (colliders1[i].tag == "阳光")

                {
                    if (colliders1[i].GetComponent<Data_阳光>() != null)
                    {
                        colliders1[i].GetComponent<Data_阳光>().拾取阳光();
                    }

                    if (colliders1[i].GetComponent<Data_脑子>() != null)
                    {
                        colliders1[i].GetComponent<Data_脑子>().拾取阳光();
                    }
                }
            }
        }

        if (UI_阳光框2 != null)
        {
            UI_阳光框2.text = 资源_阳光2.ToString();
        }
    }

    /// <summary>
    /// Toggles the pause menu unless the game is over. Opening sets speed 0; closing sets speed 1
    /// only after 开始战斗, so closing before battle keeps speed 0, and a speed of 2 before pausing
    /// comes back as 1.
    /// </summary>
    public void 打开暂停菜单()
    {
        if (!游戏结束)
        {
            if (UI_暂停菜单 != null)
            {
                if (!UI_暂停菜单.gameObject.active)
                {
                    Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
                    UI_暂停菜单.gameObject.SetActive(true);
                }
                else
                {
                    if (开始战斗)
                    {
                        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 1;
                    }

                    UI_暂停菜单.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Sandbox pause: speed 0 becomes 1, and any other speed, including 2, becomes 0.
    /// </summary>
    public void 沙盒按钮_暂停()
    {
        if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 == 0)
        {
            Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 1;
        }
        else
        {
            Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
        }
    }

    /// <summary>
    /// Reloads the active scene at speed 0. In 我是僵尸 mode it first rewrites the eight saved card
    /// keys from the current selection so Start re-selects them; the wave and 下一波 keys are left as
    /// they are, so Start takes the same path as before.
    /// </summary>
    public void 沙盒按钮_初始化()
    {
        if (模式_我是僵尸)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽1", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽2", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽3", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽4", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽5", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽6", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽7", -1);
            PlayerPrefs.SetInt("我是僵尸_卡槽8", -1);
            if (UI_选择卡牌框 != null)
            {
                Transform 框 = UI_选择卡牌框;
                for (int i = 0; i < 框.childCount; i++)
                {
                    if (框.GetChild(i).GetComponent<Data_卡槽>().选中)
                    {
                        卡槽存档_我是僵尸(i);
                    }
                }
            }
        }

        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Runs only while speed is above 0, so repeated calls after the first do nothing. It plays a
    /// random loss clip and does not set 游戏结束.
    /// </summary>
    public void 游戏失败()
    {
        if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0)
        {
            Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
            if (无尽模式)
            {
                UI_游戏失败_无尽.gameObject.SetActive(true);
                // Shows completed waves as current wave minus one, so on wave 7 the text reads 6.
                // Clearing 无尽存档 makes Update disable the continue button.
                UI_游戏失败文字_无尽.text = "你坚持了 " + (PlayerPrefs.GetInt("无尽_当前波数") - 1) + " 波";

                PlayerPrefs.SetInt("无尽存档", 0);
            }
            else
            {
                UI_游戏失败.gameObject.SetActive(true);
            }

            输出.输出_音效(音效_游戏失败[Random.Range(0, 音效_游戏失败.Count)]);
        }
    }

    /// <summary>
    /// While running and not over, speed 2 goes to 1 and any other positive speed to 2; at speed 0
    /// nothing changes.
    /// </summary>
    public void 游戏加速()
    {
        if (!游戏结束)
        {
            if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0)
            {
                if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 == 2)
                {
                    Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 1;
                }
                else
                {
                    Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 2;
                }
            }
        }
    }

    /// <summary>
    /// Starts a run at wave 1 on the first endless level and clears both save flags; 无尽_最大波数 is
    /// kept.
    /// </summary>
    public void 无尽新游戏()
    {
        PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        PlayerPrefs.SetInt("无尽_当前波数", 1);
        PlayerPrefs.SetInt("无尽存档_霸王蕉", 0);
        PlayerPrefs.SetInt("无尽存档", 0);

        SceneManager.LoadScene("场景_无尽_前院白天");
    }

    /// <summary>
    /// Makes the saved wave current, then loads the level that follows it.
    /// </summary>
    public void 无尽继续游戏()
    {
        PlayerPrefs.SetInt("无尽_当前波数", PlayerPrefs.GetInt("无尽_存档波数"));
        无尽下一波();
    }

    /// <summary>
    /// Picks the level for the stored wave plus one and writes only "关卡", not 无尽_当前波数. A stored
    /// wave of 4 gives 波 5 and "无尽_二阶段3". Every level loads the same scene.
    /// </summary>
    public void 无尽下一波()
    {
        int 波 = PlayerPrefs.GetInt("无尽_当前波数", 1) + 1;
        if (波 <= 2)
        {
            PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        }

        if (波 == 3)
        {
            PlayerPrefs.SetString("关卡", "无尽_二阶段1");
        }

        if (波 == 4)
        {
            PlayerPrefs.SetString("关卡", "无尽_二阶段2");
        }

        if (波 == 5)
        {
            PlayerPrefs.SetString("关卡", "无尽_二阶段3");
        }

        if (波 == 6)
        {
            PlayerPrefs.SetString("关卡", "无尽_三阶段1");
        }

        if (波 == 7)
        {
            PlayerPrefs.SetString("关卡", "无尽_三阶段2");
        }

        if (波 == 8)
        {
            PlayerPrefs.SetString("关卡", "无尽_三阶段3");
        }

        if (波 == 9)
        {
            PlayerPrefs.SetString("关卡", "无尽_四阶段1");
        }

        if (波 == 10)
        {
            PlayerPrefs.SetString("关卡", "无尽_四阶段2");
        }

        if (波 == 11)
        {
            PlayerPrefs.SetString("关卡", "无尽_四阶段3");
        }

        if (波 == 12)
        {
            PlayerPrefs.SetString("关卡", "无尽_五阶段1");
        }

        if (波 == 13)
        {
            PlayerPrefs.SetString("关卡", "无尽_五阶段2");
        }

        if (波 == 14)
        {
            PlayerPrefs.SetString("关卡", "无尽_五阶段3");
        }

        // Waves 15–19, 20–29 and 30 upward share one level each; 波 2 or below, including a missing
        // key read as 1, uses the first level.
        if (波 >= 15 && 波 <= 19)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段1");
        }

        if (波 >= 20 && 波 <= 29)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段2");
        }

        if (波 >= 30)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段3");
        }

        SceneManager.LoadScene("场景_无尽_前院白天");
    }

    public void 无尽保存数据()
    {
        // Advances the wave before saving: a current wave of 3 becomes 4, 存档波数 becomes 4, and
        // 无尽_最大波数 is raised to 4 if lower.
        PlayerPrefs.SetInt("无尽存档", 1);
        PlayerPrefs.SetInt("无尽存档_阳光", 资源_阳光);
        PlayerPrefs.SetInt("无尽_当前波数", PlayerPrefs.GetInt("无尽_当前波数", 1) + 1);
        PlayerPrefs.SetInt("无尽_存档波数", PlayerPrefs.GetInt("无尽_当前波数", 1));
        if (PlayerPrefs.GetInt("无尽_当前波数", 1) > PlayerPrefs.GetInt("无尽_最大波数", 0))
        {
            PlayerPrefs.SetInt("无尽_最大波数", PlayerPrefs.GetInt("无尽_当前波数", 1));
        }

        // The chosen cards are kept by their index in the selection panel, for Start to re-select.
        if (UI_选择卡牌框 != null)
        {
            // All nine keys are reset to -1 first, then the selected children's indices fill keys
            // 1 upward in child order; selections past the ninth are not stored.
            int 序号 = 1;
            for (int i = 1; i <= 9; i++)
            {
                PlayerPrefs.SetInt("无尽模式_卡槽" + i, -1);
            }
            for (int i = 0; i < UI_选择卡牌框.childCount; i++)
            {
                if (UI_选择卡牌框.GetChild(i).GetComponent<Data_卡槽>().选中 && 序号 <= 9)
                {
                    PlayerPrefs.SetInt("无尽模式_卡槽" + 序号, i);
                    序号 += 1;
                }
            }
        }

        // Each unit's keys use its position i in this array. The kind key is blanked first, so
        // entries without Data_单位主属性, or with 特性_非实体单位, load as nothing.
        GameObject[] 单位Obj = GameObject.FindGameObjectsWithTag("单位");

        int 单位数 = 0;
        for (int i = 0; i < 单位Obj.Length; i++)
        {
            PlayerPrefs.SetString("无尽存档_单位种类" + i, "");
            Data_单位主属性 单位 = 单位Obj[i].GetComponent<Data_单位主属性>();
            if (单位 != null)
            {
                if (!单位.特性_非实体单位)
                {
                    // The kind is saved as "Obj_" plus 标签, which the loader passes to
                    // Resources.Load, so each unit's prefab must be found under that name.
                    PlayerPrefs.SetString("无尽存档_单位种类" + i, "Obj_" + 单位.标签);
                    PlayerPrefs.SetInt("无尽存档_单位阵营" + i, 单位.判断_阵营);
                    PlayerPrefs.SetFloat("无尽存档_单位x" + i, 单位.transform.position.x);
                    PlayerPrefs.SetFloat("无尽存档_单位y" + i, 单位.transform.position.y);
                    PlayerPrefs.SetFloat("无尽存档_单位初始x" + i, 单位.初始位置.x);
                    PlayerPrefs.SetFloat("无尽存档_单位初始y" + i, 单位.初始位置.y);
                    PlayerPrefs.SetFloat("无尽存档_单位方向" + i, 单位.判断_前进方向);
                    PlayerPrefs.SetFloat("无尽存档_单位生命值" + i, 单位.生命值_当前值);
                    PlayerPrefs.SetFloat("无尽存档_单位防具值" + i, 单位.防具_当前值);
                    PlayerPrefs.SetInt("无尽存档_单位宇宙能量" + i, 单位.宇宙能量_当前值);
                    PlayerPrefs.SetFloat("无尽存档_状态_豌豆教父BUFF" + i, 单位.状态_豌豆教父BUFF);
                    PlayerPrefs.SetFloat("无尽存档_状态_贪食茄贡品" + i, 单位.状态_贪食茄贡品);
                    PlayerPrefs.SetInt("无尽存档_状态_蛇草头" + i, 单位.状态_蛇草头);
                    // Booleans are stored as 1 or 0 and read back by comparing with 1.
                    PlayerPrefs.SetInt("无尽存档_特性_使用咖啡豆" + i, 单位.特性_使用咖啡豆 ? 1 : 0);

                    PlayerPrefs.SetInt("无尽存档_状态_无法移动" + i, 单位.状态_无法移动 ? 1 : 0);
                    if (单位.标签 == "西瓜迫击炮")
                    {
                        AI_西瓜迫击炮ai ai = 单位.GetComponent<AI_西瓜迫击炮ai>();
                        if (ai != null)
                        {
                            // The mortar also keeps its 子弹名字 so the loader can rebuild its bullet.
                            PlayerPrefs.SetString("无尽存档_西瓜迫击炮子弹" + i, ai.子弹名字);
                        }
                    }
                }
            }

            // Inside the loop this test holds for every i, so 单位数 ends equal to 单位Obj.Length and
            // counts blanked entries too, which the loader passes over.
            if (i < 单位Obj.Length)
            {
                单位数 += 1;
            }
        }

        PlayerPrefs.SetInt("无尽存档_单位数", 单位数);
    }

    /// <summary>
    /// Reads back the sun, then recreates each saved unit whose kind is not blank at its saved
    /// position and copies its stored state onto it.
    /// </summary>
    public void 无尽读取数据()
    {
        资源_阳光 = PlayerPrefs.GetInt("无尽存档_阳光");

        int 单位数 = PlayerPrefs.GetInt("无尽存档_单位数");

        if (单位数 > 0)
        {
            for (int i = 0; i < 单位数; i++)
            {
                if (PlayerPrefs.GetString("无尽存档_单位种类" + i, "") != "")
                {
                    // Position comes from the saved world x and y with z set to 0; 初始位置 is
                    // restored separately from its own keys.
                    float X = PlayerPrefs.GetFloat("无尽存档_单位x" + i);
                    float Y = PlayerPrefs.GetFloat("无尽存档_单位y" + i);
                    Data_单位主属性 单位 = Instantiate(
                        Resources.Load<GameObject>(PlayerPrefs.GetString("无尽存档_单位种类" + i)),
                        new Vector3(X, Y, 0), Quaternion.identity).GetComponent<Data_单位主属性>();
                    float 初始X = PlayerPrefs.GetFloat("无尽存档_单位初始x" + i);
                    float 初始Y = PlayerPrefs.GetFloat("无尽存档_单位初始y" + i);
                    单位.初始位置 = new Vector2(初始X, 初始Y);
                    单位.判断_阵营 = PlayerPrefs.GetInt("无尽存档_单位阵营" + i);
                    单位.判断_前进方向 = PlayerPrefs.GetFloat("无尽存档_单位方向" + i);
                    // The buffs add to the new prefab's base stats once: 豌豆教父BUFF gives +20
                    // damage, +300 max health and 1.15 times size, and 贪食茄贡品 gives +500 max
                    // health. The saved current health is assigned after these raises.
                    单位.状态_豌豆教父BUFF = PlayerPrefs.GetFloat("无尽存档_状态_豌豆教父BUFF" + i);
                    if (单位.状态_豌豆教父BUFF > 0)
                    {
                        单位.攻击_伤害值 += 20;
                        单位.生命值_上限值 += 300;
                        单位.属性修正_尺寸 *= 1.15f;
                    }

                    单位.状态_贪食茄贡品 = PlayerPrefs.GetFloat("无尽存档_状态_贪食茄贡品" + i);
                    if (单位.状态_贪食茄贡品 > 0)
                    {
                        单位.生命值_上限值 += 500;
                    }

                    单位.生命值_当前值 = PlayerPrefs.GetFloat("无尽存档_单位生命值" + i);
                    单位.防具_当前值 = PlayerPrefs.GetFloat("无尽存档_单位防具值" + i);
                    单位.宇宙能量_当前值 = PlayerPrefs.GetInt("无尽存档_单位宇宙能量" + i);
                    单位.状态_蛇草头 = PlayerPrefs.GetInt("无尽存档_状态_蛇草头" + i);
                    单位.特性_使用咖啡豆 = PlayerPrefs.GetInt("无尽存档_特性_使用咖啡豆" + i) == 1;

                    单位.状态_无法移动 = PlayerPrefs.GetInt("无尽存档_状态_无法移动" + i) == 1;
                    if (单位.标签 == "西瓜迫击炮")
                    {
                        AI_西瓜迫击炮ai ai = 单位.GetComponent<AI_西瓜迫击炮ai>();
                        if (ai != null)
                        {
                            // The bullet name defaults to "西瓜投手" when none was saved. The prefab
                            // "BT_子弹_" plus the name gives the bullet and icon, and the prefab
                            // "Obj_" plus the name gives the damage, which replaces any buff bonus
                            // added above.
                            Debug.Log(PlayerPrefs.GetString("无尽存档_西瓜迫击炮子弹" + i, "西瓜投手"));
                            string 子弹名字 = PlayerPrefs.GetString("无尽存档_西瓜迫击炮子弹" + i, "西瓜投手");
                            ai.子弹名字 = 子弹名字;
                            ai.物体_子弹 = Resources.Load<GameObject>("BT_子弹_" + 子弹名字);
                            ai.图标.sprite = Resources.Load<GameObject>("BT_子弹_" + 子弹名字).GetComponent<Data_子弹主属性>().图标;
                            单位.攻击_伤害值 = Resources.Load<GameObject>("Obj_" + 子弹名字).GetComponent<Data_单位主属性>().攻击_伤害值;
                        }
                    }

                    // Both loaders set 无尽创建 on every unit they restore.
                    单位.无尽创建 = true;
                }
            }
        }
    }

    /// <summary>
    /// Writes the index into the first of the eight keys that still reads -1; with all eight taken
    /// the index is dropped. Callers reset all eight first, so the first eight selected children in
    /// child order are kept.
    /// </summary>
    private void 卡槽存档_我是僵尸(int 包的序号)
    {
        if (PlayerPrefs.GetInt("我是僵尸_卡槽1", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽1", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽2", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽2", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽3", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽3", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽4", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽4", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽5", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽5", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽6", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽6", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽7", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽7", 包的序号);
        }
        else if (PlayerPrefs.GetInt("我是僵尸_卡槽8", -1) == -1)
        {
            PlayerPrefs.SetInt("我是僵尸_卡槽8", 包的序号);
        }
    }

    /// <summary>
    /// Stores the sun and the 下一波 flag, advances the wave, saves the selected cards, then reloads
    /// the scene; Start sees the flag and builds the next board.
    /// </summary>
    public void 我是僵尸下一波()
    {
        PlayerPrefs.SetInt("我是僵尸_下一波阳光", 资源_阳光);
        PlayerPrefs.SetInt("我是僵尸_下一波", 1);
        PlayerPrefs.SetInt("我是僵尸_当前波数", PlayerPrefs.GetInt("我是僵尸_当前波数", 1) + 1);
        PlayerPrefs.SetInt("我是僵尸_卡槽1", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽2", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽3", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽4", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽5", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽6", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽7", -1);
        PlayerPrefs.SetInt("我是僵尸_卡槽8", -1);
        if (UI_选择卡牌框 != null)
        {
            Transform 框 = UI_选择卡牌框;
            for (int i = 0; i < 框.childCount; i++)
            {
                if (框.GetChild(i).GetComponent<Data_卡槽>().选中)
                {
                    卡槽存档_我是僵尸(i);
                }
            }
        }

        SceneManager.LoadScene("场景_我是僵尸");
    }

    /// <summary>
    /// Does not advance the wave; 我是僵尸_存档波数 takes the current wave as is. Units with 标签 "宅宅萝卜" are
    /// left out of the save.
    /// </summary>
    public void 我是僵尸保存数据()
    {
        PlayerPrefs.SetInt("我是僵尸存档", 1);
        PlayerPrefs.SetInt("我是僵尸存档_阳光", 资源_阳光);
        PlayerPrefs.SetInt("我是僵尸_存档波数", PlayerPrefs.GetInt("我是僵尸_当前波数", 1));
        if (PlayerPrefs.GetInt("我是僵尸_当前波数", 1) > PlayerPrefs.GetInt("我是僵尸_最大波数", 0))
        {
            PlayerPrefs.SetInt("我是僵尸_最大波数", PlayerPrefs.GetInt("我是僵尸_当前波数", 1));
        }

        GameObject[] 单位Obj = GameObject.FindGameObjectsWithTag("单位");

        int 单位数 = 0;
        for (int i = 0; i < 单位Obj.Length; i++)
        {
            PlayerPrefs.SetString("我是僵尸存档_单位种类" + i, "");
            Data_单位主属性 单位 = 单位Obj[i].GetComponent<Data_单位主属性>();
            if (单位 != null)
            {
                if (!单位.特性_非实体单位)
                {
                    // Skipped units keep the blank kind set above, so the loader passes over them
                    // while 单位数 still counts them.
                    if (单位.标签 != "宅宅萝卜")
                    {
                        PlayerPrefs.SetString("我是僵尸存档_单位种类" + i, "Obj_" + 单位.标签);
                        PlayerPrefs.SetInt("我是僵尸存档_单位阵营" + i, 单位.判断_阵营);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位x" + i, 单位.transform.position.x);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位y" + i, 单位.transform.position.y);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位初始x" + i, 单位.初始位置.x);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位初始y" + i, 单位.初始位置.y);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位方向" + i, 单位.判断_前进方向);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位生命值" + i, 单位.生命值_当前值);
                        PlayerPrefs.SetFloat("我是僵尸存档_单位防具值" + i, 单位.防具_当前值);
                        PlayerPrefs.SetInt("我是僵尸存档_单位宇宙能量" + i, 单位.宇宙能量_当前值);
                        PlayerPrefs.SetFloat("我是僵尸存档_状态_豌豆教父BUFF" + i, 单位.状态_豌豆教父BUFF);
                        PlayerPrefs.SetFloat("我是僵尸存档_状态_贪食茄贡品" + i, 单位.状态_贪食茄贡品);
                        PlayerPrefs.SetInt("我是僵尸存档_状态_蛇草头" + i, 单位.状态_蛇草头);
                        PlayerPrefs.SetInt("我是僵尸存档_特性_使用咖啡豆" + i, 单位.特性_使用咖啡豆 ? 1 : 0);

                        PlayerPrefs.SetInt("我是僵尸存档_状态_无法移动" + i, 单位.状态_无法移动 ? 1 : 0);
                        if (单位.标签 == "西瓜迫击炮")
                        {
                            AI_西瓜迫击炮ai ai = 单位.GetComponent<AI_西瓜迫击炮ai>();
                            if (ai != null)
                            {
                                PlayerPrefs.SetString("我是僵尸存档_西瓜迫击炮子弹" + i, ai.子弹名字);
                            }
                        }
                    }
                }
            }

            if (i < 单位Obj.Length)
            {
                单位数 += 1;
            }
        }

        PlayerPrefs.SetInt("我是僵尸存档_单位数", 单位数);
    }

    /// <summary>
    /// Same restore steps and buff arithmetic as 无尽读取数据, using the 我是僵尸存档 keys.
    /// </summary>
    public void 我是僵尸读取数据()
    {
        资源_阳光 = PlayerPrefs.GetInt("我是僵尸存档_阳光");

        int 单位数 = PlayerPrefs.GetInt("我是僵尸存档_单位数");

        if (单位数 > 0)
        {
            for (int i = 0; i < 单位数; i++)
            {
                if (PlayerPrefs.GetString("我是僵尸存档_单位种类" + i, "") != "")
                {
                    float X = PlayerPrefs.GetFloat("我是僵尸存档_单位x" + i);
                    float Y = PlayerPrefs.GetFloat("我是僵尸存档_单位y" + i);
                    Data_单位主属性 单位 = Instantiate(
                        Resources.Load<GameObject>(PlayerPrefs.GetString("我是僵尸存档_单位种类" + i)),
                        new Vector3(X, Y, 0), Quaternion.identity).GetComponent<Data_单位主属性>();
                    float 初始X = PlayerPrefs.GetFloat("我是僵尸存档_单位初始x" + i);
                    float 初始Y = PlayerPrefs.GetFloat("我是僵尸存档_单位初始y" + i);
                    单位.初始位置 = new Vector2(初始X, 初始Y);

                    单位.判断_阵营 = PlayerPrefs.GetInt("我是僵尸存档_单位阵营" + i);
                    单位.判断_前进方向 = PlayerPrefs.GetFloat("我是僵尸存档_单位方向" + i);
                    单位.状态_豌豆教父BUFF = PlayerPrefs.GetFloat("我是僵尸存档_状态_豌豆教父BUFF" + i);
                    if (单位.状态_豌豆教父BUFF > 0)
                    {
                        单位.攻击_伤害值 += 20;
                        单位.生命值_上限值 += 300;
                        单位.属性修正_尺寸 *= 1.15f;
                    }

                    单位.状态_贪食茄贡品 = PlayerPrefs.GetFloat("我是僵尸存档_状态_贪食茄贡品" + i);
                    if (单位.状态_贪食茄贡品 > 0)
                    {
                        单位.生命值_上限值 += 500;
                    }

                    单位.生命值_当前值 = PlayerPrefs.GetFloat("我是僵尸存档_单位生命值" + i);
                    单位.防具_当前值 = PlayerPrefs.GetFloat("我是僵尸存档_单位防具值" + i);
                    单位.宇宙能量_当前值 = PlayerPrefs.GetInt("我是僵尸存档_单位宇宙能量" + i);
                    单位.状态_蛇草头 = PlayerPrefs.GetInt("我是僵尸存档_状态_蛇草头" + i);
                    单位.特性_使用咖啡豆 = PlayerPrefs.GetInt("我是僵尸存档_特性_使用咖啡豆" + i) == 1;

                    单位.状态_无法移动 = PlayerPrefs.GetInt("我是僵尸存档_状态_无法移动" + i) == 1;

                    if (单位.标签 == "西瓜迫击炮")
                    {
                        AI_西瓜迫击炮ai ai = 单位.GetComponent<AI_西瓜迫击炮ai>();
                        if (ai != null)
                        {
                            Debug.Log(PlayerPrefs.GetString("我是僵尸存档_西瓜迫击炮子弹" + i, "西瓜投手"));
                            string 子弹名字 = PlayerPrefs.GetString("我是僵尸存档_西瓜迫击炮子弹" + i, "西瓜投手");
                            ai.子弹名字 = 子弹名字;
                            ai.物体_子弹 = Resources.Load<GameObject>("BT_子弹_" + 子弹名字);
                            ai.图标.sprite = Resources.Load<GameObject>("BT_子弹_" + 子弹名字).GetComponent<Data_子弹主属性>().图标;
                            单位.攻击_伤害值 = Resources.Load<GameObject>("Obj_" + 子弹名字).GetComponent<Data_单位主属性>().攻击_伤害值;
                        }
                    }

                    单位.无尽创建 = true;
                }
            }
        }
    }

    /// <summary>
    /// Flips the card selection panel between shown and hidden.
    /// </summary>
    public void 无尽查看()
    {
        if (UI_总选卡框.gameObject.active)
        {
            UI_总选卡框.gameObject.SetActive(false);
        }
        else
        {
            UI_总选卡框.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Scales only the first-lane counts (数量1 to 数量18). Second- and third-lane counts keep their
    /// prefab values. The results truncate toward zero, so with 系数 = 1.1 a count of 5 becomes 5,
    /// not 6.
    /// </summary>
    public void 无尽关卡数量(float 系数, Data_刷怪器 刷怪器)
    {
        // Lists are changed in place, so a second call compounds: at 1.1 a count of 10 becomes 11,
        // then 12.
        for (int i = 0; i < 刷怪器.数量1.Count; i++)
        {
            刷怪器.数量1[i] = (int)(刷怪器.数量1[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量2.Count; i++)
        {
            刷怪器.数量2[i] = (int)(刷怪器.数量2[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量3.Count; i++)
        {
            刷怪器.数量3[i] = (int)(刷怪器.数量3[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量4.Count; i++)
        {
            刷怪器.数量4[i] = (int)(刷怪器.数量4[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量5.Count; i++)
        {
            刷怪器.数量5[i] = (int)(刷怪器.数量5[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量6.Count; i++)
        {
            刷怪器.数量6[i] = (int)(刷怪器.数量6[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量7.Count; i++)
        {
            刷怪器.数量7[i] = (int)(刷怪器.数量7[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量8.Count; i++)
        {
            刷怪器.数量8[i] = (int)(刷怪器.数量8[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量9.Count; i++)
        {
            刷怪器.数量9[i] = (int)(刷怪器.数量9[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量10.Count; i++)
        {
            刷怪器.数量10[i] = (int)(刷怪器.数量10[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量11.Count; i++)
        {
            刷怪器.数量11[i] = (int)(刷怪器.数量11[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量12.Count; i++)
        {
            刷怪器.数量12[i] = (int)(刷怪器.数量12[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量13.Count; i++)
        {
            刷怪器.数量13[i] = (int)(刷怪器.数量13[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量14.Count; i++)
        {
            刷怪器.数量14[i] = (int)(刷怪器.数量14[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量15.Count; i++)
        {
            刷怪器.数量15[i] = (int)(刷怪器.数量15[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量16.Count; i++)
        {
            刷怪器.数量16[i] = (int)(刷怪器.数量16[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量17.Count; i++)
        {
            刷怪器.数量17[i] = (int)(刷怪器.数量17[i] * 系数);
        }

        for (int i = 0; i < 刷怪器.数量18.Count; i++)
        {
            刷怪器.数量18[i] = (int)(刷怪器.数量18[i] * 系数);
        }
    }

    /// <summary>
    /// Label-driven: "准 备" with 已准备 false switches the label and sets 已准备; any other label switches
    /// back and clears it; "准 备" with 已准备 already true starts the match. The two toggle cases
    /// always change the label and the flag together.
    /// </summary>
    public void PVP准备(Text T)
    {
        if (T.text == "准 备")
        {
            if (已准备)

            {
                PVP开始();
            }
            else
            {
                T.text = "取 消 准 备";
                已准备 = true;
            }
        }
        else
        {
            T.text = "准 备";
            已准备 = false;
        }
    }

    /// <summary>
    /// Stops the game, shows the camp 1 win panel and sets 游戏结束, which stops the score checks in
    /// Update.
    /// </summary>
    public void PVP植物胜利()
    {
        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
        UI_阵营1胜利.gameObject.SetActive(true);
        GetMannger.游戏结束 = true;
    }

    /// <summary>
    /// Same steps for camp 2, with its own win panel.
    /// </summary>
    public void PVP僵尸胜利()
    {
        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
        UI_阵营2胜利.gameObject.SetActive(true);
        GetMannger.游戏结束 = true;
    }

    /// <summary>
    /// Switches PVP from card choice to battle: hides the choice panels and hide buttons, shows
    /// card bars and score boxes, turns every slot on both panels into a battle slot with its
    /// current price kept as 资源_初始价格, and starts at speed 1. Each slot needs a 资源_单位, which the
    /// start buttons' check in Update requires.
    /// </summary>
    public void PVP开始()
    {
        阵营1已准备 = false;
        阵营2已准备 = false;

        GetMannger.UI_总选卡框.gameObject.SetActive(false);
        GetMannger.UI_总选卡框2.gameObject.SetActive(false);
        GetMannger.按钮_隐藏阵营1.gameObject.SetActive(false);
        GetMannger.按钮_隐藏阵营2.gameObject.SetActive(false);
        GetMannger.UI_PVP卡槽选择框1.gameObject.SetActive(true);
        GetMannger.UI_PVP卡槽选择框2.gameObject.SetActive(true);
        GetMannger.分数框.gameObject.SetActive(true);
        GetMannger.阵营2分数框.gameObject.SetActive(true);
        GetMannger.UI_卡牌框.gameObject.SetActive(true);
        GetMannger.UI_卡牌框2.gameObject.SetActive(true);
        // Both panels' slots leave selection mode before speed and the special-card flags are set.
        Transform 卡槽框1 = GetMannger.UI_卡牌框;
        for (int i = 0; i < 卡槽框1.childCount; i++)
        {
            卡槽框1.GetChild(i).GetComponent<Data_卡槽>().模式_被选卡框 = false;
        }

        卡槽框1 = GetMannger.UI_卡牌框2;
        for (int i = 0; i < 卡槽框1.childCount; i++)
        {
            卡槽框1.GetChild(i).GetComponent<Data_卡槽>().模式_被选卡框 = false;
        }

        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 1;
        GetMannger.开始战斗 = true;

        Transform 总框 = GetMannger.UI_卡牌框;

        for (int i = 0; i < 总框.childCount; i++)
        {
            Data_卡槽 卡框 = 总框.GetChild(i).GetComponent<Data_卡槽>();
            Data_单位主属性 单位 = 卡框.资源_单位.GetComponent<Data_单位主属性>();
            卡框.模式_战斗框 = true;
            卡框.资源_初始价格 = 卡框.资源_价格;
            if (单位 != null)
            {
                // Flags a camp when one of its chosen cards holds a unit with this 标签; several
                // matching cards set the same flag once.
                if (单位.标签 == "Z科技保险公司")
                {
                    阵营1Z科技保险公司 = true;
                }

                if (单位.标签 == "准备充分")
                {
                    阵营1准备充分 = true;
                }

                if (单位.标签 == "大锅")
                {
                    阵营1大锅 = true;
                }
            }
        }

        总框 = GetMannger.UI_卡牌框2;

        for (int i = 0; i < 总框.childCount; i++)
        {
            Data_卡槽 卡框 = 总框.GetChild(i).GetComponent<Data_卡槽>();
            Data_单位主属性 单位 = 卡框.资源_单位.GetComponent<Data_单位主属性>();
            卡框.模式_战斗框 = true;
            卡框.资源_初始价格 = 卡框.资源_价格;
            if (单位 != null)
            {
                if (单位.标签 == "Z科技保险公司")
                {
                    阵营2Z科技保险公司 = true;
                }

                if (单位.标签 == "准备充分")
                {
                    阵营2准备充分 = true;
                }

                if (单位.标签 == "大锅")
                {
                    阵营2大锅 = true;
                }
            }
        }
    }

    /// <summary>
    /// Flips the card bar and the selection panel independently, so if one is shown and the other
    /// hidden they swap places.
    /// </summary>
    public void 隐藏阵营1()
    {
        if (UI_卡牌框.gameObject.activeSelf)
        {
            UI_卡牌框.gameObject.SetActive(false);
        }
        else
        {
            UI_卡牌框.gameObject.SetActive(true);
        }

        if (UI_总选卡框.gameObject.activeSelf)
        {
            UI_总选卡框.gameObject.SetActive(false);
        }
        else
        {
            UI_总选卡框.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same flips for the second camp's card bar and selection panel.
    /// </summary>
    public void 隐藏阵营2()
    {
        if (UI_卡牌框2.gameObject.activeSelf)
        {
            UI_卡牌框2.gameObject.SetActive(false);
        }
        else
        {
            UI_卡牌框2.gameObject.SetActive(true);
        }

        if (UI_总选卡框2.gameObject.activeSelf)
        {
            UI_总选卡框2.gameObject.SetActive(false);
        }
        else
        {
            UI_总选卡框2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reads the label only: "准 备" sets the flag and any other text clears it; the label itself is
    /// not changed here.
    /// </summary>
    public void 阵营1开始准备(Text T)
    {
        if (T.text == "准 备")
        {
            阵营1已准备 = true;
        }
        else
        {
            阵营1已准备 = false;
        }
    }

    public void 阵营2开始准备(Text T)
    {
        if (T.text == "准 备")
        {
            阵营2已准备 = true;
        }
        else
        {
            阵营2已准备 = false;
        }
    }

    /// <summary>
    /// Builds the plant board for wave 波数 on grid cells left of the boundary. Each band of waves
    /// sets how many plants of each category are placed, and from wave 11 on, how many pumpkin
    /// shields are added.
    /// </summary>
    public void 我是僵尸刷新(int 波数)
    {
        GameObject[] 格子 = GameObject.FindGameObjectsWithTag("地图格子");
        List<Transform> 目标 = new List<Transform>();
        List<GameObject> 植物 = new List<GameObject>();
        int 勇士数量 = 0;
        // Candidate cells are those tagged "地图格子" lying left of the boundary's x; with no boundary
        // assigned the list stays empty.
        for (int i = 0; i < 格子.Length; i++)
        {
            if (我是僵尸分界线 != null)
            {
                if (格子[i].transform.position.x < 我是僵尸分界线.position.x)
                {
                    目标.Add(格子[i].transform);
                }
            }
        }

        // Bands fix plant counts: waves 1–5 place 20 plants, 6–15 place 25, 16–30 place 30, 31–50
        // place 35, and 51 upward place 40. Waves below 1 match no band and place nothing.
        if (波数 >= 1 && 波数 <= 2)
        {
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("向日葵")));
            }
            for (int i = 0; i < 6; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级攻击植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级近战植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级双向植物")));
            }
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级无攻击植物")));
            }
        }
        
        if (波数 >= 3 && 波数 <= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("向日葵")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级近战植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级近战植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级双向植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级无攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
        }

        if (波数 >= 6 && 波数 <= 10)
        {
            for (int i = 0; i < 7; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("向日葵")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级近战植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级近战植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级双向植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级无攻击植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
        }
        
        if (波数 >= 11 && 波数 <= 15)
        {
            勇士数量 = 1;
            for (int i = 0; i < 7; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("向日葵")));
            }
            for (int i = 0; i < 6; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级近战植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("1级双向植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
        }
        
        if (波数 >= 16 && 波数 <= 20)
        {
            勇士数量 = 2;
            for (int i = 0; i < 9; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("向日葵")));
            }
            for (int i = 0; i < 6; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级近战植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级近战植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级无攻击植物")));
            }
        }

        if (波数 >= 21 && 波数 <= 30)
        {
            勇士数量 = 3;
            for (int i = 0; i < 9; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("向日葵")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级近战植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级近战植物")));
            }
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级无攻击植物")));
            }
        }

        if (波数 >= 31 && 波数 <= 40)
        {
            勇士数量 = 4;
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("双子向日葵")));
            }
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级近战植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级近战植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级攻击植物")));
            }
            for (int i = 0; i < 7; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级无攻击植物")));
            }
        }

        if (波数 >= 41 && 波数 <= 50)
        {
            勇士数量 = 5;
            for (int i = 0; i < 5; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("双子向日葵")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级攻击植物")));
            }
            for (int i = 0; i < 6; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级近战植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级近战植物")));
            }
            for (int i = 0; i < 8; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级无攻击植物")));
            }
        }
        
        if (波数 >= 51 && 波数 <= 100)
        {
            勇士数量 = 7;
            for (int i = 0; i < 7; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("双子向日葵")));
            }
            for (int i = 0; i < 8; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级近战植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级近战植物")));
            }
            for (int i = 0; i < 9; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
            for (int i = 0; i < 4; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级无攻击植物")));
            }
            for (int i = 0; i < 1; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("霸王蕉")));
            }
        }
        
        if (波数 >= 101)
        {
            勇士数量 = 9;
            for (int i = 0; i < 7; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("双子向日葵")));
            }

            for (int i = 0; i < 7; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级近战植物")));
            }
            for (int i = 0; i < 6; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级攻击植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("4级近战植物")));
            }
            for (int i = 0; i < 8; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级双向植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("2级无攻击植物")));
            }
            for (int i = 0; i < 3; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("3级无攻击植物")));
            }
            for (int i = 0; i < 2; i++)
            {
                植物.Add((GameObject)Resources.Load(我是僵尸获取植物("霸王蕉")));
            }
        }

        for (int i = 0; i < 植物.Count; i++)
        {
            // Each plant takes a random remaining cell and removes it, so plants never share a
            // cell; there must be at least as many candidate cells as plants, e.g. 20 cells left
            // of x -2.4 at wave 1.
            Transform 格 = 目标[Random.Range(0, 目标.Count)];
            // Units sit 0.5 below the cell's center, and 初始位置 records that spawn point.
            Data_单位主属性 单属 = Instantiate(植物[i],格.transform.position+new Vector3(0f,-0.5f,0f), Quaternion.identity).GetComponent<Data_单位主属性>();
            if (单属 != null)
            {
                单属.初始位置 = 单属.transform.position;
            }
            目标.Remove(格);
        }

        // From wave 11, 勇士数量 "Obj_南瓜罩" units are added, from 1 at waves 11–15 up to 9 from wave
        // 101. The candidate list is refilled with every cell left of the boundary, including
        // cells holding a plant, so one can land on a planted cell.
        if (勇士数量 > 0)
        {
            格子 = GameObject.FindGameObjectsWithTag("地图格子");
            for (int i = 0; i < 格子.Length; i++)
            {
                if (我是僵尸分界线 != null)
                {
                    if (格子[i].transform.position.x < 我是僵尸分界线.position.x)
                    {
                        目标.Add(格子[i].transform);
                    }
                }
            }
            for (int i = 0; i < 勇士数量; i++)
            {
                Transform 格 = 目标[Random.Range(0, 目标.Count)];
                Data_单位主属性 单属 = Instantiate((GameObject)Resources.Load("Obj_南瓜罩"),格.transform.position+new Vector3(0f,-0.5f,0f), Quaternion.identity).GetComponent<Data_单位主属性>();
                if (单属 != null)
                {
                    单属.初始位置 = 单属.transform.position;
                }
                目标.Remove(格);
            }
        }
    }

    /// <summary>
    /// Maps a category to a random prefab path. Int Random.Range excludes its maximum, so "2级近战植物"
    /// picks one of 10 names with chance 1/10 each; categories using Range(0, 1) always get their
    /// single name.
    /// </summary>
    public string 我是僵尸获取植物(string 植物类别)
    {
        string 植物名字 = "";
        switch (植物类别)
        {
            case "1级双向植物":
                switch (Random.Range(0, 2))
                {
                    case 0:
                        植物名字 = "Obj_裂荚豌豆";
                        break;
                    case 1:
                        植物名字 = "Obj_鼓风草";
                        break;
                }
                break;
            case "2级双向植物":
                switch (Random.Range(0, 3))
                {
                    case 0:
                        植物名字 = "Obj_野虎草";
                        break;
                    case 1:
                        植物名字 = "Obj_忧郁菇";
                        break;
                    case 2:
                        植物名字 = "Obj_荆棘剑龙";
                        break;
                }
                break;
            case "1级近战植物":
                switch (Random.Range(0, 3))
                {
                    case 0:
                        植物名字 = "Obj_荆棘地刺";
                        break;
                    case 1:
                        植物名字 = "Obj_玉米狗";
                        break;
                    case 2:
                        植物名字 = "Obj_迅猛萝幼苗";
                        break;
                }
                break;
            case "1级攻击植物":
                switch (Random.Range(0, 5))
                {
                    case 0:
                        植物名字 = "Obj_豌豆射手";
                        break;
                    case 1:
                        植物名字 = "Obj_胆小菇";
                        break;
                    case 2:
                        植物名字 = "Obj_大喷菇";
                        break;
                    case 3:
                        植物名字 = "Obj_嘈杂石榴";
                        break;
                    case 4:
                        植物名字 = "Obj_小喷菇";
                        break;
                }
                break;
            case "2级近战植物":
                switch (Random.Range(0, 10))
                {
                    case 0:
                        植物名字 = "Obj_蒲公英";
                        break;
                    case 1:
                        植物名字 = "Obj_大嘴花";
                        break;
                    case 2:
                        植物名字 = "Obj_无赖花";
                        break;
                    case 3:
                        植物名字 = "Obj_窝瓜";
                        break;
                    case 4:
                        植物名字 = "Obj_骑士向日葵";
                        break;
                    case 5:
                        植物名字 = "Obj_山竹花";
                        break;
                    case 6:
                        植物名字 = "Obj_毒樟木";
                        break;
                    case 7:
                        植物名字 = "Obj_胡萝卜角龙";
                        break;
                    case 8:
                        植物名字 = "Obj_侍卫菇";
                        break;
                    case 9:
                        植物名字 = "Obj_迅猛萝猎手";
                        break;
                }
                break;
            case "2级攻击植物":
                switch (Random.Range(0, 9))
                {
                    case 0:
                        植物名字 = "Obj_双重豌豆";
                        break;
                    case 1:
                        植物名字 = "Obj_荆棘射手";
                        break;
                    case 2:
                        植物名字 = "Obj_竹笋炮";
                        break;
                    case 3:
                        植物名字 = "Obj_魔法玫瑰";
                        break;
                    case 4:
                        植物名字 = "Obj_黏液菇";
                        break;
                    case 5:
                        植物名字 = "Obj_魔法柠檬";
                        break;
                    case 6:
                        植物名字 = "Obj_宇宙苹果";
                        break;
                    case 7:
                        植物名字 = "Obj_宇宙西瓜";
                        break;
                    case 8:
                        植物名字 = "Obj_寒冰豌豆";
                        break;
                }
                break;
            case "3级近战植物":
                switch (Random.Range(0, 5))
                {
                    case 0:
                        植物名字 = "Obj_雷蘑菇";
                        break;
                    case 1:
                        植物名字 = "Obj_骑士豌豆";
                        break;
                    case 2:
                        植物名字 = "Obj_荆棘魔地刺";
                        break;
                    case 3:
                        植物名字 = "Obj_荆棘刺王蓟";
                        break;
                    case 4:
                        植物名字 = "Obj_大锤菇";
                        break;
                }
                break;
            case "3级攻击植物":
                switch (Random.Range(0, 7))
                {
                    case 0:
                        植物名字 = "Obj_西瓜投手";
                        break;
                    case 1:
                        植物名字 = "Obj_榴莲投手";
                        break;
                    case 2:
                        植物名字 = "Obj_魔法莲蓬";
                        break;
                    case 3:
                        植物名字 = "Obj_幽灵辣椒";
                        break;
                    case 4:
                        植物名字 = "Obj_机枪豌豆";
                        break;
                    case 5:
                        植物名字 = "Obj_狙击豌豆";
                        break;
                    case 6:
                        植物名字 = "Obj_毒蝎草";
                        break;
                }
                break;
            case "4级近战植物":
                switch (Random.Range(0, 2))
                {
                    case 0:
                        植物名字 = "Obj_美须藤";
                        break;
                    case 1:
                        植物名字 = "Obj_荆棘钢地刺";
                        break;
                }
                break;
            case "4级攻击植物":
                switch (Random.Range(0, 5))
                {
                    case 0:
                        植物名字 = "Obj_冰西瓜投手";
                        break;
                    case 1:
                        植物名字 = "Obj_恶魔西瓜投手";
                        break;
                    case 2:
                        植物名字 = "Obj_西瓜迫击炮";
                        break;
                    case 3:
                        植物名字 = "Obj_魔法闪耀根";
                        break;
                    case 4:
                        植物名字 = "Obj_火龙果炮";
                        break;
                }
                break;
            case "1级无攻击植物":
                switch (Random.Range(0, 3))
                {
                    case 0:
                        植物名字 = "Obj_坚果墙";
                        break;
                    case 1:
                        植物名字 = "Obj_大盾蕨";
                        break;
                    case 2:
                        植物名字 = "Obj_沉默苹果";
                        break;
                }
                break;
            case "2级无攻击植物":
                switch (Random.Range(0, 7))
                {
                    case 0:
                        植物名字 = "Obj_魅惑菇";
                        break;
                    case 1:
                        植物名字 = "Obj_蝴蝶兰";
                        break;
                    case 2:
                        植物名字 = "Obj_美人樱";
                        break;
                    case 3:
                        植物名字 = "Obj_恶魔坚果墙";
                        break;
                    case 4:
                        植物名字 = "Obj_公主向日葵";
                        break;
                    case 5:
                        植物名字 = "Obj_大蒜";
                        break;
                    case 6:
                        植物名字 = "Obj_宇宙坚果";
                        break;
                }
                break;
            case "3级无攻击植物":
                switch (Random.Range(0, 1))
                {
                    case 0:
                        植物名字 = "Obj_高坚果";
                        break;
                }
                break;
            case "霸王蕉":
                switch (Random.Range(0, 1))
                {
                    case 0:
                        植物名字 = "Obj_霸王蕉";
                        break;
                }
                break;
            case "向日葵":
                switch (Random.Range(0, 1))
                {
                    case 0:
                        植物名字 = "Obj_向日葵";
                        break;
                }
                break;
            case "双子向日葵":
                switch (Random.Range(0, 1))
                {
                    case 0:
                        植物名字 = "Obj_双子向日葵";
                        break;
                }
                break;
        }

        return 植物名字;
    }

    /// <summary>
    /// Ends card choice for 我是僵尸: hides the selection panel and view button, turns each first-panel
    /// slot into a battle slot with its price kept, and starts at speed 1.
    /// </summary>
    public void 我是僵尸开始()
    {
        UI_总选卡框.gameObject.SetActive(false);
        if (无尽_查看按钮 != null)
        {
            无尽_查看按钮.gameObject.SetActive(false);
        }

        Transform 检索 = UI_卡牌框;
        for (int i = 0; i < 检索.childCount; i++)
        {
            Data_卡槽 框 = 检索.GetChild(i).GetComponent<Data_卡槽>();
            框.资源_初始价格 = 框.资源_价格;
            框.模式_被选卡框 = false;
            框.模式_战斗框 = true;
        }

        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 1;
        开始战斗 = true;
    }

    /// <summary>
    /// True while any non-null unit in Obj总单位集 has 标签 "宅宅萝卜"; an empty or all-null list gives
    /// false, which Update treats as the 我是僵尸 win.
    /// </summary>
    private bool 敌人存活判定_无尽()
    {
        List<Data_单位主属性> Obj存活体ID = Mannger_游戏管理器.GetMannger.Obj总单位集;
        for (int i = 0; i < Obj存活体ID.Count; i++)
        {
            if (Obj存活体ID[i] != null)
            {
                if (Obj存活体ID[i].标签 == "宅宅萝卜")
                {
                    return true;
                }
            }
        }

        return false;
    }
}
