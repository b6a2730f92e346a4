using UnityEngine;

/// <summary>
/// Clears the stored stage when the level menu opens.
/// </summary>
public class Data_关卡界面初始化 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.DeleteKey("关卡");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
