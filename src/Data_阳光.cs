using UnityEngine;

/// <summary>
/// A sun pickup: it falls in game time down to its Y落点 and rests there until collected.
/// </summary>
public class Data_阳光 : MonoBehaviour
{
    public int 阳光值;
    public int 阵营;
    public float Y落点;
    public float 尺寸;
    public bool 从天而降;

    void Update()
    {
        //匀速下落到落点
        if (transform.position.y > Y落点)
        {
            float Y = transform.position.y - 2f * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
            if (Y < Y落点)
            {
                Y = Y落点;
            }
            transform.position = new Vector3(transform.position.x, Y, transform.position.z);
        }
    }

    public void 拾取阳光()
    {
        if (阵营 == 2)
        {
            Mannger_UI管理器.GetMannger.资源_阳光2 += 阳光值;
        }
        else
        {
            Mannger_UI管理器.GetMannger.资源_阳光 += 阳光值;
        }
        Destroy(gameObject);
    }
}
