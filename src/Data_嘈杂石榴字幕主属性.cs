using UnityEngine;

/// <summary>
/// The noisy pomegranate's caption: its text image, where it lands and its size.
/// </summary>
public class Data_嘈杂石榴字幕主属性 : MonoBehaviour
{
    public Transform 图像;
    public float Y落点;
    public float 尺寸;
}
