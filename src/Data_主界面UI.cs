/*
 * Backs the main menu by showing best and current wave counts read from PlayerPrefs. Its public
 * methods start or resume the endless and 我是僵尸 modes, or open a named level scene. Every route
 * writes the level key 关卡 or the wave counters into PlayerPrefs before it calls
 * SceneManager.LoadScene. The endless path runs through 无尽下一波, which turns the stored current wave
 * into a stage name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Data_主界面UI : MonoBehaviour
{
    //无尽最高波数
    public Text 无尽最高波数;
    //我是僵尸最高波数
    public Text 我是僵尸最高波数;
    //我是僵尸当前波数
    public Text 我是僵尸当前波数;
    //无尽_UI_继续游戏
    public Button 无尽_UI_继续游戏;
    //无尽_UI_新游戏
    public Button 无尽_UI_新游戏;
    //我是僵尸_UI_继续游戏
    public Button 我是僵尸_UI_继续游戏;
    //我是僵尸_UI_新游戏
    public Button 我是僵尸_UI_新游戏;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each text and button is optional and null-checked, so one component can serve menus that
        // hold only some of them; the texts are rebuilt from PlayerPrefs every frame.
        if (无尽最高波数 != null)
        {
            无尽最高波数.text = "历史最高： " + PlayerPrefs.GetInt("无尽_最大波数").ToString() + " 波";
        }
        if (无尽_UI_继续游戏 != null)
        {
            // A missing save flag reads as 0, which disables the continue button.
            if (PlayerPrefs.GetInt("无尽存档", 0) == 0)
            {
                无尽_UI_继续游戏.interactable = false;
            }
        }
        if (我是僵尸_UI_继续游戏 != null)
        {
            if (PlayerPrefs.GetInt("我是僵尸存档", 0) == 0)
            {
                我是僵尸_UI_继续游戏.interactable = false;
            }
        }
        if (我是僵尸最高波数 != null)
        {
            我是僵尸最高波数.text = "历史最高： " + PlayerPrefs.GetInt("我是僵尸_最大波数", 0).ToString() + " 波";
        }
        if (我是僵尸当前波数 != null)
        {
            我是僵尸当前波数.text = "当前波数： " + PlayerPrefs.GetInt("我是僵尸_当前波数", 0).ToString() + " 波";
        }
    }
    public void 无尽新游戏()
    {
        PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        PlayerPrefs.SetInt("无尽_当前波数", 1);
        // Starting fresh resets the 霸王蕉 save value and the save flag along with the wave counter.
        PlayerPrefs.SetInt("无尽存档_霸王蕉", 0);
        PlayerPrefs.SetInt("无尽存档", 0);
        SceneManager.LoadScene("场景_无尽_前院白天");
    }
    public void 我是僵尸新游戏()
    {
        PlayerPrefs.SetInt("我是僵尸_当前波数", 1);
        PlayerPrefs.SetInt("我是僵尸存档", 0);
        SceneManager.LoadScene("场景_我是僵尸");
    }

    public void 我是僵尸继续游戏()
    {
        // The saved wave defaults to 1 when no save exists, and this mode loads its scene
        // directly, with no stage lookup.
        PlayerPrefs.SetInt("我是僵尸_当前波数", PlayerPrefs.GetInt("我是僵尸_存档波数",1));
        SceneManager.LoadScene("场景_我是僵尸");
    }
    public void 无尽继续游戏()
    {
        // No default is given here, so a missing 无尽_存档波数 reads as 0. 无尽下一波 then adds one, e.g.
        // saved 7 gives 波 8 and stage 无尽_三阶段3.
        PlayerPrefs.SetInt("无尽_当前波数", PlayerPrefs.GetInt("无尽_存档波数"));
        无尽下一波();
    }
    /// <summary>
    /// 记录波数然后再调用下一波()
    /// </summary>
    /// <param name="波"></param>
    public void 前进波数(int 波)
    {
        // 无尽下一波 reads this value back and adds one, so 前进波数(14) loads 无尽_六阶段1 for wave 15.
        PlayerPrefs.SetInt("无尽_当前波数", 波);
        无尽下一波();
    }
    public void 无尽下一波()
    {
        // The stage comes from the wave after the stored one, e.g. stored 5 gives 波 = 6 and
        // 无尽_三阶段1.
        int 波 = PlayerPrefs.GetInt("无尽_当前波数", 1) + 1;
        // The branches are disjoint and together cover every integer, so exactly one stage is
        // written. Waves up to 2, including 0 or negative values, use 一阶段1.
        if (波 <= 2)
        {
            PlayerPrefs.SetString("关卡", "无尽_一阶段1");
        }
        if (波 == 3)
        {
            PlayerPrefs.SetString("关卡", "无尽_二阶段1");
        }
        if (波 == 4)
        {
            PlayerPrefs.SetString("关卡", "无尽_二阶段2");
        }
        if (波 == 5)
        {
            PlayerPrefs.SetString("关卡", "无尽_二阶段3");
        }
        if (波 == 6)
        {
            PlayerPrefs.SetString("关卡", "无尽_三阶段1");
        }
        if (波 == 7)
        {
            PlayerPrefs.SetString("关卡", "无尽_三阶段2");
        }
        if (波 == 8)
        {
            PlayerPrefs.SetString("关卡", "无尽_三阶段3");
        }
        if (波 == 9)
        {
            PlayerPrefs.SetString("关卡", "无尽_四阶段1");
        }
        if (波 == 10)
        {
            PlayerPrefs.SetString("关卡", "无尽_四阶段2");
        }
        if (波 == 11)
        {
            PlayerPrefs.SetString("关卡", "无尽_四阶段3");
        }
        if (波 == 12)
        {
            PlayerPrefs.SetString("关卡", "无尽_五阶段1");
        }
        if (波 == 13)
        {
            PlayerPrefs.SetString("关卡", "无尽_五阶段2");
        }
        if (波 == 14)
        {
            PlayerPrefs.SetString("关卡", "无尽_五阶段3");
        }
        // From wave 15 each stage holds over a band: 15–19, 20–24, 25–39 and 40–59. After that,
        // 60–89 and 100 and above reuse 六阶段3, and 90–99 reuses 六阶段4.
        if (波 >= 15 && 波 <= 19)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段1");
        }
        if (波 >= 20 && 波 <= 24)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段2");
        }
        if (波 >= 25 && 波 <= 39)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段3");
        }
        if (波 >= 40 && 波 <= 59)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段4");
        }
        if (波 >= 60 && 波 <= 89)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段3");
        }
        if (波 >= 90 && 波 <= 99)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段4");
        }
        if (波 >= 100)
        {
            PlayerPrefs.SetString("关卡", "无尽_六阶段3");
        }
        // The endless scene is loaded only after 关卡 has been written.
        SceneManager.LoadScene("场景_无尽_前院白天");
    }
    public void 切换场景(string 场景)
    {
        SceneManager.LoadScene(场景);
    }
    public void 切换关卡_前院白天(string 关卡)
    {
        // Every 切换关卡_ method stores the given level name under 关卡 and then loads its own fixed
        // scene; only the scene name differs between them.
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_前院白天");
    }
    public void 切换关卡_前院黑夜(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_前院黑夜");
    }
    public void 切换关卡_后院白天(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_后院白天");
    }
    public void 切换关卡_郊外白天(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_郊外白天");
    }
    public void 切换关卡_郊外黑夜(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_郊外黑夜");
    }
    public void 切换关卡_最终之战(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_最终之战");
    }
    public void 切换关卡_郊外黑夜本末倒置(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_关卡_郊外黑夜本末倒置");
    }
    public void 切换关卡_挑战_黄金时间(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_挑战_黄金时间");
    }
    public void 切换关卡_挑战_病毒性扩散(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_挑战_病毒性扩散");
    }
    public void 切换关卡_挑战_蘑菇派对(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_挑战_蘑菇派对");
    }
    public void 切换关卡_挑战_随机大作战(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_挑战_随机大作战");
    }
    public void 切换关卡_挑战_百变史莱姆(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_挑战_百变史莱姆");
    }
    public void 切换关卡_挑战_萝卜坑(string 关卡)
    {
        PlayerPrefs.SetString("关卡", 关卡);
        SceneManager.LoadScene("场景_挑战_萝卜坑");
    }
    public void 退出游戏()
    {
        // Application.Quit has no effect inside the Unity editor, only in a built player.
        Application.Quit();
    }
}
