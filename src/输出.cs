using UnityEngine;

/// <summary>
/// Output helpers: sounds at the volume that the pause menu keeps, and timed statuses on units.
/// </summary>
public static class 输出
{
    /// <summary>
    /// Plays the clip once at the 音效量 volume, 1 when none is stored.
    /// </summary>
    public static void 输出_音效(AudioClip 音效)
    {
        AudioSource.PlayClipAtPoint(音效, Vector3.zero, PlayerPrefs.GetFloat("音效量", 1));
    }

    /// <summary>
    /// Gives the object's unit the named status for the given seconds of game time.
    /// </summary>
    public static void 输出_状态(GameObject 物体, string 状态, float 时间)
    {
        Data_单位主属性 单位 = 物体.GetComponent<Data_单位主属性>();
        switch (状态)
        {
            case "双子向日葵BUFF":
                单位.状态_双子向日葵BUFF = 时间;
                break;
        }
    }
}
