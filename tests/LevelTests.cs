using UnityEngine;
using Xunit;

/// <summary>Level rules and menus: GameController, navigator, GunManager and the level screens.</summary>
public class LevelTests : SceneTest
{
    [Fact]
    public void LevelStartHidesPanelsAndCountsEnemiesFromTheSceneName()
    {
        var controller = Level("level 3");

        Assert.False(controller.PausePanel.activeSelf);
        Assert.True(controller.tck_canvas.activeSelf);
        Assert.False(controller.Level_clr.activeSelf);
        Assert.False(controller.Level_fail.activeSelf);
        Assert.Equal(100f, GameController.playerHealth);
        Assert.Equal(8, GameController.enemykilled);
        Assert.False(controller.check);
    }
}
