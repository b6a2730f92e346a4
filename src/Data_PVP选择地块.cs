/*
 * Drives a keyboard cursor over the map tiles in a two-player match and places cards on them.
 * Every frame it snaps to the tile held in 地块. While the game speed is above zero, a released
 * direction key probes the point one tile step away for a tile of the same 阵营 and, if one is
 * found, makes it the new 地块. The place key clicks the slot picked by the matching Data_PVP卡槽选择框,
 * then the tile, and finally clears that side's selection state.
 */
using UnityEngine;

public class Data_PVP选择地块 : MonoBehaviour
{
    //当前地块
    public Transform 地块;
    //阵营
    public int 阵营;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // The snap runs before input is read, so a tile chosen in this frame is reached on the
        // next Update; 地块 must be set before the first frame.
        transform.position = 地块.transform.position;
        // With the speed at zero the cursor still follows its tile, but movement and placement
        // keys are ignored.
        if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度>0)
        {
            //改变位置
            if (阵营 == 1)
            {
                //移动
                Vector3 位移 = new Vector3(0, 0, 0);
                // Side 1 moves with WASD and places with Space; every other 阵营 value uses the
                // arrow keys and Return.
                if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D))
                {
                    if (Input.GetKeyUp(KeyCode.W))
                    {
                        // One step is 3 world units. When several keys are released in the same
                        // frame the later checks win, so A beats D, D beats S, and S beats W.
                        位移 = new Vector3(0, 3, 0);
                    }
                    if (Input.GetKeyUp(KeyCode.S))
                    {
                        位移 = new Vector3(0, -3, 0);
                    }
                    if (Input.GetKeyUp(KeyCode.D))
                    {
                        位移 = new Vector3(3, 0, 0);
                    }
                    if (Input.GetKeyUp(KeyCode.A))
                    {
                        位移 = new Vector3(-3, 0, 0);
                    }
                    // OverlapPointAll returns every 2D collider at the target point, and only the
                    // first one tagged 地图格子 whose Data_地图格子 has this 阵营 is taken. Stepping onto
                    // the other side's tile, off the map or onto empty space leaves 地块 unchanged.
                    Collider2D[] colliders = Physics2D.OverlapPointAll(transform.position + 位移);
                    if (colliders.Length != 0)
                    {
                        for (int i = 0; i < colliders.Length; i++)
                        {
                            if (colliders[i].gameObject.tag == "地图格子")
                            {
                                if (colliders[i].gameObject.GetComponent<Data_地图格子>().阵营 == 阵营)
                                {
                                    地块 = colliders[i].transform;
                                    break;
                                }
                            }
                        }
                    }
                }
                //放置
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    // The slot index comes from 位置 on side 1's slot frame. The slot's 点击 runs
                    // before the tile's, and afterwards side 1's global selection and every slot's
                    // 选中 flag are cleared, as the slot frame does on a move.
                    Mannger_UI管理器.GetMannger.UI_卡牌框.GetChild(Mannger_UI管理器.GetMannger.UI_PVP卡槽选择框1.GetComponent<Data_PVP卡槽选择框>().位置).GetComponent<Data_卡槽>().点击();
                    地块.GetComponent<Data_地图格子>().点击();
                    Transform 卡牌框 = Mannger_UI管理器.GetMannger.UI_卡牌框;
                    Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                    for (int i = 0; i < 卡牌框.childCount; i++)
                    {
                        卡牌框.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                    }
                }
            }
            else
            {
                //移动
                Vector3 位移 = new Vector3(0, 0, 0);
                if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
                {
                    if (Input.GetKeyUp(KeyCode.UpArrow))
                    {
                        位移 = new Vector3(0, 3, 0);
                    }
                    if (Input.GetKeyUp(KeyCode.DownArrow))
                    {
                        位移 = new Vector3(0, -3, 0);
                    }
                    if (Input.GetKeyUp(KeyCode.RightArrow))
                    {
                        位移 = new Vector3(3, 0, 0);
                    }
                    if (Input.GetKeyUp(KeyCode.LeftArrow))
                    {
                        位移 = new Vector3(-3, 0, 0);
                    }
                    Collider2D[] colliders = Physics2D.OverlapPointAll(transform.position + 位移);
                    if (colliders.Length != 0)
                    {
                        for (int i = 0; i < colliders.Length; i++)
                        {
                            if (colliders[i].gameObject.tag == "地图格子")
                            {
                                if (colliders[i].gameObject.GetComponent<Data_地图格子>().阵营 == 阵营)
                                {
                                    地块 = colliders[i].transform;
                                    break;
                                }
                            }
                        }
                    }
                }
                //放置
                if (Input.GetKeyDown(KeyCode.Return))
                {
                    // Same sequence for side 2, using UI_卡牌框2, UI_PVP卡槽选择框2 and 全局_当前选择卡槽2.
                    Mannger_UI管理器.GetMannger.UI_卡牌框2.GetChild(Mannger_UI管理器.GetMannger.UI_PVP卡槽选择框2.GetComponent<Data_PVP卡槽选择框>().位置).GetComponent<Data_卡槽>().点击();
                    地块.GetComponent<Data_地图格子>().点击();
                    Transform 卡牌框 = Mannger_UI管理器.GetMannger.UI_卡牌框2;
                    Mannger_UI管理器.GetMannger.全局_当前选择卡槽2 = null;
                    for (int i = 0; i < 卡牌框.childCount; i++)
                    {
                        卡牌框.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                    }
                }
            }
        }
    }
}
