/*
 * Checks the menu scene built by 场景构建: stored records appear in its texts and buttons, and its
 * calls switch scenes and rewrite the stored progress. Each test sets PlayerPrefs before loading
 * because the menu reads them when it starts. It then drives the menu through 执行 commands and
 * checks the scene name, prefs and UI manager that follow.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu scene.
/// </summary>
public class 主界面测试 : 场景测试
{
    [Fact]
    public void 记录与继续按钮()
    {
        PlayerPrefs.SetInt("无尽_最大波数", 12);
        PlayerPrefs.SetInt("我是僵尸_最大波数", 7);
        PlayerPrefs.SetInt("我是僵尸_当前波数", 3);
        PlayerPrefs.SetInt("我是僵尸存档", 1);
        载入(场景构建.主界面);
        Assert.Equal("历史最高： 12 波", 查找("无尽最高波数").GetComponent<Text>().text);
        Assert.Equal("历史最高： 7 波", 查找("我是僵尸最高波数").GetComponent<Text>().text);
        Assert.Equal("当前波数： 3 波", 查找("我是僵尸当前波数").GetComponent<Text>().text);
        // No 无尽存档 is stored here, so only the 我是僵尸 continue button, whose 存档 is 1, is enabled.
        Assert.False(查找("无尽_UI_继续游戏").GetComponent<Button>().interactable);
        Assert.True(查找("我是僵尸_UI_继续游戏").GetComponent<Button>().interactable);
    }

    [Fact]
    public void 无尽新游戏()
    {
        PlayerPrefs.SetInt("无尽存档", 1);
        PlayerPrefs.SetInt("无尽_当前波数", 9);
        载入(场景构建.主界面);
        执行("call 主界面 无尽新游戏");
        Assert.Equal("场景_无尽_前院白天", 场景);
        Assert.Equal("无尽_一阶段1", PlayerPrefs.GetString("关卡"));
        Assert.Equal(1, PlayerPrefs.GetInt("无尽_当前波数"));
        // The -1 default makes these assertions fail if the key is missing, so they show that a 0
        // was written.
        Assert.Equal(0, PlayerPrefs.GetInt("无尽存档", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("无尽存档_霸王蕉", -1));
        Assert.True(M.无尽模式);
    }

    [Fact]
    public void 无尽继续与前进波数()
    {
        PlayerPrefs.SetInt("无尽_存档波数", 5);
        载入(场景构建.主界面);
        执行("call 主界面 无尽继续游戏");
        Assert.Equal("场景_无尽_前院白天", 场景);
        Assert.Equal(5, PlayerPrefs.GetInt("无尽_当前波数"));
        // A saved wave of 5 maps to 无尽_三阶段1, and moving ahead to wave 40 gives 无尽_六阶段4.
        Assert.Equal("无尽_三阶段1", PlayerPrefs.GetString("关卡"));
        // The menu is loaded again because the previous call moved to the battle scene.
        载入(场景构建.主界面);
        执行("call 主界面 前进波数 40");
        Assert.Equal(40, PlayerPrefs.GetInt("无尽_当前波数"));
        Assert.Equal("无尽_六阶段4", PlayerPrefs.GetString("关卡"));
    }

    [Fact]
    public void 我是僵尸新游戏与继续()
    {
        PlayerPrefs.SetInt("我是僵尸存档", 1);
        载入(场景构建.主界面);
        执行("call 主界面 我是僵尸新游戏");
        Assert.Equal("场景_我是僵尸", 场景);
        Assert.Equal(1, PlayerPrefs.GetInt("我是僵尸_当前波数"));
        Assert.Equal(0, PlayerPrefs.GetInt("我是僵尸存档", -1));
        PlayerPrefs.SetInt("我是僵尸_存档波数", 4);
        载入(场景构建.主界面);
        执行("call 主界面 我是僵尸继续游戏");
        Assert.Equal("场景_我是僵尸", 场景);
        Assert.Equal(4, PlayerPrefs.GetInt("我是僵尸_当前波数"));
    }

    [Fact]
    public void 关卡与挑战选择()
    {
        载入(场景构建.主界面);
        执行("call 主界面 切换关卡_前院黑夜 关卡_2");
        Assert.Equal("场景_关卡_前院黑夜", 场景);
        Assert.Equal("关卡_2", PlayerPrefs.GetString("关卡"));
        Assert.Equal("关卡_2", M.UI_关卡名称.text);
        载入(场景构建.主界面);
        执行("call 主界面 切换关卡_挑战_萝卜坑 挑战_萝卜坑");
        Assert.Equal("场景_挑战_萝卜坑", 场景);
        Assert.Equal("萝卜坑", M.挑战关卡标签);
        载入(场景构建.主界面);
        执行("call 主界面 切换场景 场景_沙盒");
        Assert.Equal("场景_沙盒", 场景);
    }

    [Fact]
    public void 退出游戏()
    {
        载入(场景构建.主界面);
        执行("call 主界面 退出游戏");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void 打开关卡界面清除关卡()
    {
        PlayerPrefs.SetString("关卡", "关卡_5");
        载入(场景构建.主界面);
        // The level survives the load because 关卡界面 is built inactive; it is only cleared once the
        // panel is activated.
        Assert.Equal("关卡_5", PlayerPrefs.GetString("关卡"));
        执行("call 关卡界面 SetActive true");
        Assert.Equal("", PlayerPrefs.GetString("关卡"));
    }

    [Fact]
    public void 提示框销毁()
    {
        载入(场景构建.主界面);
        GameObject 提示框 = 查找("提示框");
        执行("call 提示框 销毁");
        Assert.True(提示框 == null);
    }
}
