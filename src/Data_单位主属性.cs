/*
 * Holds one unit's stats and state, and keeps the game manager's unit lists in step with the
 * unit's lifetime. Start adds it to the total list and to its row's list, and OnDestroy takes it
 * out of both. A unit whose row was never set takes its row from the tile under it.
 */
using DragonBones;
using UnityEngine;

/// <summary>
/// The main data of a unit, read and written by its AI script and the UI manager. A started unit is
/// listed in the game manager's unit lists until it is removed.
/// </summary>
public class Data_单位主属性 : MonoBehaviour
{
    public string 标签;
    public string 状态机_状态;
    public int 判断_阵营;
    public int 判断_行;
    public int 生命值_临界状态;
    public int 宇宙能量_当前值;
    public int 状态_蛇草头;
    public int 状态_胡萝卜角龙防御;
    public float 生命值_当前值;
    public float 生命值_上限值;
    public float 防具_当前值;
    public float 攻击_伤害值;
    public float 攻击_范围;
    public float 攻击_间隔;
    public float 攻击_间隔上限;
    public float 判断_高度;
    public float 判断_厚度;
    public float 判断_当前方向;
    public float 判断_前进方向 = 1;
    public float 属性修正_尺寸 = 1;
    public float 属性修正_全局速度 = 1;
    public float 属性修正_移动速度 = 1;
    public float 属性修正_攻击速度 = 1;
    public float 属性修正_伤害值 = 1;
    public float 状态_豌豆教父BUFF;
    public float 状态_双子向日葵BUFF;
    public float 状态_贪食茄贡品;
    public bool 特征_无法攻击;
    public bool 特性_无法被单位检测;
    public bool 特性_使用咖啡豆;
    public bool 特性_免疫碾压秒杀;
    public bool 特性_非实体单位;
    public bool 状态_无法移动;
    public bool 种族_向日葵;
    public bool 无尽创建;
    public Vector2 初始位置;
    public Data_单位主属性 判断_当前目标;
    public UnityArmatureComponent Data_Arm;
    public 单位_碰撞类型 判断_碰撞类型;

    /// <summary>
    /// A row of 0 means none was assigned; code that sets a row itself, such as the 我是僵尸 setup,
    /// skips this tile lookup.
    /// </summary>
    void Start()
    {
        //没有行的单位取所在地图格子的行，并占住无单位的格子
        if (判断_行 == 0)
        {
            Collider2D[] colliders = Physics2D.OverlapPointAll(transform.position);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].gameObject.tag == "地图格子")
                {
                    Data_地图格子 格子 = colliders[i].GetComponent<Data_地图格子>();
                    判断_行 = 格子.行;
                    if (格子.种植_单位 == null)
                    {
                        格子.种植_单位 = gameObject;
                    }
                    // Only the first tile found counts; a tile already holding a unit keeps that
                    // unit, and a unit off the grid keeps row 0.
                    break;
                }
            }
        }
        Mannger_游戏管理器.GetMannger.Obj总单位集.Add(this);
        // The row list is only touched when the manager returns one for this row.
        if (Mannger_游戏管理器.GetMannger.单位集_获取(判断_行) != null)
        {
            Mannger_游戏管理器.GetMannger.单位集_获取(判断_行).Add(this);
        }
    }

    void Update()
    {
        //状态计时，按游戏时间减少
        if (状态_双子向日葵BUFF > 0)
        {
            // Scaled by game speed, so the buff freezes while speed is 0 and runs down twice as
            // fast at speed 2; it stops counting once it is no longer above 0.
            状态_双子向日葵BUFF -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        }
    }

    void OnDestroy()
    {
        Mannger_游戏管理器.GetMannger.Obj总单位集.Remove(this);
        if (Mannger_游戏管理器.GetMannger.单位集_获取(判断_行) != null)
        {
            Mannger_游戏管理器.GetMannger.单位集_获取(判断_行).Remove(this);
        }
    }
}
