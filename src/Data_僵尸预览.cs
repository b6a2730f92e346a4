/*
 * Starts each child's DragonBones armature on its stand0 animation when the preview loads, and
 * switches a 铁栅门僵尸 armature straight to stand_zl0. Children without an armature are skipped.
 */
using DragonBones;
using UnityEngine;

public class Data_僵尸预览 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0;i < transform.childCount;i++)
        {
            UnityArmatureComponent c = transform.GetChild(i).GetComponent<UnityArmatureComponent>();
            if(c != null)
            {
                c.animation.Play("stand0");
                if (c.armature.name == "铁栅门僵尸")
                {
                    c.animation.Play("stand_zl0");
                }
            }
        }
    }
}
