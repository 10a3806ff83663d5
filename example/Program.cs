// The start: does the Unity player's part for Level_01. It builds the level as its scene would, then
// plays it with scripted input through the Host: shoot both guards, drive into the base, hold it.
// Everything that happens comes from the game's own scripts.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Main sets these and Play reads them on every frame; Main points target at one guard, then
    /// the next, then the base.
    /// </summary>
    static Transform player, turret, spawner, target;
    static Light_enemy_damage guard1, guard2;
    static Slider capture;

    /// <summary>
    /// The object joins the scene at once and, being active and not a prefab, has WakeUp called on
    /// the new component if it is a MonoBehaviour, so fields set after this call are in place only
    /// by Start, which the next Host.Frame sends.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static Light_enemy_damage Guard(string name, Vector3 position)
    {
        var guard = new GameObject(name);
        guard.transform.position = position;
        guard.AddComponent<Animator>();
        guard.AddComponent<AudioSource>();
        guard.AddComponent<BoxCollider2D>();
        guard.AddComponent<Light_Enemy_Controller>().pivot = new GameObject(name + " pivot").transform;
        var damage = guard.AddComponent<Light_enemy_damage>();
        damage.light_enemy_health_bar = Add<Light_enemy_health_bar>(name + " health bar");
        damage.light_enemy_health_bar.slider = Add<Slider>("Slider");
        damage.light_enemy_health_bar.tank = guard.transform;
        return damage;
    }

    static void Main()
    {
        Host.Reset();
        // A fixed seed gives every run of this program the same random numbers.
        UnityEngine.Random.InitState(1);
        // Outside a frame the load happens at once and empties the scene, so it has to come before
        // anything below is built, or that would be removed.
        SceneManager.LoadScene("Level_01");

        var tank = new GameObject("Player") { tag = "Player" };
        player = tank.transform;
        var body = tank.AddComponent<Rigidbody2D>();
        // With mass 0.01, AddForce raises velocity by force × 0.02 / 0.01, twice the force, and
        // drag 2 divides velocity by 1.04 on each 0.02 s frame.
        body.mass = 0.01f;
        body.drag = 2;
        tank.AddComponent<Animator>();
        tank.AddComponent<BoxCollider2D>();
        var controler = tank.AddComponent<PlayerControler>();
        controler.speedImage = Add<Image>("Speed");
        controler.S_Tank_Available = Add<Text>("S_Tank_Available");
        var damage = tank.AddComponent<Player_damage>();
        damage.ally_health_bar = Add<Ally_health_bar>("Health bar");
        damage.ally_health_bar.slider = Add<Slider>("Slider");
        damage.canvasLowHP = new GameObject("Canvas LowHP");
        damage.repairing = Add<Image>("Repairing");

        // A prefab sits outside the scene: components added to it are not woken, it gets no
        // messages and it survives scene loads, while Instantiate gives live copies.
        var explosion = Host.Prefab("Explosion");
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<Explosion_Sound>();
        explosion.AddComponent<Explosion_Destroyer>();
        var bullet = Host.Prefab("Normal_Ally_Bullet");
        bullet.tag = "Bullet";
        // As a trigger, an overlap gives OnTriggerEnter2D and OnTriggerStay2D rather than
        // OnCollisionEnter2D.
        bullet.AddComponent<CircleCollider2D>().isTrigger = true;
        // The explosion is a different object, so bullets made by Instantiate keep pointing at the
        // explosion prefab; only references to the bullet or its own components are redirected.
        bullet.AddComponent<Normal_Ally_Bullet>().explosion = explosion;

        var shooter = Add<LightTurretShooter>("Turret");
        turret = shooter.transform;
        spawner = new GameObject("Spawner").transform;
        (shooter.normalbulletPrefab, shooter.player, shooter.spawner, shooter.bulletCooldown) = (bullet, player, spawner, 0.5f);
        shooter.audioEmitter = shooter.gameObject.AddComponent<AudioSource>();
        shooter.explosive_bullet_text = Add<Text>("Explosive bullets").gameObject.AddComponent<Explosive_bullet_text>();
        shooter.piercing_bullet_text = Add<Text>("Piercing bullets").gameObject.AddComponent<Piercing_bullet_text>();
        var reload = shooter.gameObject.AddComponent<LightPlayerReload>();
        (reload.shooter, reload.MaxReload) = (shooter, 0.5f);
        (reload.explosive_bullet, reload.piercing_bullet) = (shooter.explosive_bullet_text, shooter.piercing_bullet_text);
        reload.reloadBar = Add<ReloadScript>("Reload bar");
        reload.reloadBar.slider = Add<Slider>("Slider");

        guard1 = Guard("Guard 1", new Vector3(-4, 28, 0));
        guard2 = Guard("Guard 2", new Vector3(4, 28, 0));
        var victory = Add<VictoryCondition>("Base");
        victory.transform.position = new Vector3(0, 30, 0);
        victory.slider = Add<VictorySlider>("Victory slider");
        capture = victory.slider.slider = Add<Slider>("Slider");
        victory.canvasCapture = new GameObject("Canvas capture");
        (victory.enemy1, victory.enemy2) = (guard1.gameObject, guard2.gameObject);

        var camera = Add<Camera>("Main Camera");
        // Camera.main finds only a camera with this tag, and Play needs it to turn the target into
        // a screen point.
        camera.tag = "MainCamera";
        var follow = camera.gameObject.AddComponent<CameraControler>();
        (follow.player, follow.horizontalMargin, follow.verticalMargin) = (tank, new Vector2(-50, 50), new Vector2(-50, 50));

        Play(1);
        foreach (var guard in new[] { guard1, guard2 })
        {
            target = guard.transform;
            // Stops once the guard's component tests false, which Object's bool conversion gives
            // after it is destroyed.
            while (guard)
            {
                // The click lasts one frame, because Host.Frame clears clicks at its end.
                Host.Click(0);
                // Half a second passes between clicks, the same as the shooter's bulletCooldown.
                Play(0.5f);
            }
        }
        target = victory.transform;
        Host.Hold(KeyCode.W);
        // Drives north, checking every 5 frames, until the tank reaches y 26, two short of the
        // guards' line and four short of the base.
        while (player.position.y < 26)
            Play(0.1f);
        Host.Release(KeyCode.W);
        // Play stops early once a load changes the active scene's name, so the next line shows
        // which scene the run ended in.
        Play(30);
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
    }

    // Runs frames, aiming the mouse at the target, with a line for each second of play.
    static void Play(float seconds)
    {
        // The 0.001 margin allows for float rounding in Time.time, which could otherwise just miss
        // end and add one more frame; with it, Play(1) from time 0 runs 50 frames.
        for (var end = Time.time + seconds; Time.time < end - 0.001f && SceneManager.GetActiveScene().name == "Level_01";)
        {
            // In the scene the turret is the tank's child and the spawner the turret's: they go where it goes.
            turret.position = player.position;
            spawner.position = turret.position + turret.up * 1.5f;
            // target is still null during the first second, so the mouse then rests one unit ahead
            // of the turret.
            Host.Point(Camera.main.WorldToScreenPoint(target == null ? turret.position + turret.up : target.position));
            var second = (int)Time.time;
            Host.Frame();
            // Prints only when this frame raised the whole-second part of Time.time.
            if ((int)Time.time > second)
                Console.WriteLine($"{(int)Time.time,3}s  tank {player.position}  guards {guard1.currentHealth} / {guard2.currentHealth}  capture {capture.value} of {capture.maxValue}");
        }
    }
}
