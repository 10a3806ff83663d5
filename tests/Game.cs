using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's world: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as a level's scene joins them.
static class Game
{
    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static Slider Bar() => Add<Slider>("Slider");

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
