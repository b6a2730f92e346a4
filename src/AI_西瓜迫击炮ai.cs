using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The melon mortar's members that the saves keep: the projectile it fires and its icon.
/// </summary>
public class AI_西瓜迫击炮ai : MonoBehaviour
{
    public string 子弹名字;
    public GameObject 物体_子弹;
    public Image 图标;
}
