using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void CapturingTheBaseWithBothGuardsDownWins()
    {
        Host.Reset();
        SceneManager.LoadScene("Level_01");
        var player = Game.Player();
        var victory = Game.Add<VictoryCondition>("Base");
        victory.transform.position = new Vector3(30, 0, 0);
        victory.slider = Game.Add<VictorySlider>("VictorySlider");
        victory.slider.slider = Game.Bar();
        victory.canvasCapture = new GameObject("CanvasCapture");
        victory.enemy1 = new GameObject("Guard1");
        victory.enemy2 = new GameObject("Guard2");
        Host.Frame();
        Assert.Equal(15f, victory.slider.slider.maxValue);
        Assert.False(victory.canvasCapture.activeSelf);

        player.transform.position = new Vector3(25, 0, 0);
        UnityEngine.Object.Destroy(victory.enemy1);
        Host.Run(2);
        Assert.True(victory.canvasCapture.activeSelf);
        Assert.Equal(0, victory.ReloadTime);
        UnityEngine.Object.Destroy(victory.enemy2);
        Host.Run(5);
        Assert.Equal(4f, victory.slider.slider.value);

        player.transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.False(victory.canvasCapture.activeSelf);
        player.transform.position = new Vector3(25, 0, 0);
        Host.Run(1);
        Assert.Equal(0, victory.ReloadTime);
        Host.Run(13.9f);
        Assert.Equal("Level_01", Game.Scene);
        Host.Run(0.2f);
        Assert.Equal("TemporalVictoryScene", Game.Scene);
    }

    [Fact]
    public void SurvivingTheCountdownInTheZoneWins()
    {
        Host.Reset();
        SceneManager.LoadScene("Level_02");
        var player = Game.Player();
        var zone = Game.Add<SecondVictoryCondition>("Zone");
        zone.transform.position = new Vector3(50, 0, 0);
        zone.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        zone.StartingTime = 10;
        zone.doortile = new GameObject("DoorTile");
        zone.timeLeft = Game.Add<Text>("TimeLeft");
        zone.zero = Game.Add<Text>("Zero");
        Host.Frame();
        Assert.Equal("10", zone.timeLeft.text);
        Assert.False(zone.zero.gameObject.activeSelf);

        Host.Run(4.9f);
        Assert.Equal("6", zone.timeLeft.text);
        Assert.True(zone.doortile != null);
        Host.Run(0.2f);
        Assert.True(zone.doortile == null);
        Host.Run(5);
        Assert.True(zone.zero.gameObject.activeSelf && !zone.timeLeft.gameObject.activeSelf);
        Assert.Equal("Level_02", Game.Scene);

        player.transform.position = new Vector3(50, 0, 0);
        Host.Frame();
        Assert.Equal("TemporalVictoryScene", Game.Scene);
    }

    [Fact]
    public void DestroyingTheTenEnemiesWins()
    {
        Host.Reset();
        SceneManager.LoadScene("Level_03");
        var condition = Game.Add<ThirdVictoryCondition>("ThirdVictoryCondition");
        condition.enemyText = Game.Add<Text>("EnemyText");
        var enemies = new GameObject[10];
        for (var i = 0; i < 10; i++)
        {
            enemies[i] = new GameObject("Enemy");
            typeof(ThirdVictoryCondition).GetField("enemy" + (i + 1)).SetValue(condition, enemies[i]);
        }
        Host.Frame();
        Assert.Equal("10", condition.enemyText.text);

        for (var i = 0; i < 9; i++)
            UnityEngine.Object.Destroy(enemies[i]);
        Host.Run(0.04f);
        Assert.Equal("1", condition.enemyText.text);
        Assert.Equal("Level_03", Game.Scene);
        UnityEngine.Object.Destroy(enemies[9]);
        Host.Run(0.04f);
        Assert.Equal("TemporalVictoryScene", Game.Scene);
    }
}
