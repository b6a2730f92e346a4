/*
 * Drives a coffee bean unit that never enters an attack state on its own: its state machine only
 * copies facing. Its effect runs when the armature fires an ATTACK frame event. That event scans
 * every unit in its row with 判断_目标判断, switches each qualifying same-camp unit from "sj" to "xl",
 * and sets its 特性_使用咖啡豆 flag. Scale, animation and draw order are refreshed every frame.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;  // 引用命名空间

public class AI_咖啡豆ai : MonoBehaviour
{
    public Data_单位主属性 Data_主属性;  //单位主属性数据
    public string 状态机_当前动画; //固定，不用管

    void Start()
    {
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
        Data_主属性.Data_Arm.GetComponent<SortingGroup>().sortingOrder = (int)(transform.position.y * -100f) + 10;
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
    }
    void 行动_状态机()
    {
        string 状态 = Data_主属性.状态机_状态;
        Data_主属性.判断_当前方向 = Data_主属性.判断_前进方向;
        switch (状态)
        {
            case "stand":
                break;
            case "death":
                break;
        }
    }
    /// <summary>
    /// Accepts only living units of the bean's own camp whose state is "sj" and which share its
    /// row. The distance check subtracts 判断_厚度 before comparing with 攻击_范围 scaled by size, so a
    /// thicker unit qualifies from farther away.
    /// </summary>
    public bool 判断_目标判断(Data_单位主属性 data)
    {
        if (data.生命值_当前值 <= 0)
        {
            return false;
        }
        if (Data_主属性.判断_阵营 != data.判断_阵营)
        {
            return false;
        }
        if (data.状态机_状态 != "sj")
        {
            return false;
        }
        if (Vector2.Distance(transform.position, data.transform.position) - data.判断_厚度 > Data_主属性.攻击_范围 * Data_主属性.属性修正_尺寸)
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
                输出.输出_音效(音效_攻击[UnityEngine.Random.Range(0, 音效_攻击.Count)]);
                List<Data_单位主属性> 单位队列 = new List<Data_单位主属性>();
                // 单位集_获取 may return null for a row. Its result is copied into a local list before
                // the loop, so the scan works on that copy.
                if (Mannger_游戏管理器.GetMannger.单位集_获取(Data_主属性.判断_行) != null)
                {
                    单位队列.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(Data_主属性.判断_行));
                }
                for (int i = 0; i < 单位队列.Count; i++)
                {
                    if (单位队列[i] != null)
                    {
                        if (判断_目标判断(单位队列[i]) == true)
                        {
                            // After switching to "xl", the unit no longer passes the "sj" check,
                            // so a later ATTACK event does not pick it again.
                            单位队列[i].状态机_状态 = "xl";
                            单位队列[i].特性_使用咖啡豆 = true;//应用效果
                        }
                    }
                }
                break;
            case "DEATH":
                Destroy(gameObject);
                break;
        }
    }

    public List<AudioClip> 音效_攻击 = new List<AudioClip>(); //攻击音效，随机播放一个
}
