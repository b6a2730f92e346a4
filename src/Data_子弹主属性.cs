using UnityEngine;

/// <summary>
/// A projectile's data, set by the unit that fires it.
/// </summary>
public class Data_子弹主属性 : MonoBehaviour
{
    public int 判断_阵营;
    public float 攻击_伤害值;
    public float 生命值_上限值;
    public float 生命值_当前值;
    public float 移动_移动速度;
    public float 判断_高度;
    public float 碰撞_碰撞箱上位置;
    public Vector2 移动_方向;
    public Sprite 图标;
}
