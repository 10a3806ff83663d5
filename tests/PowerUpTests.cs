/*
 * Tests the power-up spawner and the pickups it produces: ammo, extra life, oil, blitz and the
 * special tank. Three of the tests seed Unity's Random before the steps they check. Each test
 * builds objects and prefabs through Game, then steps time and input with Host and checks what was
 * spawned, destroyed or enabled. Pickups are collected by placing them on the player or by moving
 * the player onto them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PowerUpTests
{
    [Fact]
    public void SpawnerPutsOneOfFivePowerUpsAtOneOfTwelvePointsEveryTenSeconds()
    {
        Host.Reset();
        // Seeding makes the spawner's choice of type and point repeatable from run to run.
        Random.InitState(5);
        var spawner = Game.Add<Power_ups_spawner>("Power_ups_spawner");
        spawner.explosive_bullet = Game.Prefab("Explosive", typeof(Explosive_bullet_power_up), "PowerUp");
        spawner.piercing_bullet = Game.Prefab("Piercing", typeof(Piercing_bullet_power_up), "PowerUp");
        spawner.blitz_attack = Game.Prefab("Blitz", typeof(Blitz_Object), "PowerUp");
        spawner.extra_life = Game.Prefab("Life", typeof(life), "PowerUp");
        spawner.oil = Game.Prefab("Oil", typeof(OilDestroyer), "PowerUp");
        // Creates twelve spawn points at x = 10, 20, up to 120. Reflection assigns them to
        // spawnpoint1 through spawnpoint12 by name, so a missing field would make GetField return
        // null and SetValue throw.
        var points = Enumerable.Range(1, 12).Select(i => new Vector3(i * 10, 0, 0)).ToArray();
        for (var i = 1; i <= 12; i++)
        {
            var point = new GameObject("Point").transform;
            point.position = points[i - 1];
            typeof(Power_ups_spawner).GetField("spawnpoint" + i).SetValue(spawner, point);
        }
        // One power-up appears on the first frame and the next only after ten seconds, so there is
        // one at 9.9 s and two at 10.1 s.
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("PowerUp"));
        Host.Run(9.9f);
        Assert.Single(GameObject.FindGameObjectsWithTag("PowerUp"));
        Host.Run(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("PowerUp").Length);

        // Another 200 seconds reaches 210.1 s, giving the first spawn plus 21 timed ones, 22 in
        // all. All five prefab names appear, and each power-up sits within 2 units of a spawn
        // point.
        Host.Run(200);
        var spawned = GameObject.FindGameObjectsWithTag("PowerUp");
        Assert.Equal(22, spawned.Length);
        Assert.Equal(5, spawned.Select(p => p.name).Distinct().Count());
        Assert.All(spawned, p => Assert.Contains(points, q => System.Math.Abs(p.transform.position.x - q.x) <= 2 && System.Math.Abs(p.transform.position.y) <= 2));
    }

    [Fact]
    public void AmmoAndLifePickupsVanishAndGiveTheirPower()
    {
        Host.Reset();
        Random.InitState(6);
        var player = Game.Player();
        var bullets = player.AddComponent<Bullets_controller>();
        bullets.explosive_bullet = new GameObject("Explosive").AddComponent<Text>().gameObject.AddComponent<Explosive_bullet_text>();
        bullets.piercing_bullet = new GameObject("Piercing").AddComponent<Text>().gameObject.AddComponent<Piercing_bullet_text>();
        var damage = player.GetComponent<Player_damage>();
        // This life pickup is placed at x = 20, away from the origin where later pickups are
        // collected. Its scale pulses from 0.5 at 2 s to 1 at 4 s.
        var pulsing = Game.Place<life>(new Vector3(20, 0, 0));
        Host.Run(2);
        Assert.Equal(0.5f, pulsing.transform.localScale.x, 3);
        Host.Run(2);
        Assert.Equal(1f, pulsing.transform.localScale.x, 3);

        // Both ammo pickups at the origin vanish in one frame and each adds between 2 and 4
        // rounds. The piercing label shows the new total.
        var explosive = Game.Place<Explosive_bullet_power_up>(new Vector3());
        var piercing = Game.Place<Piercing_bullet_power_up>(new Vector3());
        Host.Frame();
        Assert.True(explosive == null && piercing == null);
        Assert.InRange(bullets.explosive_bullet.total_amount, 2, 4);
        Assert.Equal("Piercing bullets: " + bullets.piercing_bullet.total_amount, bullets.piercing_bullet.piercing_bullets.text);
        Assert.InRange(bullets.piercing_bullet.total_amount, 2, 4);

        // 200 damage from full health uses up the second life and disables heart2. Collecting a
        // life re-enables it, so the next 200 damage is survived.
        damage.Damage(200);
        Assert.False(damage.hearts_destroyer.heart2.enabled);
        var extra = Game.Place<life>(new Vector3());
        Host.Frame();
        Assert.True(extra == null && damage.hearts_destroyer.heart2.enabled);
        damage.Damage(200);
        Host.Frame();
        Assert.True(player != null);
        // Two more lives collected together leave a spare, so another 200 damage ends with health
        // refilled to 200.
        Game.Place<life>(new Vector3());
        Game.Place<life>(new Vector3());
        Host.Frame();
        damage.Damage(200);
        Assert.Equal(200, damage.currentHealth);
    }

    [Fact]
    public void BlitzPickupEnablesARightClickAreaThatHurtsTanksInside()
    {
        Host.Reset();
        Game.MainCamera();
        var player = Game.Player();
        var blitz = player.AddComponent<Blitz_Controller>();
        blitz.Blitz_Available = Game.Add<Text>("Blitz_Available");
        blitz.blitz = player.transform;
        blitz.blitzDamageArea = Host.Prefab("Blitz_Area");
        blitz.blitzDamageArea.AddComponent<Blitz_Area>();
        var area = blitz.blitzDamageArea.AddComponent<BoxCollider2D>();
        area.size = new Vector2(3, 3);
        area.isTrigger = true;
        var tank = new GameObject("Enemy");
        tank.transform.position = new Vector3(6, 3, 0);
        tank.AddComponent<BoxCollider2D>();
        var health = tank.AddComponent<Light_enemy_damage>();
        health.light_enemy_health_bar = Game.Add<Light_enemy_health_bar>("Bar");
        health.light_enemy_health_bar.slider = Game.Bar();
        health.light_enemy_health_bar.tank = tank.transform;
        // While uncollected, the blitz pickup turns 6 degrees and reaches scale 0.975 after 0.5 s,
        // and the availability text stays hidden.
        var pickup = Game.Place<Blitz_Object>(new Vector3(-5, 0, 0));
        Host.Run(0.5f);
        Assert.Equal(6f, pickup.transform.rotation.eulerAngles.z, 1);
        Assert.Equal(0.975f, pickup.transform.localScale.x, 3);
        Assert.False(blitz.Blitz_Available.gameObject.activeSelf);

        // Moving the player onto the pickup and running 0.04 s collects it, sets blitzActive and
        // shows the Blitz_Available text.
        player.transform.position = new Vector3(-5, 0, 0);
        Host.Run(0.04f);
        Assert.True(pickup == null && blitz.blitzActive && blitz.Blitz_Available.gameObject.activeSelf);
        Game.Aim(new Vector3(6, 3, 0));
        // The right mouse button drops the area at the aim point with z = 5 and clears
        // blitzActive.
        Host.Click(1);
        Host.Frame();
        var dropped = GameObject.Find("Blitz_Area(Clone)");
        Assert.Equal(new Vector3(6, 3, 5), dropped.transform.position);
        Assert.False(blitz.blitzActive);
        Host.Run(0.6f);
        // After 0.6 s, the tank inside has health between 100 - 3 * 19 and 100 - 2 * 15, that is,
        // from 43 to 70.
        Assert.InRange(health.currentHealth, 100 - 3 * 19, 100 - 2 * 15);
        // By 8.0 s the tank is destroyed while the area remains, and by 8.2 s the area is gone
        // too.
        Host.Run(7.4f);
        Assert.True(tank == null && dropped != null);
        Host.Run(0.2f);
        Assert.True(dropped == null);
    }

    [Fact]
    public void SpecialTankSwapsInOnQDrivesFiresAndHandsBack()
    {
        Host.Reset();
        Game.MainCamera();
        var player = Game.Player();
        var controler = player.GetComponent<PlayerControler>();
        controler.canvas = new GameObject("Canvas");
        controler.lowHP = new GameObject("LowHPCanvas");
        var special = new GameObject("SpecialTank");
        special.AddComponent<Rigidbody2D>();
        special.AddComponent<Animator>();
        special.AddComponent<BoxCollider2D>();
        // The special tank lasts 3 seconds and shares the player's canvas and low-HP objects,
        // which are hidden while it drives.
        var tank = special.AddComponent<Special_Tank_Controller>();
        (tank.player, tank.canvas, tank.lowHP, tank.tankDuration) = (player, controler.canvas, controler.lowHP, 3);
        var health = special.AddComponent<Special_Tank_Health>();
        health.special_Tank_Health_Bar = Game.Add<Special_Tank_Health_Bar>("Bar");
        health.special_Tank_Health_Bar.slider = Game.Bar();
        health.special_Tank_Health_Bar.tank = special.transform;
        controler.specialTank = special;
        var shooter = Game.Add<Special_Turret_Shooter>("SpecialTurret");
        (shooter.bulletPrefab, shooter.specialPlayer, shooter.spawner) = (Game.Prefab("SpecialBullet", typeof(Special_Tank_Bullet)), special.transform, shooter.transform);
        var sto = Game.Add<STO>("STO");
        (sto.player, sto.specialPlayer) = (player, special);
        var canvas = Game.Add<Special_Tank_Canvas>("Special_Tank_Canvas");
        canvas.SpecialTank = Game.Add<Text>("SpecialTank");
        Game.Place<Special_Tank_Object>(new Vector3(4, 4, 0));
        Host.Frame();
        // Before its pickup is collected, the special tank is inactive, its availability text is
        // hidden and the canvas reads unavailable.
        Assert.False(special.activeSelf || controler.S_Tank_Available.gameObject.activeSelf);
        Assert.Equal("Special tank\n unavailable", canvas.SpecialTank.text);

        player.transform.position = new Vector3(4, 4, 0);
        Host.Run(0.04f);
        Assert.True(controler.specialActive && controler.S_Tank_Available.gameObject.activeSelf);
        // Q swaps in the special tank at the player's position (4, 4) and deactivates the player
        // and both canvases. STO then follows the special tank as it drives upward.
        Game.Press(KeyCode.Q);
        Assert.True(special.activeSelf && !player.activeSelf && !controler.canvas.activeSelf && !controler.lowHP.activeSelf);
        Assert.Equal(new Vector3(4, 4, 0), special.transform.position);
        Host.Hold(KeyCode.W);
        Host.Run(1);
        Host.Release(KeyCode.W);
        Assert.True(special.transform.position.y > 4);
        Assert.Equal(special.transform.position, sto.transform.position);

        // Two clicks in successive frames produce only one bullet, aimed along +x toward (10, 0).
        Game.Aim(new Vector3(10, 0, 0));
        Host.Click(0);
        Host.Frame();
        Host.Click(0);
        Host.Frame();
        var bullets = GameObject.FindGameObjectsWithTag("Bullet");
        Assert.Single(bullets);
        Assert.Equal(new Vector3(1, 0, 0), bullets[0].GetComponent<Special_Tank_Bullet>().direction);
        // An enemy bullet on the special tank leaves its bar between 326 and 335 of 350. With
        // Random seeded to 4, a blitz area over two 0.8 s frames costs more than 24.
        UnityEngine.Object.Instantiate(Game.Prefab("EnemyBullet", typeof(Normal_Enemy_Bullet)), special.transform.position, Quaternion.identity);
        Host.Frame();
        Assert.InRange(health.special_Tank_Health_Bar.slider.value, 350 - 24, 350 - 15);
        Random.InitState(4);
        var hit = health.currentHealth;
        Game.Place<Blitz_Area>(special.transform.position);
        Host.Frame(0.8f);
        Host.Frame(0.8f);
        Assert.True(hit - health.currentHealth > 24);

        // Pressing Q again hands control back, and the player reappears where the special tank
        // stood. Forcing specialActive and pressing Q once more shows the swap ending on its own
        // once tankDuration runs out, between 2.9 and 3.1 s.
        Game.Press(KeyCode.Q);
        Assert.True(player.activeSelf && !special.activeSelf && controler.canvas.activeSelf && controler.lowHP.activeSelf);
        Assert.Equal(special.transform.position, player.transform.position);
        controler.specialActive = true;
        Game.Press(KeyCode.Q);
        Host.Run(2.9f);
        Assert.True(special.activeSelf);
        Host.Run(0.2f);
        Assert.True(player.activeSelf && !special.activeSelf);
    }
}
