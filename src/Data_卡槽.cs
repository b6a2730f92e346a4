/*
 * Holds one card's unit prefab, price, image and cooldown, and handles clicks on it in two ways.
 * In a battle row, a click makes the card its side's held card in the UI manager; a lawn tile then
 * plants it and resets its cooldown. On a selection panel, a click copies the card into the first
 * empty slot of its side's row, or takes it back out. Update refills a battle slot's cooldown at
 * game speed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A card: a card of a selection panel, or a slot of a side's row (模式_被选卡框 while cards are
/// chosen, 模式_战斗框 in battle). Its side is that of the row or panel it sits in.
/// </summary>
public class Data_卡槽 : MonoBehaviour
{
    public bool 选中;
    public bool 模式_被选卡框;
    public bool 模式_战斗框;
    public bool 绿卡;
    public bool 种植_普通;
    public bool 种植_地面单位;
    public float 冷却_上限值;
    public float 冷却_当前值;
    public int 资源_价格;
    public int 资源_初始价格;
    public GameObject 资源_单位;
    public Sprite 资源_图像;

    /// <summary>
    /// Battle slots need Mannger_游戏管理器.GetMannger. With 上限 7.5, 当前 7.45, deltaTime 0.02 and speed
    /// 2, 当前 becomes 7.49, then 7.53, which is clamped to 7.5.
    /// </summary>
    void Update()
    {
        //战斗中冷却按游戏时间恢复
        if (模式_战斗框 && 冷却_当前值 < 冷却_上限值)
        {
            冷却_当前值 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
            if (冷却_当前值 > 冷却_上限值)
            {
                冷却_当前值 = 冷却_上限值;
            }
        }
    }

    /// <summary>
    /// Side 2 is decided only by the card's direct parent being the second row or the second
    /// selection panel.
    /// </summary>
    public int 判断_阵营()
    {
        Mannger_UI管理器 M = Mannger_UI管理器.GetMannger;
        if (transform.parent == M.UI_卡牌框2 || transform.parent == M.UI_选择卡牌框2)
        {
            return 2;
        }
        return 1;
    }

    public void 点击()
    {
        Mannger_UI管理器 M = Mannger_UI管理器.GetMannger;
        if (模式_战斗框)
        {
            //冷却完成且阳光足够才能拿起
            int 阵营 = 判断_阵营();
            int 阳光 = 阵营 == 2 ? M.资源_阳光2 : M.资源_阳光;
            // Both checks use the clicking card's own side; a failed pickup only plays the error
            // sound.
            if (冷却_当前值 >= 冷却_上限值 && 阳光 >= 资源_价格)
            {
                if (阵营 == 2)
                {
                    M.全局_当前选择卡槽2 = this;
                }
                else
                {
                    M.全局_当前选择卡槽 = this;
                }
                选中 = true;
                输出.输出_音效(M.音效_选取卡槽[Random.Range(0, M.音效_选取卡槽.Count)]);
            }
            else
            {
                输出.输出_音效(M.音效_错误[Random.Range(0, M.音效_错误.Count)]);
            }
        }
        else if (!模式_被选卡框)
        {
            //选卡：放进第一个空卡槽，再点一次取回
            List<Data_卡槽> 卡牌框集 = 判断_阵营() == 2 ? M.UI_卡牌框集2 : M.UI_卡牌框集;
            // While unselected, the first empty slot takes a copy of the card's data. While
            // selected, the first slot holding the same unit prefab is emptied. When every slot is
            // full, nothing changes but the sound still plays.
            for (int i = 0; i < 卡牌框集.Count; i++)
            {
                if (!选中 && 卡牌框集[i].资源_单位 == null)
                {
                    卡牌框集[i].资源_单位 = 资源_单位;
                    卡牌框集[i].资源_价格 = 资源_价格;
                    卡牌框集[i].资源_图像 = 资源_图像;
                    卡牌框集[i].冷却_上限值 = 冷却_上限值;
                    卡牌框集[i].绿卡 = 绿卡;
                    卡牌框集[i].种植_普通 = 种植_普通;
                    卡牌框集[i].种植_地面单位 = 种植_地面单位;
                    选中 = true;
                    break;
                }
                if (选中 && 卡牌框集[i].资源_单位 == 资源_单位)
                {
                    // Emptying clears only the unit and the image; price and cooldown stay, and a
                    // null 资源_单位 alone marks the slot as empty.
                    卡牌框集[i].资源_单位 = null;
                    卡牌框集[i].资源_图像 = null;
                    选中 = false;
                    break;
                }
            }
            输出.输出_音效(M.音效_选取卡槽[Random.Range(0, M.音效_选取卡槽.Count)]);
        }
    }
}
