using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's world: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as a level's scene joins them.
static class Game
{
    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static Component Add(GameObject go, Type script) => (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);

    public static Component Get(GameObject go, Type script) => (Component)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(script).Invoke(go, null);

    public static Slider Bar() => Add<Slider>("Slider");

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // A script on its own object with a box collider (a trigger unless said) and, where it has one, an explosion.
    public static T Place<T>(Vector3 position, bool trigger = true) where T : MonoBehaviour, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = position;
        go.AddComponent<Animator>();
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        var script = go.AddComponent<T>();
        typeof(T).GetField("explosion")?.SetValue(script, Explosion());
        return script;
    }

    public static void Press(KeyCode key)
    {
        Host.Hold(key);
        Host.Frame();
        Host.Release(key);
    }

    public static Camera MainCamera()
    {
        var camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -15);
        return camera;
    }

    public static void Aim(Vector3 world) => Host.Point(Camera.main.WorldToScreenPoint(world));

    public static GameObject Explosion()
    {
        var explosion = Host.Prefab("Explosion");
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<Explosion_Sound>().explosion_sound = AudioClip.Create("Explosion", 22050, 1, 44100, false);
        explosion.AddComponent<Explosion_Destroyer>();
        return explosion;
    }

    // A bullet or pickup prefab: its script, a trigger collider and, where the script has one, an explosion.
    public static GameObject Prefab(string name, Type script, string tag = "Bullet")
    {
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<CircleCollider2D>().isTrigger = true;
        var component = Add(prefab, script);
        script.GetField("explosion")?.SetValue(component, Explosion());
        return prefab;
    }

    static T Counter<T>() where T : Component, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.AddComponent<Text>();
        return go.AddComponent<T>();
    }

    // The player's turret: a shooter with its bullets, ammo texts and bullet type, and its reload bar.
    public static dynamic Turret(Type shooterType, Type reloadType, Type bulletType, GameObject player)
    {
        var turret = new GameObject("Turret");
        dynamic shooter = Add(turret, shooterType);
        shooter.audioEmitter = turret.AddComponent<AudioSource>();
        shooter.shooting_sound = AudioClip.Create("Shot", 22050, 1, 44100, false);
        shooter.normalbulletPrefab = Prefab("NormalBullet", bulletType);
        shooter.explosivebulletPrefab = Prefab("ExplosiveBullet", typeof(Explosive_bullet));
        shooter.piercingbulletPrefab = Prefab("PiercingBullet", typeof(Piercing_bullet));
        shooter.player = player.transform;
        shooter.spawner = new GameObject("Spawner").transform;
        shooter.explosive_bullet_text = Counter<Explosive_bullet_text>();
        shooter.piercing_bullet_text = Counter<Piercing_bullet_text>();
        var type = Add<Bullet_type>("Bullet_type");
        type.bullet_type = Add<Text>("Current");
        type.normal_bullet = Add<Image>("Normal");
        type.explosive_bullet = Add<Image>("Explosive");
        type.piercing_bullet = Add<Image>("Piercing");
        shooter.bullet_type = type;
        dynamic reload = Add(turret, reloadType);
        reload.MaxReload = 1f;
        reload.reloadBar = Add<ReloadScript>("ReloadBar");
        reload.reloadBar.slider = Bar();
        reload.shooter = shooter;
        reload.explosive_bullet = shooter.explosive_bullet_text;
        reload.piercing_bullet = shooter.piercing_bullet_text;
        return shooter;
    }

    // The player's tank with its controller, body, damage and UI.
    public static GameObject Player(Vector3 position = default)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = position;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        var controler = player.AddComponent<PlayerControler>();
        controler.speedImage = Add<Image>("Speed");
        controler.S_Tank_Available = Add<Text>("S_Tank_Available");
        var damage = player.AddComponent<Player_damage>();
        damage.ally_health_bar = Add<Ally_health_bar>("HealthBar");
        damage.ally_health_bar.slider = Bar();
        damage.hearts_destroyer = Add<Hearts_destroyer>("Hearts");
        damage.hearts_destroyer.heart1 = Add<Image>("Heart1");
        damage.hearts_destroyer.heart2 = Add<Image>("Heart2");
        damage.hearts_creator = damage.hearts_destroyer.gameObject.AddComponent<Hearts_creator>();
        damage.hearts_creator.heart2 = damage.hearts_destroyer.heart2;
        damage.canvasLowHP = new GameObject("LowHP");
        damage.repairing = Add<Image>("Repairing");
        return player;
    }
}
