/*
 * Holds one level's spawn data as plain fields, with no logic of its own. There are 18 unprefixed
 * enemy prefab fields and 9 each prefixed 二路 and 三路, and count lists with the same prefixes and
 * numbering. Fields for the wave count, wave timing and a victory panel follow them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A level's spawn settings: the enemies and counts of each lane, and the wave timing. The UI manager
/// copies a level's settings onto the scene's spawner.
/// </summary>
public class Data_刷怪器 : MonoBehaviour
{
    /// <summary>
    /// A prefab field not set in the inspector stays null.
    /// </summary>
    public GameObject 敌人1;
    public GameObject 敌人2;
    public GameObject 敌人3;
    public GameObject 敌人4;
    public GameObject 敌人5;
    public GameObject 敌人6;
    public GameObject 敌人7;
    public GameObject 敌人8;
    public GameObject 敌人9;
    public GameObject 敌人10;
    public GameObject 敌人11;
    public GameObject 敌人12;
    public GameObject 敌人13;
    public GameObject 敌人14;
    public GameObject 敌人15;
    public GameObject 敌人16;
    public GameObject 敌人17;
    public GameObject 敌人18;
    public GameObject 二路敌人1;
    public GameObject 二路敌人2;
    public GameObject 二路敌人3;
    public GameObject 二路敌人4;
    public GameObject 二路敌人5;
    public GameObject 二路敌人6;
    public GameObject 二路敌人7;
    public GameObject 二路敌人8;
    public GameObject 二路敌人9;
    public GameObject 三路敌人1;
    public GameObject 三路敌人2;
    public GameObject 三路敌人3;
    public GameObject 三路敌人4;
    public GameObject 三路敌人5;
    public GameObject 三路敌人6;
    public GameObject 三路敌人7;
    public GameObject 三路敌人8;
    public GameObject 三路敌人9;
    /// <summary>
    /// Each count list starts empty rather than null.
    /// </summary>
    public List<int> 数量1 = new List<int>();
    public List<int> 数量2 = new List<int>();
    public List<int> 数量3 = new List<int>();
    public List<int> 数量4 = new List<int>();
    public List<int> 数量5 = new List<int>();
    public List<int> 数量6 = new List<int>();
    public List<int> 数量7 = new List<int>();
    public List<int> 数量8 = new List<int>();
    public List<int> 数量9 = new List<int>();
    public List<int> 数量10 = new List<int>();
    public List<int> 数量11 = new List<int>();
    public List<int> 数量12 = new List<int>();
    public List<int> 数量13 = new List<int>();
    public List<int> 数量14 = new List<int>();
    public List<int> 数量15 = new List<int>();
    public List<int> 数量16 = new List<int>();
    public List<int> 数量17 = new List<int>();
    public List<int> 数量18 = new List<int>();
    public List<int> 二路数量1 = new List<int>();
    public List<int> 二路数量2 = new List<int>();
    public List<int> 二路数量3 = new List<int>();
    public List<int> 二路数量4 = new List<int>();
    public List<int> 二路数量5 = new List<int>();
    public List<int> 二路数量6 = new List<int>();
    public List<int> 二路数量7 = new List<int>();
    public List<int> 二路数量8 = new List<int>();
    public List<int> 二路数量9 = new List<int>();
    public List<int> 三路数量1 = new List<int>();
    public List<int> 三路数量2 = new List<int>();
    public List<int> 三路数量3 = new List<int>();
    public List<int> 三路数量4 = new List<int>();
    public List<int> 三路数量5 = new List<int>();
    public List<int> 三路数量6 = new List<int>();
    public List<int> 三路数量7 = new List<int>();
    public List<int> 三路数量8 = new List<int>();
    public List<int> 三路数量9 = new List<int>();
    /// <summary>
    /// Unset numbers stay zero.
    /// </summary>
    public int 最大波数;
    public int 一大波攻势;
    public int 最后一波;
    public float 每波时间;
    public float 初始出兵时间;
    public float 时间;
    public Transform UI_胜利面板_无尽;
}
