/*
 * Runs one unit each frame through a health check, a string state machine, animation playback and
 * draw-order updates, all kept in the shared Data_主属性 component. An attack cycle fills 攻击_间隔 up to
 * 攻击_间隔上限, switches the state to "attack", and lets the DragonBones frame events finish the work.
 * The "ATTACK" event spawns two 物体_子弹 objects with 阳光值 25, resets the interval and applies
 * "双子向日葵BUFF" to matching units, and "ATTACK_END" returns the state to stand. In 模式_我是僵尸 mode each
 * eighth of lost health spawns a pair of the same objects, and OnDestroy spawns the pairs for any
 * stages not yet reached.
 */
using UnityEngine;
using System.Collections.Generic;
using DragonBones;

public class AI_双子向日葵ai : MonoBehaviour
{
    /// <summary>
    /// Each ATTACK event picks a clip here twice with Random.Range(0, Count), whose upper bound is
    /// exclusive; the list needs at least one clip, because with an empty list index 0 is out of
    /// range and throws.
    /// </summary>
    public List<AudioClip> 音效_攻击 = new List<AudioClip>();
    /// <summary>
    /// Shared state for this unit: the state string, health values, attack interval, speed and size
    /// modifiers, and the DragonBones armature Data_Arm that plays the animations and raises the
    /// frame events.
    /// </summary>
    public Data_单位主属性 Data_主属性;
    /// <summary>
    /// The prefab must carry a Data_阳光 component, since every spawn calls
    /// GetComponent&lt;Data_阳光&gt;() and writes its fields with no null check.
    /// </summary>
    public GameObject 物体_子弹;

    /// <summary>
    /// Name of the state whose animation was last faded in; 行动_动画更新 compares it with 状态机_状态 so
    /// FadeIn runs only when the state changes, not every frame.
    /// </summary>
    public string 状态机_当前动画;
    void Start()
    {
        Data_主属性.状态机_状态 = "stand";  
        // Registers for FRAME_EVENT so the ATTACK, ATTACK_END and DEATH events in the animations
        // reach 响应_事件响应; without it the unit would enter "attack" and never spawn anything or
        // return to stand.
        Data_主属性.Data_Arm.AddEventListener(EventObject.FRAME_EVENT, 响应_事件响应);
        // Runs one full tick right away so scale, the "stand" animation and the sorting order are
        // set at once; Unity still calls Update itself later, so the interval also gains time in
        // that first frame.
        Update();
    }
    void Update()
    {
        // Health runs first and may call Destroy, which Unity defers to the end of the frame, so
        // the remaining steps still run once on a dying unit.
        行动_生命值检测();
        行动_状态机();
        行动_动画更新();
        行动_层更新();
    }
    void OnDestroy()
    {
        // Extra objects are spawned only during battle, with game speed above zero, in 模式_我是僵尸
        // mode, and while fewer than 8 health stages have been passed.
        if (Mannger_UI管理器.GetMannger.开始战斗 == true && Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0 && Mannger_UI管理器.GetMannger.模式_我是僵尸 == true && Data_主属性.生命值_临界状态 < 8)
        {
            // One pair per unpassed stage: a unit destroyed at stage 3 runs 5 iterations and
            // spawns 10 objects, so with the 3 pairs already spawned its total is 8 pairs.
            for (int i = 0; i < 8 - Data_主属性.生命值_临界状态; i++)
            {
                // Objects start 1.2 units above the unit, get its y as Y落点, and are scaled to 1.2
                // times 属性修正_尺寸; every spawn in the class uses these same settings.
                GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                _子弹属性.阳光值 = 25;
                _子弹属性.阵营 = Data_主属性.判断_阵营;
                _子弹属性.Y落点 = this.transform.position.y;
                _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                _子弹属性1.阳光值 = 25;
                _子弹属性1.阵营 = Data_主属性.判断_阵营;
                _子弹属性1.Y落点 = this.transform.position.y;
                _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
        }
    }
    
    /// <summary>
    /// 方法！基础属性：生命值检测
    /// </summary>
    void 行动_生命值检测()
    {
        // The stage checks are separate ifs in rising order, so one large hit can pass several
        // stages in a single call; with 上限值 100 and 当前值 30, stages 0 through 4 advance (thresholds
        // 87.5, 75, 62.5, 50, 37.5), stage 5 needs 25 or less, so 5 pairs (10 objects) spawn.
        if (Mannger_UI管理器.GetMannger.模式_我是僵尸 == true)
        {
            // 生命值_临界状态 only ever increases here, so each threshold pays out once even if health is
            // later restored above it.
            if (Data_主属性.生命值_临界状态 == 0)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (7f / 8f))
                {
                    Data_主属性.生命值_临界状态 = 1;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 1)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * 0.75f)
                {
                    Data_主属性.生命值_临界状态 = 2;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 2)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * 0.625f)
                {
                    Data_主属性.生命值_临界状态 = 3;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 3)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * 0.5f)
                {
                    Data_主属性.生命值_临界状态 = 4;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 4)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * 0.375f)
                {
                    Data_主属性.生命值_临界状态 = 5;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 5)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * 0.25f)
                {
                    Data_主属性.生命值_临界状态 = 6;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 6)
            {
                if (Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * 0.125f)
                {
                    Data_主属性.生命值_临界状态 = 7;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
            if (Data_主属性.生命值_临界状态 == 7)
            {
                // The last stage needs health at or below zero instead of a fraction, so it is
                // reached in the same call that destroys the unit; OnDestroy then sees stage 8 and
                // spawns nothing more.
                if (Data_主属性.生命值_当前值 <= 0)
                {
                    Data_主属性.生命值_临界状态 = 8;
                    GameObject _子物体 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性 = _子物体.GetComponent<Data_阳光>();
                    _子弹属性.阳光值 = 25;
                    _子弹属性.阵营 = Data_主属性.判断_阵营;
                    _子弹属性.Y落点 = this.transform.position.y;
                    _子弹属性.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                    GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                    Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                    _子弹属性1.阳光值 = 25;
                    _子弹属性1.阵营 = Data_主属性.判断_阵营;
                    _子弹属性1.Y落点 = this.transform.position.y;
                    _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                    _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                }
            }
        }

        // Destruction at zero health happens in every mode, not only in 模式_我是僵尸.
        if (Data_主属性.生命值_当前值 <= 0)
        {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// 方法！基础属性：层更新
    /// </summary>
    void 行动_层更新()
    {
        // Draw order falls as y rises, so units lower on screen draw in front: y = 1.5 gives -150
        // and y = -2 gives 200; the int cast truncates toward zero.
        Data_主属性.Data_Arm.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = (int)(this.transform.position.y * -100);
    }
    /// <summary>
    /// 方法！基础属性：动画更新
    /// </summary>
    void 行动_动画更新()
    {
        // The sign of 判断_当前方向 in the x scale flips the sprite horizontally, while all three axes
        // are scaled by 属性修正_尺寸.
        Data_主属性.transform.localScale = new Vector3(Data_主属性.判断_当前方向 * Data_主属性.属性修正_尺寸, Data_主属性.属性修正_尺寸, Data_主属性.属性修正_尺寸);
        // Moves the armature vertically to 判断_高度 inside its parent every frame.
        Data_主属性.Data_Arm.transform.localPosition = new Vector2(0, Data_主属性.判断_高度);

        if (Data_主属性.状态机_状态 != 状态机_当前动画)
        {
            状态机_当前动画 = Data_主属性.状态机_状态;
            int 应用层 = 0;

            // The animation name is the state plus the int 应用层, so "stand" plays "stand0" and
            // "attack" plays "attack0"; the armature must contain animations with those names.
            Data_主属性.Data_Arm.animation.FadeIn(状态机_当前动画 + 应用层, -1f, -1, 0, null, AnimationFadeOutMode.SameLayerAndGroup);
        }
        if (Data_主属性.状态机_状态 == "stand")
        {
            // timeScale is set again every frame with a new random factor between 0.8 and 1.2, so
            // idle speed jitters frame by frame; stand uses 移动速度, attack uses 攻击速度, and any other
            // state keeps the last value.
            Data_主属性.Data_Arm.animation.timeScale = Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_移动速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 * Random.Range(0.8f, 1.2f);

        }
        if (Data_主属性.状态机_状态 == "attack")
        {
            Data_主属性.Data_Arm.animation.timeScale = Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_攻击速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 * Random.Range(0.8f, 1.2f);
        }
    }
    /// <summary>
    /// 方法！基础属性：状态机
    /// </summary>
    void 行动_状态机()
    {
        // The state is read before any change this frame, so the stand check below uses the old
        // state while the switch further down reads the field again and sees the new one.
        string _状态 = Data_主属性.状态机_状态;

        // Facing is copied from 判断_前进方向 every frame, so any other change to 判断_当前方向 lasts only
        // until the next tick.
        Data_主属性.判断_当前方向 = Data_主属性.判断_前进方向;

        // A new attack can only start from "stand"; while "attack" is playing, the unit waits for
        // the ATTACK_END event.
        if (Data_主属性.特征_无法攻击 == false)
        {
            if (_状态 == "stand")
            {
                状态改变_攻击();
            }
        }
        // The interval grows only while the rule allowing production holds; with deltaTime 0.02,
        // both modifiers at 1 and game speed 2 it gains 0.04 per frame, and it can overshoot the
        // limit by at most one step.
        if (Mannger_游戏管理器.GetMannger.游戏规则_植物不生产阳光 == false)
        {
            if (Data_主属性.攻击_间隔 < Data_主属性.攻击_间隔上限)
            {
                Data_主属性.攻击_间隔 += Time.deltaTime * Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_攻击速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
            }
        }

        // Only the "attack" case acts, dropping back to stand when 特征_无法攻击 becomes true partway
        // through an attack; the stand and death cases do nothing.
        switch (Data_主属性.状态机_状态)
        {
            case "stand":
                break;
            case "attack":
                if (Data_主属性.特征_无法攻击 == true)
                {
                    Data_主属性.状态机_状态 = "stand";
                }
                break;
            case "death":
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 方法：种植物状态改变为攻击
    /// </summary>
    void 状态改变_攻击()
    {
        // The interval is not reset here; it stays full until the ATTACK event sets it to 0, so
        // the unit cannot start a second attack before that event fires.
        if (Data_主属性.攻击_间隔 >= Data_主属性.攻击_间隔上限)
        {
            // In 沙盒模式 the interval still fills, but the state never switches to attack.
            if (Mannger_UI管理器.GetMannger.沙盒模式 == false)
            {
                Data_主属性.状态机_状态 = "attack";
            }
        }
    }
    /// <summary>
    /// 响应：判断目标_判断_范围
    /// </summary>
    /// <param name="data"></param>
    bool 判断_目标判断_范围(Data_单位主属性 data)
    {
        // Accepts only units that are alive, are not this unit, share its faction, have 种族_向日葵
        // set, and are not marked 特性_无法被单位检测; any one failing check rejects the unit.
        if (data.生命值_当前值 <= 0)
        {
            return false;
        }
        if (data == Data_主属性)
        {
            return false;
        }
        if (Data_主属性.判断_阵营 != data.判断_阵营)
        {
            return false;
        }
        if (data.种族_向日葵 == false)
        {
            return false;
        }
        if (data.特性_无法被单位检测 == true)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 响应：获取动画事件响应
    /// </summary>
    void 响应_事件响应(string type, EventObject obj)
    {
        // Dispatch is by the event name set in the animation data, so renaming an event there
        // silently disables its case.
        string _事件状态 = obj.name;

        switch (_事件状态)
        {
            case "ATTACK":
                // Resetting the interval here, rather than at the state change, starts the next
                // wait from the moment the objects appear.
                Data_主属性.攻击_间隔 = 0;
                输出.输出_音效(音效_攻击[Random.Range(0, 音效_攻击.Count)]);
                // The two objects are placed 0.5 units to either side along x, mirrored by
                // 判断_当前方向, and a random attack sound plays for each one.
                GameObject _子弹 = Instantiate(物体_子弹, this.transform.position + new Vector3(Data_主属性.判断_当前方向 * -0.5f, 1.2f, 0), Quaternion.identity);
                Data_阳光 _属性1 = _子弹.GetComponent<Data_阳光>();
                _属性1.阳光值 = 25;
                _属性1.阵营 = Data_主属性.判断_阵营;
                _属性1.Y落点 = this.transform.position.y;
                _属性1.尺寸 = Data_主属性.属性修正_尺寸;
                _子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                输出.输出_音效(音效_攻击[Random.Range(0, 音效_攻击.Count)]);
                GameObject _子物体1 = Instantiate(物体_子弹, this.transform.position + new Vector3(Data_主属性.判断_当前方向 * 0.5f, 1.2f, 0), Quaternion.identity);
                Data_阳光 _子弹属性1 = _子物体1.GetComponent<Data_阳光>();
                _子弹属性1.阳光值 = 25;
                _子弹属性1.阵营 = Data_主属性.判断_阵营;
                _子弹属性1.Y落点 = this.transform.position.y;
                _子弹属性1.尺寸 = Data_主属性.属性修正_尺寸;
                _子物体1.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);

                {
                    // Unit sets 1 to 6 are each fetched twice (once for the null check, once to
                    // add) and concatenated without removing duplicates, so a unit listed in two
                    // sets receives the status twice.
                    List<Data_单位主属性> _检测队列 = new List<Data_单位主属性>();
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(1) != null)
                    {
                        _检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(1));
                    }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(2) != null)
                    {
                        _检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(2));
                    }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(3) != null)
                    {
                        _检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(3));
                    }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(4) != null)
                    {
                        _检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(4));
                    }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(5) != null)
                    {
                        _检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(5));
                    }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(6) != null)
                    {
                        _检测队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(6));
                    }
                    for (int i = 0; i < _检测队列.Count; i++)
                    {
                        // Null entries are skipped before the filter, because 判断_目标判断_范围 reads
                        // fields of its argument directly.
                        if (_检测队列[i] != null)
                        {
                            if (判断_目标判断_范围(_检测队列[i]) == true)
                            {
                                // Applies status "双子向日葵BUFF" with value 12 to every unit that
                                // passes the filter, on every ATTACK event.
                                输出.输出_状态(_检测队列[i].gameObject,"双子向日葵BUFF", 12);
                            }
                        }
                    }
                }
                break;
            case "ATTACK_END":
                // Returning to stand lets 状态改变_攻击 check again on the next frame; since the
                // interval was reset at ATTACK, a new attack waits for it to fill again.
                Data_主属性.状态机_状态 = "stand";
                break;
            case "DEATH":
                // A DEATH event destroys the unit directly, which also triggers the OnDestroy
                // payout if its conditions hold.
                Destroy(this.gameObject);
                break;
            default:
                break;
        }
    }
}
