/*
 * Tests the player tank, its turrets and its health by building scene objects through Game, then
 * stepping time and input through Host and checking the resulting physics, animator, UI and spawn
 * state. Every test calls Host.Reset before it creates anything, and it asserts only after a Frame
 * or Run call. Several checks accept a range of values rather than one exact number. The two
 * turret tests run once for each row of the shared Turrets table.
 */
using System;
using System.Linq;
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
        // One frame with no keys held must leave the animator in its idle state.
        Host.Frame();
        Assert.True(animator.GetBool("isIdle"));

        Host.Hold(KeyCode.W);
        Host.Run(1);
        // Holding W for one second gives an upward velocity of 0.1, and holding S for one second
        // gives 0.06, so the two keys are checked as distinct speeds. The fourth argument compares
        // to four decimal places.
        Assert.Equal(0.1f, body.velocity.y, 4);
        Assert.True(player.transform.position.y > 0 && animator.GetBool("isMoving") && sound.isPlaying);
        Host.Release(KeyCode.W);
        Host.Hold(KeyCode.S);
        Host.Run(1);
        Assert.Equal(0.06f, body.velocity.y, 4);
        Host.Release(KeyCode.S);
        Host.Frame();
        // Once every key is released, the animator must return to idle and the engine sound must
        // stop within a single frame.
        Assert.True(animator.GetBool("isIdle") && !sound.isPlaying);

        Host.Hold(KeyCode.A);
        Host.Run(1);
        // A turns the tank at 10 degrees per second. A is released before D is held, and D held
        // for two seconds turns back 20 degrees. That gives -10, and because eulerAngles reports 0
        // to 360, it reads as 350.
        Assert.Equal(10f, player.transform.rotation.eulerAngles.z, 2);
        Host.Release(KeyCode.A);
        Host.Hold(KeyCode.D);
        Host.Run(2);
        Assert.Equal(350f, player.transform.rotation.eulerAngles.z, 2);

        // Holding E freezes the tank, so both the animator speed and the controller's rotation
        // drop to zero. The same key blocks turret fire in TurretTests.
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
        // The oil pickup sits five units along x, so it is not collected until the player is moved
        // onto it. The first frame confirms the base forward speed of 5.
        var oil = Game.Place<OilDestroyer>(new Vector3(5, 0, 0));
        Host.Frame();
        Assert.Equal(5f, controler.speed);

        player.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.True(oil == null);
        // Collecting oil destroys the pickup, raises forward speed from 5 to 8 and reverse from 2
        // to 3, and shows the speed icon.
        Assert.Equal(8f, controler.speed);
        Assert.Equal(3f, controler.backspeed);
        Assert.True(controler.speedImage.gameObject.activeSelf);
        // The boost lasts eight seconds: speed is still 8 at 7.9 s, and by 8.1 s it is back to 5
        // and 2 with the icon hidden.
        Host.Run(7.9f);
        Assert.Equal(8f, controler.speed);
        Host.Run(0.2f);
        Assert.Equal(5f, controler.speed);
        Assert.Equal(2f, controler.backspeed);
        Assert.False(controler.speedImage.gameObject.activeSelf);
    }
}

public class TurretTests
{
    /// <summary>
    /// Each row pairs a turret shooter type with its reload type and bullet type, so both theories
    /// below run three times.
    /// </summary>
    public static readonly TheoryData<Type, Type, Type> Turrets = new TheoryData<Type, Type, Type>
    {
        { typeof(LightTurretShooter), typeof(LightPlayerReload), typeof(Normal_Ally_Bullet) },
        { typeof(MediumTurretShooter), typeof(MediumPlayerReload), typeof(Medium_Ally_Bullet) },
        { typeof(HeavyTurretShooter), typeof(HeavyPlayerReload), typeof(Heavy_Ally_Bullet) },
    };

    /// <summary>
    /// Counts live objects tagged Bullet, which tells whether a click actually spawned a shot.
    /// </summary>
    static int Bullets => GameObject.FindGameObjectsWithTag("Bullet").Length;

    [Theory]
    [MemberData(nameof(Turrets))]
    public void TurretAimsFiresItsBulletAfterTheCooldownAndReloads(Type shooterType, Type reloadType, Type bulletType)
    {
        Host.Reset();
        Game.MainCamera();
        var shooter = Game.Turret(shooterType, reloadType, bulletType, Game.Player());
        // A 0.5 second cooldown and a spawner 1.5 units up produce the fixed numbers checked
        // below. The Run that follows matches that cooldown before the first click.
        shooter.bulletCooldown = 0.5f;
        shooter.spawner.position = new Vector3(0, 1.5f, 0);
        var rotation = Game.Add<TurretRotation>("Cannon");
        var bar = GameObject.Find("ReloadBar").GetComponent<ReloadScript>().slider;
        Host.Run(0.5f);

        // Aiming at (3, 4) gives a direction of length 5, which normalises to (0.6, 0.8). The
        // cannon angle of 53.13 is atan2(4, 3) in degrees.
        Game.Aim(new Vector3(3, 4, 0));
        Host.Click(0);
        Host.Frame();
        Transform turret = shooter.transform;
        Assert.Equal(new Vector3(0.6f, 0.8f, 0), turret.up);
        Assert.Equal(53.13f, rotation.transform.rotation.eulerAngles.z, 2);
        var bullet = GameObject.FindGameObjectsWithTag("Bullet")[0];
        // The bullet component type changes with each row, so its direction field is read through
        // dynamic.
        Assert.Equal(new Vector3(0.6f, 0.8f, 0), ((dynamic)Game.Get(bullet, bulletType)).direction);
        Assert.Same(shooter.shooting_sound, shooter.audioEmitter.lastPlayed);
        Host.Frame();
        // One frame after the shot, the reload bar has reached 0.02. The bullet has moved from (0,
        // 1.5) by (0.15, 0.2), which is 0.25 units along (0.6, 0.8).
        Assert.Equal(0.02f, bar.value, 3);
        Assert.Equal(new Vector3(0.15f, 1.7f, 0), bullet.transform.position);

        // A second click inside the cooldown spawns nothing. After one second the bar is full, yet
        // holding E still blocks the shot until the key is released.
        Host.Click(0);
        Host.Frame();
        Assert.Equal(1, Bullets);
        Host.Run(1);
        Assert.Equal(1f, bar.value);
        Host.Hold(KeyCode.E);
        Host.Click(0);
        Host.Frame();
        Assert.Equal(1, Bullets);
        Host.Release(KeyCode.E);
        Host.Click(0);
        Host.Frame();
        Assert.Equal(2, Bullets);
    }

    [Theory]
    [MemberData(nameof(Turrets))]
    public void AmmoKeysSwitchOnlyWithAmmoAndFallBackToNormalAtZero(Type shooterType, Type reloadType, Type bulletType)
    {
        Host.Reset();
        Game.MainCamera();
        var shooter = Game.Turret(shooterType, reloadType, bulletType, Game.Player());
        Explosive_bullet_text explosive = shooter.explosive_bullet_text;
        Piercing_bullet_text piercing = shooter.piercing_bullet_text;
        Bullet_type type = shooter.bullet_type;
        // Two explosive rounds and one piercing round let this test spend the piercing count down
        // to zero.
        explosive.total_amount = 2;
        piercing.total_amount = 1;
        Host.Frame();
        Assert.Equal("Explosive bullets: 2", explosive.explosive_bullets.text);

        Game.Press(KeyCode.Alpha2);
        Assert.Equal("Current bullet:\nExplosive bullet", type.bullet_type.text);
        Assert.True(type.explosive_bullet.enabled && !type.normal_bullet.enabled);
        Game.Press(KeyCode.Alpha1);
        Assert.Equal("Current bullet:\nNormal bullet", type.bullet_type.text);

        // Alpha3 selects piercing, and firing the single round spawns a PiercingBullet clone. The
        // count drops to 0 and the selection falls back to normal, after which Alpha3 no longer
        // selects piercing.
        Game.Press(KeyCode.Alpha3);
        Assert.True(shooter.piercing_bullet && type.piercing_bullet.enabled);
        Host.Click(0);
        Host.Frame();
        Assert.NotNull(GameObject.Find("PiercingBullet(Clone)"));
        Assert.Equal("Piercing bullets: 0", piercing.piercing_bullets.text);
        Assert.True(shooter.normal_bullet && type.normal_bullet.enabled && !type.piercing_bullet.enabled);
        Game.Press(KeyCode.Alpha3);
        Assert.False(shooter.piercing_bullet);

        // Explosive stays selected after a shot while rounds remain, and the count goes from 2 to
        // 1.
        Game.Press(KeyCode.Alpha2);
        Host.Run(0.1f);
        Host.Click(0);
        Host.Frame();
        Assert.NotNull(GameObject.Find("ExplosiveBullet(Clone)"));
        Assert.Equal(1, explosive.total_amount);
        Assert.True(shooter.explosive_bullet);
    }
}

public class HealthTests
{
    [Fact]
    public void BulletsMinesRamsAndBlitzHurtAndTheSecondLifeRefills()
    {
        Host.Reset();
        var player = Game.Player();
        var damage = player.GetComponent<Player_damage>();
        // Mine damage is pinned to 30 so that the mine step is an exact subtraction. The bar
        // starts at the 200 maximum.
        damage.MineDamage = 30;
        var bar = damage.ally_health_bar.slider;
        Host.Frame();
        Assert.Equal(200f, bar.value);

        var bullet = Game.Place<Normal_Enemy_Bullet>(new Vector3());
        Host.Frame();
        Assert.True(bullet == null);
        // A normal enemy bullet is destroyed on contact and costs between 15 and 24 health, and
        // the bar mirrors the new value.
        Assert.InRange(damage.currentHealth, 176, 185);
        Assert.Equal(damage.currentHealth, bar.value);
        var health = damage.currentHealth;
        Game.Place<Mine_behaviour>(new Vector3()).player = player.transform;
        Host.Frame();
        // The mine costs exactly 30, and the car bomb placed with trigger: false costs a further
        // 50, leaving health - 80.
        Assert.Equal(health - 30, damage.currentHealth);
        Game.Place<Car_bomb_behaviour>(new Vector3(), trigger: false);
        Host.Frame();
        Assert.Equal(health - 80, damage.currentHealth);
        // A blitz area left for 1.5 seconds costs between 10 and 38. A second area over three
        // 3-second frames costs between 10 and 57.
        var blitz = Game.Place<Blitz_Area>(new Vector3());
        Host.Run(1.5f);
        UnityEngine.Object.Destroy(blitz.gameObject);
        Assert.InRange(health - 80 - damage.currentHealth, 10, 38);
        health = damage.currentHealth;
        Game.Place<Blitz_Area>(new Vector3());
        for (var i = 0; i < 3; i++)
            Host.Frame(3f);
        Assert.InRange(health - damage.currentHealth, 10, 57);

        // At 10 health, one bullet ends the first life: heart2 is disabled, and health and bar
        // refill to 200. The same hit at 10 again disables heart1 and destroys the player, which
        // Unity's == null then reports.
        damage.currentHealth = 10;
        Game.Place<Normal_Enemy_Bullet>(new Vector3());
        Host.Frame();
        Assert.False(damage.hearts_destroyer.heart2.enabled);
        Assert.Equal(200, damage.currentHealth);
        Assert.Equal(200f, bar.value);
        damage.currentHealth = 10;
        Game.Place<Normal_Enemy_Bullet>(new Vector3());
        Host.Frame();
        Assert.False(damage.hearts_destroyer.heart1.enabled);
        Assert.True(player == null);
    }

    [Fact]
    public void RepairWhileEHeldAndLowHpCanvasAndPulse()
    {
        Host.Reset();
        var damage = Game.Player().GetComponent<Player_damage>();
        // The low-HP threshold is 50 and the repair amount is 20. Health of exactly 50 already
        // shows the low-HP canvas, so the threshold is inclusive.
        damage.MinHealth = 50;
        damage.RepairHealth = 20;
        var low = Game.Add<LowHP>("LowHP");
        low.back = Game.Add<RawImage>("Back");
        Host.Frame();
        Assert.False(damage.canvasLowHP.activeSelf);
        damage.currentHealth = 50;
        Host.Frame();
        Assert.True(damage.canvasLowHP.activeSelf);

        // Repair needs E held for about three seconds: health is still 50 at 2.9 s and 70 at 3.1
        // s, which is above the threshold and hides the canvas. The repairing indicator clears one
        // frame after release.
        Host.Hold(KeyCode.E);
        Host.Run(2.9f);
        Assert.Equal(50, damage.currentHealth);
        Assert.True(damage.repairing.enabled);
        Host.Run(0.2f);
        Assert.Equal(70, damage.currentHealth);
        Assert.False(damage.canvasLowHP.activeSelf);
        Host.Release(KeyCode.E);
        Host.Frame();
        Assert.False(damage.repairing.enabled);

        // Over 600 frames, the low-HP backdrop alpha swings between 0 and 1, rising at frame 300
        // and falling at frame 550.
        var alphas = new System.Collections.Generic.List<float>();
        for (var i = 0; i < 600; i++)
        {
            Host.Frame();
            alphas.Add(low.back.color.a);
        }
        Assert.InRange(alphas.Min(), -0.01f, 0.01f);
        Assert.InRange(alphas.Max(), 0.99f, 1.01f);
        Assert.True(alphas[300] > alphas[299] && alphas[550] < alphas[549]);
        // Repair is capped at the maximum, so 190 plus 20 ends at 200.
        damage.currentHealth = 190;
        Host.Hold(KeyCode.E);
        Host.Run(3.1f);
        Assert.Equal(200, damage.currentHealth);
    }

    [Fact]
    public void CameraFollowsWithinMarginsAndBarsHoverUpright()
    {
        Host.Reset();
        var player = Game.Player(new Vector3(2, 1, 0));
        var special = new GameObject("Special");
        var camera = Game.MainCamera().gameObject.AddComponent<CameraControler>();
        camera.player = player;
        camera.special = special;
        camera.horizontalMargin = new Vector2(-20, 20);
        camera.verticalMargin = new Vector2(-10, 10);
        Host.Frame();
        // The camera copies the player's x and y at a fixed z of -15 and clamps them to the
        // margins, so a player at (50, -50) puts the camera at (20, -10).
        Assert.Equal(new Vector3(2, 1, -15), camera.transform.position);
        player.transform.position = new Vector3(50, -50, 0);
        Host.Frame();
        Assert.Equal(new Vector3(20, -10, -15), camera.transform.position);
        // With the player inactive, the camera follows the special object instead.
        player.SetActive(false);
        special.transform.position = new Vector3(-4, 2, 0);
        Host.Frame();
        Assert.Equal(new Vector3(-4, 2, -15), camera.transform.position);

        var tank = new GameObject("Tank");
        tank.transform.position = new Vector3(3, 3, 0);
        // Each health bar type keeps its 30 degree rotation until a Billboard is added. After
        // that, the bar sits 1.3 above the tank at (3, 4.3) and stands upright.
        foreach (var type in new[] { typeof(Light_enemy_health_bar), typeof(Medium_E_Health_Bar), typeof(Heavy_E_Health_Bar), typeof(Special_Tank_Health_Bar) })
        {
            dynamic bar = Game.Add(new GameObject("Bar"), type);
            bar.tank = tank.transform;
            bar.transform.rotation = Quaternion.Euler(0, 0, 30);
            Host.Run(0.5f);
            Assert.Equal(30f, bar.transform.rotation.eulerAngles.z, 2);
            bar.gameObject.AddComponent<Billboard>();
            Host.Frame();
            Transform hovering = bar.transform;
            Assert.True(Vector3.Distance(new Vector3(3, 4.3f, 0), hovering.position) < 0.01f);
            Assert.Equal(0f, hovering.rotation.eulerAngles.z, 2);
        }
    }
}
