/*
 * Drives a sun-producing plant. Each frame, Update checks health, runs the stand/attack state
 * machine, syncs the DragonBones animation and sets draw order from y. Production is driven by the
 * animation. Once 攻击_间隔 reaches its cap, the state machine enters "attack". The animation's ATTACK
 * frame event then spawns a 25-value sun and resets the interval, and ATTACK_END returns the plant
 * to "stand". In 我是僵尸 mode the plant also drops one sun for each eighth of maximum health lost,
 * counted in 生命值_临界状态 from 0 to 8, and OnDestroy pays out any drops still owed.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;  // 引用命名空间

public class AI_向日葵ai : MonoBehaviour
{
    public Data_单位主属性 Data_主属性;  //单位主属性数据
    /// <summary>
    /// Prefab spawned for every sun drop and production; it must carry a Data_阳光 component, since
    /// every spawn site reads it with GetComponent.
    /// </summary>
    public GameObject 物体_子弹;  //生成的子弹待命
    /// <summary>
    /// Name of the state whose animation was last faded in; comparing it with the current state
    /// each frame means FadeIn runs only when the state changes.
    /// </summary>
    public string 状态机_当前动画; //固定，不用管

    void Start()
    {
        //这两句是必须设置，一个是初始状态是待命，一个是添加事件响应，动画里有命中等事件的话用的上
        Data_主属性.状态机_状态 = "stand";
        // Frame events from the armature go to 响应_事件响应, which is where suns are produced and where
        // an attack returns to stand.
        Data_主属性.Data_Arm.AddEventListener(EventObject.FRAME_EVENT, 响应_事件响应);
        // Runs one full update immediately, so scale, animation and sort order are applied in
        // Start instead of waiting for the first Update.
        Update();
    }
    void Update()
    {
        行动_生命值检测();
        行动_状态机();
        行动_动画更新();
        行动_层更新();
    }
    void OnDestroy()
    {
        // Pays out the health-based sun drops not yet given, but only during an active battle at
        // nonzero game speed in 我是僵尸 mode. Example: destroyed with 生命值_临界状态 at 3, the loop spawns
        // 8 − 3 = 5 suns; at 8 nothing is owed.
        if (Mannger_UI管理器.GetMannger.开始战斗 && Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0
            && Mannger_UI管理器.GetMannger.模式_我是僵尸 && Data_主属性.生命值_临界状态 < 8)
        {
            for (int i = 0; i < 8 - Data_主属性.生命值_临界状态; i++)
            {
                // Each sun appears 1.2 units above the plant, lands at the plant's own y through
                // Y落点, and is scaled to 1.2 times the plant's size.
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
        }
    }

    /// <summary>
    /// Steps 生命值_临界状态 up one eighth of maximum health at a time, spawning one sun per step, then
    /// destroys the unit at zero health.
    /// </summary>
    void 行动_生命值检测()
    {
        //死了则摧毁物体，没死则生成
        if (Mannger_UI管理器.GetMannger.模式_我是僵尸 == true)
        {
            // The eight checks run one after another in a single call, so one large hit can pass
            // several thresholds at once. Falling from full health to 40% moves the state
            // 0→1→2→3→4 (87.5%, 75%, 62.5%, 50%) and spawns four suns, stopping there because 40%
            // is above 37.5%.
            if (Data_主属性.生命值_临界状态 == 0 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.875f))
            {
                Data_主属性.生命值_临界状态 = 1;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            if (Data_主属性.生命值_临界状态 == 1 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.75f))
            {
                Data_主属性.生命值_临界状态 = 2;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            if (Data_主属性.生命值_临界状态 == 2 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.625f))
            {
                Data_主属性.生命值_临界状态 = 3;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            if (Data_主属性.生命值_临界状态 == 3 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.5f))
            {
                Data_主属性.生命值_临界状态 = 4;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            if (Data_主属性.生命值_临界状态 == 4 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.375f))
            {
                Data_主属性.生命值_临界状态 = 5;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            if (Data_主属性.生命值_临界状态 == 5 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.25f))
            {
                Data_主属性.生命值_临界状态 = 6;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            if (Data_主属性.生命值_临界状态 == 6 && Data_主属性.生命值_当前值 <= Data_主属性.生命值_上限值 * (0.125f))
            {
                Data_主属性.生命值_临界状态 = 7;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
            // The last step needs health at zero or below, so the eighth drop and the Destroy call
            // below happen in the same frame.
            if (Data_主属性.生命值_临界状态 == 7 && Data_主属性.生命值_当前值 <= 0f)
            {
                Data_主属性.生命值_临界状态 = 8;
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
            }
        }
        // This applies in every mode; Unity destroys the object at the end of the frame, and
        // OnDestroy then settles any drops still owed.
        if (Data_主属性.生命值_当前值 <= 0)
        {
            Destroy(gameObject);
        }
    }
    void 行动_层更新()
    {
        //这一句是越来越前（根据y值判断
        Data_主属性.Data_Arm.GetComponent<SortingGroup>().sortingOrder = (int)(transform.position.y * -100f);
    }
    void 行动_动画更新()
    {
        //这里根据状态机切换动画状态，调整动画速度，transform更新
        Data_主属性.transform.localScale = new Vector3(Data_主属性.判断_当前方向 * Data_主属性.属性修正_尺寸, Data_主属性.属性修正_尺寸, Data_主属性.属性修正_尺寸);
        Data_主属性.Data_Arm.transform.localPosition = new Vector2(0f, Data_主属性.判断_高度);
        if (Data_主属性.状态机_状态 != 状态机_当前动画)
        {
            状态机_当前动画 = Data_主属性.状态机_状态;
            var 应用层 = 0;
            // The animation name is the state plus layer suffix "0", for example "stand0" or
            // "attack0", so the armature data must define those names.
            Data_主属性.Data_Arm.animation.FadeIn(状态机_当前动画 + 应用层.ToString());
        }//切换状态
        if (Data_主属性.状态机_状态 == "stand")
        {
            // The 0.8–1.2 random factor is redrawn every frame in this state, so playback speed
            // varies around the scaled rate rather than holding one value.
            Data_主属性.Data_Arm.animation.timeScale = Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_移动速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度
                * UnityEngine.Random.Range(0.8f, 1.2f);
        }//待命状态
        if (Data_主属性.状态机_状态 == "attack")
        {
            Data_主属性.Data_Arm.animation.timeScale = Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_攻击速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度
                * UnityEngine.Random.Range(0.8f, 1.2f);
        }//攻击状态，攻击的时候速度怎么调，这里调的是攻击动画时的速度
    }
    /// <summary>
    /// Facing is copied from the travel direction every frame. Stand tries to enter attack unless
    /// 特征_无法攻击 is set. The interval fills only while the 植物不生产阳光 rule is off, so with that rule on,
    /// no new production starts once an ATTACK event has reset the interval.
    /// </summary>
    void 行动_状态机()
    {
        //攻击状态判定
        string 状态 = Data_主属性.状态机_状态;
        Data_主属性.判断_当前方向 = Data_主属性.判断_前进方向;
        if (Data_主属性.特征_无法攻击 == false)
        {
            if (状态 == "stand")
            {
                状态改变_攻击();
            }
        }
        //攻击间隔机制
        if (Mannger_游戏管理器.GetMannger.游戏规则_植物不生产阳光 == false)
        {
            if (Data_主属性.攻击_间隔 < Data_主属性.攻击_间隔上限)
            {
                // The fill rate is scaled by global speed, attack speed and game speed; with a cap
                // of 5 and all modifiers at 1 it takes about 5 seconds, and a game speed of 0
                // freezes it.
                Data_主属性.攻击_间隔 += Time.deltaTime * Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_攻击速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
            }
        }
        switch (Data_主属性.状态机_状态)
        {
            case "stand":
                break;
            case "attack":
                // If attacking becomes blocked partway through the animation, the plant drops back
                // to stand without producing.
                if (Data_主属性.特征_无法攻击)
                {
                    Data_主属性.状态机_状态 = "stand";
                }
                break;
            case "death":
                break;
        }
    }
    void 状态改变_攻击()
    {
        //攻击状态变更，攻击间隔未满或沙盒模式下无法进入
        if (Data_主属性.攻击_间隔 >= Data_主属性.攻击_间隔上限)
        {
            // In sandbox mode the interval can be full, but production never starts.
            if (Mannger_UI管理器.GetMannger.沙盒模式 == false)
            {
                Data_主属性.状态机_状态 = "attack";
            }
        }
    }
    void 响应_事件响应(string type, EventObject obj)  //事件响应函数，查看DB文件，设定的事件名
    {
        // 获取事件名称
        string eventName = obj.name;

        // 根据事件名称执行相应的操作
        switch (eventName)
        {
            case "ATTACK":
                // The interval resets on the production event, not on entering attack, so it stays
                // full while the attack animation plays up to this frame.
                Data_主属性.攻击_间隔 = 0f;
                // 音效_攻击 must hold at least one clip, because the index is drawn from 0 to Count −
                // 1.
                输出.输出_音效(音效_攻击[UnityEngine.Random.Range(0, 音效_攻击.Count)]);
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(0f, 1.2f, 0f), Quaternion.identity);
                Data_阳光 Data_子弹 = Obj_子弹.GetComponent<Data_阳光>();
                Data_子弹.阳光值 = 25;
                Data_子弹.阵营 = Data_主属性.判断_阵营;
                Data_子弹.Y落点 = transform.position.y;
                Data_子弹.尺寸 = Data_主属性.属性修正_尺寸;
                Obj_子弹.transform.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f, Data_主属性.属性修正_尺寸 * 1.2f);
                break;
            case "ATTACK_END":
                // Only this event returns the plant to stand, where a new attack starts once the
                // interval refills.
                Data_主属性.状态机_状态 = "stand";
                break;
            case "DEATH":
                // Destroys the unit; OnDestroy still applies its sun payout rule.
                Destroy(gameObject);
                break;
        }
    }

    /// <summary>
    /// One clip is picked at random for each ATTACK event.
    /// </summary>
    public List<AudioClip> 音效_攻击 = new List<AudioClip>();
}
