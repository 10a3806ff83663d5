using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GroundTests
{
    [Fact]
    public void MudSlowsThePlayerWhileIn()
    {
        Host.Reset();
        var player = Game.Player();
        var body = player.GetComponent<Rigidbody2D>();
        Game.Place<Mud>(new Vector3(10, 0, 0));
        Host.Frame();
        Assert.Equal(0f, body.drag);

        player.transform.position = new Vector3(9.5f, 0.5f, 0);
        Host.Frame();
        Assert.Equal(4f, body.drag);
        player.transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.Equal(2f, body.drag);
    }

    [Fact]
    public void RiverDrownsThePlayerAfterTimerMaxInside()
    {
        Host.Reset();
        var player = Game.Player();
        var body = player.GetComponent<Rigidbody2D>();
        var river = Game.Place<River>(new Vector3(10, 0, 0));
        river.timerMax = 3;
        river.Player = player;
        river.drownText = Game.Add<Text>("DrownText");
        river.youWillDrown = Game.Add<Text>("YouWillDrown");
        Host.Frame();
        Assert.False(river.drownText.gameObject.activeSelf);

        player.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        Assert.True(river.drownText.gameObject.activeSelf && river.youWillDrown.gameObject.activeSelf);
        Assert.Equal(2.5f, body.drag);
        Host.Run(1.5f);
        Assert.Equal("2", river.drownText.text);

        player.transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.False(river.drownText.gameObject.activeSelf || river.youWillDrown.gameObject.activeSelf);
        Assert.Equal(2f, body.drag);

        player.transform.position = new Vector3(10, 0, 0);
        Host.Run(2.5f);
        Assert.True(player != null);
        Host.Run(0.6f);
        Assert.True(player == null);
    }
}
