using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle-scene game state: the game speed, the day and sun rules, the scan offsets that spread the
/// units' target scans, and the live units of the scene and of each row 1 to 6.
/// </summary>
public class Mannger_游戏管理器 : MonoBehaviour
{
    public static Mannger_游戏管理器 GetMannger;
    public float 游戏属性_游戏速度;
    public bool 游戏属性_白天;
    public bool 游戏规则_植物不生产阳光;
    public float 检测_时间点;
    public float 检测_时间间隔;
    public float 检测_时间上限;
    public List<Data_单位主属性> Obj总单位集 = new List<Data_单位主属性>();
    public List<Data_单位主属性> Obj单位集1 = new List<Data_单位主属性>();
    public List<Data_单位主属性> Obj单位集2 = new List<Data_单位主属性>();
    public List<Data_单位主属性> Obj单位集3 = new List<Data_单位主属性>();
    public List<Data_单位主属性> Obj单位集4 = new List<Data_单位主属性>();
    public List<Data_单位主属性> Obj单位集5 = new List<Data_单位主属性>();
    public List<Data_单位主属性> Obj单位集6 = new List<Data_单位主属性>();

    void Awake()
    {
        GetMannger = this;
    }

    /// <summary>
    /// The live units of row 1 to 6; any other row has no list and gives null.
    /// </summary>
    public List<Data_单位主属性> 单位集_获取(int 行)
    {
        switch (行)
        {
            case 1:
                return Obj单位集1;
            case 2:
                return Obj单位集2;
            case 3:
                return Obj单位集3;
            case 4:
                return Obj单位集4;
            case 5:
                return Obj单位集5;
            case 6:
                return Obj单位集6;
        }
        return null;
    }
}
