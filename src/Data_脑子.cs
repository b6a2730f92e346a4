using UnityEngine;

/// <summary>
/// A brain pickup, side 2's sun.
/// </summary>
public class Data_脑子 : MonoBehaviour
{
    public int 阳光值;

    public void 拾取阳光()
    {
        Mannger_UI管理器.GetMannger.资源_阳光2 += 阳光值;
        Destroy(gameObject);
    }
}
