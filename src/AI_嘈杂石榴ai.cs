/*
 * Drives a ranged unit that fires straight shots and shows a random caption with each shot. Target
 * search runs on a staggered InvokeRepeating timer rather than every frame. 行动_目标集判断 stores the
 * first valid enemy in the row, 行动_状态机 clears it once it stops qualifying, and 状态改变_攻击 enters
 * "attack" only when there is a target and the interval is full. The ATTACK frame event spawns the
 * bullet and caption and resets the interval; ATTACK_END returns the unit to "stand".
 */
using DragonBones;
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;  // 引用命名空间

public class AI_嘈杂石榴ai : MonoBehaviour
{
    public Data_单位主属性 Data_主属性;  //单位主属性数据
    /// <summary>
    /// The caption prefab must carry a Data_嘈杂石榴字幕主属性 whose 图像 holds a Text component.
    /// </summary>
    public GameObject 字幕;  //生成的字幕
    public GameObject 物体_子弹;  //生成的子弹待命
    public string 状态机_当前动画; //固定，不用管

    void Start()
    {
        // The first call is delayed by the manager's shared 检测_时间点. Each new unit advances that
        // value by one frame's time and wraps it to 0 past 检测_时间上限, so units created together scan
        // at offset times. The method is looked up by its name string, so a rename must be matched
        // here.
        InvokeRepeating("行动_目标集判断", Mannger_游戏管理器.GetMannger.检测_时间点, Mannger_游戏管理器.GetMannger.检测_时间间隔);
        Mannger_游戏管理器.GetMannger.检测_时间点 += Time.deltaTime;
        if (Mannger_游戏管理器.GetMannger.检测_时间点 > Mannger_游戏管理器.GetMannger.检测_时间上限)
        {
            Mannger_游戏管理器.GetMannger.检测_时间点 = 0f;
        }
        //这两句是必须设置，一个是初始状态是待命，一个是添加事件响应，动画里有命中等事件的话用的上
        Data_主属性.状态机_状态 = "stand";
        Data_主属性.Data_Arm.AddEventListener(EventObject.FRAME_EVENT, 响应_事件响应);
        Update();
    }
    void Update()
    {
        行动_生命值检测();
        行动_状态机();
        行动_动画更新();
        行动_层更新();
    }

    void 行动_生命值检测()
    {
        //死了则摧毁物体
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
            Data_主属性.Data_Arm.animation.FadeIn(状态机_当前动画 + 应用层.ToString());
        }//切换状态
        if (Data_主属性.状态机_状态 == "stand")
        {
            Data_主属性.Data_Arm.animation.timeScale = Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_移动速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度
                * UnityEngine.Random.Range(0.8f, 1.2f);
        }//待命状态
        if (Data_主属性.状态机_状态 == "attack")
        {
            Data_主属性.Data_Arm.animation.timeScale = Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_攻击速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度
                * UnityEngine.Random.Range(0.8f, 1.2f);
        }//攻击状态，攻击的时候速度怎么调，这里调的是攻击动画时的速度
    }
    void 行动_状态机()
    {
        //初步判断当前目标是否已经不可用了
        if (Data_主属性.判断_当前目标 != null)
        {
            // Between scans the stored target can die, leave range or change row; it is dropped
            // here so that attack is not entered on it.
            if (判断_目标判断(Data_主属性.判断_当前目标) == false)
            {
                Data_主属性.判断_当前目标 = null;
            }
        }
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
        if (Data_主属性.攻击_间隔 < Data_主属性.攻击_间隔上限)
        {
            // Unlike the sunflower, this interval fill has no rule gate; it follows global speed,
            // attack speed and game speed.
            Data_主属性.攻击_间隔 += Time.deltaTime * Data_主属性.属性修正_全局速度 * Data_主属性.属性修正_攻击速度 * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        }
        switch (Data_主属性.状态机_状态)
        {
            case "stand":
                break;
            case "attack":
                if (Data_主属性.特征_无法攻击)
                {
                    //中途如果变了就提前结束了
                    状态机_当前动画 = "";
                    Data_主属性.状态机_状态 = "stand";
                }
                break;
            case "death":
                break;
        }
    }
    void 行动_目标集判断()
    {
        // Scanning is skipped while reloading and for row 0. If no unit qualifies, the current
        // target is left unchanged; otherwise the first qualifying unit in list order wins.
        if (Data_主属性.攻击_间隔 >= Data_主属性.攻击_间隔上限)
        {
            //获取当前行的所有单位集
            if (Data_主属性.判断_行 != 0)
            {
                List<Data_单位主属性> 单位队列 = Mannger_游戏管理器.GetMannger.单位集_获取(Data_主属性.判断_行);
                //遍历判断，是否符合条件，是的话则作为目标
                for (int i = 0; i < 单位队列.Count; i++)
                {
                    if (单位队列[i] != null)
                    {
                        if (判断_目标判断(单位队列[i]))
                        {
                            Data_主属性.判断_当前目标 = 单位队列[i];
                            break;
                        }
                    }
                }
            }
        }
    }
    void 状态改变_攻击()
    {
        //攻击状态变更，如果没有找到能打的对象，就是无法进入
        if (Data_主属性.判断_当前目标 != null)
        {
            if (Data_主属性.攻击_间隔 >= Data_主属性.攻击_间隔上限)
            {
                if (Data_主属性.状态机_状态 != "attack")
                {
                    状态机_当前动画 = "";
                    Data_主属性.状态机_状态 = "attack";
                }
            }
        }
    }
    bool 判断_目标判断(Data_单位主属性 data)
    {
        if (data.生命值_当前值 <= 0)
        {
            return false;
        }
        if (Data_主属性.判断_阵营 == data.判断_阵营)
        {
            return false;
        }
        if (data.特性_无法被单位检测)
        {
            return false;
        }
        // Only living, detectable enemies whose collision type is 种子, 低矮 or 低空 can be targeted.
        if (data.判断_碰撞类型 != 单位_碰撞类型.种子 && data.判断_碰撞类型 != 单位_碰撞类型.低矮 && data.判断_碰撞类型 != 单位_碰撞类型.低空)
        {
            return false;
        }
        //朝向判定
        if (Data_主属性.判断_当前方向 > 0)
        {
            if (data.transform.position.x < transform.position.x)
            {
                return false;
            }
        }
        else
        {
            if (data.transform.position.x > transform.position.x)
            {
                return false;
            }
        }
        // Plain center distance is used here, with no thickness allowance.
        if (Vector2.Distance(transform.position, data.transform.position) > Data_主属性.攻击_范围 * Data_主属性.属性修正_尺寸)
        {
            return false;
        }
        if (data.判断_行 != Data_主属性.判断_行)
        {
            return false;
        }
        return true;
    }
    void 响应_事件响应(string type, EventObject obj)  //事件响应函数，查看DB文件，设定的事件名
    {
        // 获取事件名称
        string eventName = obj.name;

        // 根据事件名称执行相应的操作
        switch (eventName)
        {
            case "ATTACK":
                // Resetting to a random value in −0.1 to 0.1 instead of 0 makes units with the
                // same cap fire at slightly different times.
                Data_主属性.攻击_间隔 = UnityEngine.Random.Range(-0.1f, 0.1f);
                输出.输出_音效(音效_攻击[UnityEngine.Random.Range(0, 音效_攻击.Count)]);
                // The bullet starts one unit ahead along the facing and travels that way at speed
                // 15 with one hit point. Its damage is base times modifier, for example 20 × 1.5 =
                // 30.
                GameObject Obj_子弹 = Instantiate(物体_子弹, transform.position + new Vector3(Data_主属性.判断_当前方向 * 1f, 0f, 0f), Quaternion.identity);
                Data_子弹主属性 Data_子弹 = Obj_子弹.GetComponent<Data_子弹主属性>();
                Data_子弹.判断_阵营 = Data_主属性.判断_阵营;
                Data_子弹.攻击_伤害值 = Data_主属性.攻击_伤害值 * Data_主属性.属性修正_伤害值;
                Data_子弹.生命值_上限值 = 1f;
                Data_子弹.生命值_当前值 = 1f;
                Data_子弹.移动_方向 = new Vector2(Data_主属性.判断_当前方向, 0f);
                Data_子弹.移动_移动速度 = 15f;
                Data_子弹.判断_高度 = 1.4f;
                Data_子弹.碰撞_碰撞箱上位置 = Data_子弹.transform.position.x;
                Data_子弹.transform.localScale = new Vector3(Data_主属性.判断_当前方向 * Data_主属性.属性修正_尺寸, Data_主属性.属性修正_尺寸, Data_主属性.属性修正_尺寸);

                GameObject Obj_字幕 = Instantiate(字幕, transform.position, Quaternion.identity);
                Data_嘈杂石榴字幕主属性 Data_字幕 = Obj_字幕.GetComponent<Data_嘈杂石榴字幕主属性>();
                // 文字 must hold at least one string. The caption's scale is 0.025 times size, so
                // size 2 gives 0.05, and it sits 1.75 × size above the unit's height.
                Data_字幕.图像.GetComponent<Text>().text = 文字[UnityEngine.Random.Range(0, 文字.Count)];
                Data_字幕.图像.localScale = new Vector3(Data_主属性.属性修正_尺寸 * 0.025f, Data_主属性.属性修正_尺寸 * 0.025f, Data_主属性.属性修正_尺寸 * 0.025f);
                Data_字幕.图像.transform.localPosition = new Vector2(0f, Data_主属性.判断_高度 + 1.75f * Data_主属性.属性修正_尺寸);
                Data_字幕.Y落点 = transform.position.y;
                Data_字幕.尺寸 = Data_主属性.属性修正_尺寸;
                break;
            case "ATTACK_END":
                // Returns to stand. The interval was already reset at the ATTACK event, so the
                // next shot waits for it to refill and for a target.
                Data_主属性.状态机_状态 = "stand";
                break;
            case "DEATH":
                Destroy(gameObject);
                break;
        }
    }
    /// <summary>
    /// Caption texts; one is picked at random for each shot.
    /// </summary>
    public List<string> 文字 = new List<string>();
    public List<AudioClip> 音效_攻击 = new List<AudioClip>(); //攻击音效，随机播放一个
}
