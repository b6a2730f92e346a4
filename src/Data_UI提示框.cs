using UnityEngine;

/// <summary>
/// Notice box that removes itself when 销毁 is called.
/// </summary>
public class Data_UI提示框 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //销毁
    public void 销毁()
    {
        Destroy(gameObject);
    }
}
