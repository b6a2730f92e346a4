/*
 * Moves a selection frame across the card slots under 卡槽框 with keyboard keys, one frame per side
 * in a two-player match. Each Update reads key releases and shifts 位置 by one within 0 to 卡牌框数 - 1.
 * On any shift it drops the manager's current slot selection and clears 选中 on every slot. The
 * frame is then snapped to the slot at 位置 on every frame.
 */
using UnityEngine;

public class Data_PVP卡槽选择框 : MonoBehaviour
{
    //卡槽框
    public Transform 卡槽框;
    //选择框位置
    public int 位置;
    //阵营
    public int 阵营 = 1;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

        // Side 1 steps with Q and E; any other 阵营 value uses the bracket keys and clears
        // 全局_当前选择卡槽2 instead.
        if (阵营 == 1)
        {
            //改变位置
            if (Input.GetKeyUp(KeyCode.Q) && 位置 > 0)
            {
                位置 -= 1;
                // A move discards the picked slot both in the manager and on each slot's 选中 flag,
                // so no slot stays marked once the frame leaves it.
                Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                for (int i = 0; i < 卡槽框.childCount; i++)
                {
                    卡槽框.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                }
            }
            // 位置 stops at the last of the 卡牌框数 slots.
            if (Input.GetKeyUp(KeyCode.E) && 位置 < Mannger_UI管理器.GetMannger.卡牌框数 - 1)
            {
                位置 += 1;
                Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                for (int i = 0; i < 卡槽框.childCount; i++)
                {
                    卡槽框.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                }
            }
            //修改指定卡槽坐标
            Transform 目标卡槽 = 卡槽框.GetChild(位置);
            if (目标卡槽 != null)
            {
                transform.position = 目标卡槽.position;
            }
        }
        else
        {
            //改变位置
            if (Input.GetKeyUp(KeyCode.LeftBracket) && 位置 > 0)
            {
                位置 -= 1;
                if (阵营 == 1)
                    Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                else
                    Mannger_UI管理器.GetMannger.全局_当前选择卡槽2 = null;
                for (int i = 0; i < 卡槽框.childCount; i++)
                {
                    卡槽框.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                }
            }
            if (Input.GetKeyUp(KeyCode.RightBracket) && 位置 < Mannger_UI管理器.GetMannger.卡牌框数 - 1)
            {
                位置 += 1;
                if(阵营 == 1)
                    Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                else
                    Mannger_UI管理器.GetMannger.全局_当前选择卡槽2 = null;
                for (int i = 0; i < 卡槽框.childCount; i++)
                {
                    卡槽框.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                }
            }
            //修改指定卡槽坐标
            Transform 目标卡槽 = 卡槽框.GetChild(位置);
            if (目标卡槽 != null)
            {
                transform.position = 目标卡槽.position;
            }
        }
    }
}
