using UnityEngine;

/// <summary>
/// A lawn tile. A click plants its side's held card here when the side can pay and the tile is free
/// (in sandbox mode with 植物叠加 on, a second unit may stand on it).
/// </summary>
public class Data_地图格子 : MonoBehaviour
{
    public int 阵营;
    public int 行;
    public GameObject 种植_单位;

    void OnMouseDown()
    {
        点击();
    }

    public void 点击()
    {
        Mannger_UI管理器 M = Mannger_UI管理器.GetMannger;
        Data_卡槽 卡槽 = 阵营 == 2 ? M.全局_当前选择卡槽2 : M.全局_当前选择卡槽;
        if (卡槽 == null)
        {
            return;
        }
        int 阳光 = 阵营 == 2 ? M.资源_阳光2 : M.资源_阳光;
        if (阳光 < 卡槽.资源_价格)
        {
            return;
        }
        if (种植_单位 != null && !(M.沙盒模式 && M.沙盒数据_植物叠加))
        {
            return;
        }
        //种在格子中心下方0.5处
        种植_单位 = Instantiate(卡槽.资源_单位, transform.position + new Vector3(0f, -0.5f, 0f), Quaternion.identity);
        Data_单位主属性 单位 = 种植_单位.GetComponent<Data_单位主属性>();
        单位.初始位置 = 种植_单位.transform.position;
        if (M.沙盒模式)
        {
            单位.判断_阵营 = M.沙盒数据_阵营;
            单位.判断_前进方向 = M.沙盒数据_方向;
            单位.生命值_上限值 = M.沙盒数据_生命值;
            单位.生命值_当前值 = M.沙盒数据_生命值;
            单位.防具_当前值 = M.沙盒数据_防具值;
            单位.攻击_伤害值 = M.沙盒数据_攻击力;
            单位.属性修正_移动速度 = M.沙盒数据_移动动画;
            单位.属性修正_攻击速度 = M.沙盒数据_攻击动画;
            单位.攻击_范围 = M.沙盒数据_攻击范围;
            单位.属性修正_尺寸 = M.沙盒数据_尺寸;
            单位.状态_无法移动 = M.沙盒数据_无法移动;
            单位.特征_无法攻击 = M.沙盒数据_无法攻击;
        }
        if (阵营 == 2)
        {
            M.资源_阳光2 -= 卡槽.资源_价格;
            M.全局_当前选择卡槽2 = null;
        }
        else
        {
            M.资源_阳光 -= 卡槽.资源_价格;
            M.全局_当前选择卡槽 = null;
        }
        卡槽.冷却_当前值 = 0;
        卡槽.选中 = false;
        输出.输出_音效(M.音效_种植植物[Random.Range(0, M.音效_种植植物.Count)]);
    }
}
