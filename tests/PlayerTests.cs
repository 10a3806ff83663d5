using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WasdDriveTheTankWithItsSoundAndEHoldsIt()
    {
        Host.Reset();
        var player = Game.Player();
        var sound = player.AddComponent<AudioSource>();
        player.AddComponent<Ally_Tank_Movement_Sound>();
        var body = player.GetComponent<Rigidbody2D>();
        var animator = player.GetComponent<Animator>();
        Host.Frame();
        Assert.True(animator.GetBool("isIdle"));

        Host.Hold(KeyCode.W);
        Host.Run(1);
        Assert.Equal(0.1f, body.velocity.y, 4);
        Assert.True(player.transform.position.y > 0 && animator.GetBool("isMoving") && sound.isPlaying);
        Host.Release(KeyCode.W);
        Host.Hold(KeyCode.S);
        Host.Run(1);
        Assert.Equal(0.06f, body.velocity.y, 4);
        Host.Release(KeyCode.S);
        Host.Frame();
        Assert.True(animator.GetBool("isIdle") && !sound.isPlaying);

        Host.Hold(KeyCode.A);
        Host.Run(1);
        Assert.Equal(10f, player.transform.rotation.eulerAngles.z, 2);
        Host.Release(KeyCode.A);
        Host.Hold(KeyCode.D);
        Host.Run(2);
        Assert.Equal(350f, player.transform.rotation.eulerAngles.z, 2);

        Host.Hold(KeyCode.E);
        Host.Frame();
        Assert.Equal(0f, animator.speed);
        Assert.Equal(0f, player.GetComponent<PlayerControler>().rotation);
    }

    [Fact]
    public void OilGivesPowerSpeedsForEightSeconds()
    {
        Host.Reset();
        var player = Game.Player();
        var controler = player.GetComponent<PlayerControler>();
        var oil = Game.Add<OilDestroyer>("Oil");
        oil.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        oil.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.Equal(5f, controler.speed);

        player.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.True(oil == null);
        Assert.Equal(8f, controler.speed);
        Assert.Equal(3f, controler.backspeed);
        Assert.True(controler.speedImage.gameObject.activeSelf);
        Host.Run(7.9f);
        Assert.Equal(8f, controler.speed);
        Host.Run(0.2f);
        Assert.Equal(5f, controler.speed);
        Assert.Equal(2f, controler.backspeed);
        Assert.False(controler.speedImage.gameObject.activeSelf);
    }
}
