/// <summary>
/// What a unit can be hit as.
/// </summary>
public enum 单位_碰撞类型
{
    种子,
    低矮,
    低空
}
