using UnityEngine;

/// <summary>
/// The vine's shield, cancelled when its stance is switched.
/// </summary>
public class AI_美须藤ai : MonoBehaviour
{
    public GameObject 护盾;

    /// <summary>
    /// Removes the shield, if there is one.
    /// </summary>
    public void 取消护盾()
    {
        if (护盾 != null)
        {
            Destroy(护盾);
            护盾 = null;
        }
    }
}
