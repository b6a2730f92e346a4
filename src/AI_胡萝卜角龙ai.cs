using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The carrot dinosaur's members that the UI manager uses when its stance is switched.
/// </summary>
public class AI_胡萝卜角龙ai : MonoBehaviour
{
    public GameObject 物体_状态切换;  //切换状态时生成的物体
    public List<AudioClip> 音效_状态切换 = new List<AudioClip>();
}
