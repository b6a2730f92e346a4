using UnityEngine;

/// <summary>
/// The scene's music player; 胜利 marks a won battle.
/// </summary>
public class Data_音乐播放器 : MonoBehaviour
{
    public static Data_音乐播放器 Getmannger;
    public bool 胜利;

    void Awake()
    {
        Getmannger = this;
    }
}
