using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    // A bullet let loose from its prefab.
    static dynamic Shot(GameObject prefab, Type script, Vector3 position, Vector3 direction = default)
    {
        dynamic bullet = Game.Get(UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity), script);
        bullet.direction = direction;
        return bullet;
    }

    static GameObject Wall(Vector3 position)
    {
        var wall = new GameObject("Wall") { tag = "Wall" };
        wall.transform.position = position;
        wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
        return wall;
    }

    [Theory]
    [InlineData(typeof(Normal_Ally_Bullet), true)]
    [InlineData(typeof(Medium_Ally_Bullet), true)]
    [InlineData(typeof(Heavy_Ally_Bullet), true)]
    [InlineData(typeof(Explosive_bullet), true)]
    [InlineData(typeof(Piercing_bullet), false)]
    public void AllyBulletFliesExplodesOnAWallAndExpires(Type bulletType, bool explodes)
    {
        Host.Reset();
        Wall(new Vector3(5, 0, 0));
        var prefab = Game.Prefab("Bullet", bulletType);
        GameObject bullet = Shot(prefab, bulletType, new Vector3(), new Vector3(1, 0, 0)).gameObject;
        var stray = Shot(prefab, bulletType, new Vector3(), new Vector3(-1, 0, 0));
        stray.deathtime = 1f;
        Host.Run(0.28f);
        Assert.Equal(-3.5f, (float)stray.transform.position.x, 3);
        Host.Run(0.1f);
        Assert.True(bullet == null);
        var explosion = GameObject.Find("Explosion(Clone)");
        Assert.Equal(explodes, explosion != null);
        Host.Run(0.7f);
        Assert.True(stray.gameObject == null);
    }

    static GameObject Tank(Type controller, Vector3 position)
    {
        var tank = new GameObject("Enemy") { tag = "Enemy" };
        tank.transform.position = position;
        tank.AddComponent<Animator>();
        tank.AddComponent<AudioSource>();
        tank.AddComponent<BoxCollider2D>();
        dynamic script = Game.Add(tank, controller);
        script.pivot = new GameObject("Pivot").transform;
        script.maxRange = 14;
        script.minRange = 5;
        return tank;
    }

    [Theory]
    [InlineData(typeof(Light_Enemy_Controller))]
    [InlineData(typeof(Medium_Enemy_Controller))]
    [InlineData(typeof(Heavy_Enemy_Controller))]
    public void EnemyTankChasesInItsBandStopsOutsideAndWandersOutOfSight(Type controller)
    {
        Host.Reset();
        UnityEngine.Random.InitState(1);
        var player = Game.Player();
        var tank = Tank(controller, new Vector3(10, 0, 0));
        var animator = tank.GetComponent<Animator>();
        Host.Run(0.5f);
        var chased = tank.transform.position;
        Assert.True(chased.x < 9.75f && chased.y == 0);
        Assert.Equal(new Vector3(-1, 0, 0), tank.transform.up);
        Assert.True(animator.GetBool("isMoving") && tank.GetComponent<AudioSource>().isPlaying);

        player.transform.position = new Vector3(30, 0, 0);
        Host.Run(0.5f);
        Assert.Equal(chased, tank.transform.position);
        Assert.Equal(new Vector3(chased.x, 0, -1), GameObject.Find("Pivot").transform.position);
        Assert.True(animator.GetBool("isIdle") && !tank.GetComponent<AudioSource>().isPlaying);

        Wall(new Vector3(chased.x + 3, 0, 0));
        Host.Run(0.5f);
        Assert.NotEqual(chased, tank.transform.position);
        Assert.True(animator.GetBool("isMoving") && Vector3.Distance(chased, tank.transform.position) < 4);
    }

    [Theory]
    [InlineData(typeof(Light_Enemy_Turrer))]
    [InlineData(typeof(Medium_Enemy_Turrer))]
    [InlineData(typeof(Heavy_Enemy_Turrer))]
    public void EnemyTurretFiresAtThePlayerInSightAndRange(Type type)
    {
        Host.Reset();
        var player = Game.Player();
        var turret = new GameObject("EnemyTurret");
        turret.transform.position = new Vector3(10, 0, 0);
        dynamic script = Game.Add(turret, type);
        script.rb = turret.AddComponent<Rigidbody2D>();
        AudioSource sound = script.audioEmitter = turret.AddComponent<AudioSource>();
        script.spawner = turret.transform;
        script.EnemyBullet = Game.Prefab("EnemyBullet", typeof(Normal_Enemy_Bullet));
        script.shooting_sound = AudioClip.Create("Shot", 22050, 1, 44100, false);
        script.fireRate = 2f;
        Host.Frame();
        Assert.Equal(90f, turret.transform.rotation.eulerAngles.z, 2);
        var bullet = GameObject.Find("EnemyBullet(Clone)");
        Assert.Equal(new Vector3(-1, 0, 0), bullet.GetComponent<Normal_Enemy_Bullet>().direction);
        Assert.NotNull(sound.lastPlayed);
        Host.Run(1);
        Assert.True(bullet == null && GameObject.Find("Explosion(Clone)") != null);
        Assert.InRange(player.GetComponent<Player_damage>().currentHealth, 176, 185);
        Host.Run(1.1f);
        Assert.NotNull(GameObject.Find("EnemyBullet(Clone)"));

        var wall = Wall(new Vector3(5, 0, 0));
        Host.Run(1);
        sound.lastPlayed = null;
        Host.Run(3);
        Assert.Null(GameObject.Find("EnemyBullet(Clone)"));
        UnityEngine.Object.Destroy(wall);
        player.transform.position = new Vector3(0, 20, 0);
        Host.Run(3);
        Assert.Null(sound.lastPlayed);

        var stray = Shot(script.EnemyBullet, typeof(Normal_Enemy_Bullet), new Vector3(50, 50, 0), new Vector3(0, 1, 0));
        stray.deathtime = 1f;
        Host.Run(1.02f);
        Assert.True(stray.gameObject == null);
        Wall(new Vector3(-50, 0, 0));
        var blocked = Shot(script.EnemyBullet, typeof(Normal_Enemy_Bullet), new Vector3(-50, 0, 0));
        Host.Frame();
        Assert.True(blocked.gameObject == null);
    }

    static readonly (Type bullet, int least, int most)[] Hits =
    {
        (typeof(Normal_Ally_Bullet), 20, 20), (typeof(Medium_Ally_Bullet), 30, 30), (typeof(Heavy_Ally_Bullet), 40, 40),
        (typeof(Explosive_bullet), 55, 55), (typeof(Piercing_bullet), 55, 55), (typeof(Special_Tank_Bullet), 30, 44),
    };

    // Each hit of the table, the player's ram and a blitz area take their share of the health.
    static void Hurt(GameObject tank, dynamic health, (Type bullet, int least, int most)[] hits, int ramLeast, int ramMost, int blitzLeast, int blitzMost)
    {
        health.currentHealth = 1000;
        foreach (var (bullet, least, most) in hits)
        {
            int before = health.currentHealth;
            Shot(Game.Prefab(bullet.Name, bullet), bullet, tank.transform.position);
            Host.Frame();
            Assert.InRange(before - health.currentHealth, least, most);
        }
        int rammed = health.currentHealth;
        Game.Player(tank.transform.position);
        Host.Frame();
        Assert.InRange(rammed - health.currentHealth, ramLeast, ramMost);
        int blitzed = health.currentHealth;
        Game.Place<Blitz_Area>(tank.transform.position);
        Host.Run(0.3f);
        Assert.InRange(blitzed - health.currentHealth, blitzLeast, blitzMost);
        blitzed = health.currentHealth;
        for (var i = 0; i < 3; i++)
            Host.Frame(3f);
        Assert.InRange(blitzed - health.currentHealth, 2 * blitzLeast, 3 * blitzMost);
        health.currentHealth = 20;
        Shot(Game.Prefab("Last", typeof(Normal_Ally_Bullet)), typeof(Normal_Ally_Bullet), tank.transform.position);
        Host.Frame();
        Assert.True(tank == null);
    }

    [Theory]
    [InlineData(typeof(Light_enemy_damage), typeof(Light_enemy_health_bar), 100)]
    [InlineData(typeof(Medium_E_Health), typeof(Medium_E_Health_Bar), 105)]
    [InlineData(typeof(Heavy_E_Health), typeof(Heavy_E_Health_Bar), 145)]
    public void EnemyHealthTakesTheDamageTableAndIsDestroyedAtZero(Type healthType, Type barType, int max)
    {
        Host.Reset();
        var tank = new GameObject("Enemy");
        tank.transform.position = new Vector3(20, 0, 0);
        tank.AddComponent<BoxCollider2D>();
        var health = Game.Add(tank, healthType);
        dynamic bar = Game.Add(new GameObject("Bar"), barType);
        bar.slider = Game.Bar();
        bar.tank = tank.transform;
        healthType.GetFields().First(f => f.FieldType == barType).SetValue(health, bar);
        Host.Frame();
        Assert.Equal(max, bar.slider.value);
        Shot(Game.Prefab("Bullet", typeof(Normal_Ally_Bullet)), typeof(Normal_Ally_Bullet), tank.transform.position);
        Host.Frame();
        Assert.Equal(max - 20, bar.slider.value);
        Hurt(tank, health, Hits, 20, 24, 15, 19);
    }

    [Fact]
    public void CarBombRushesThePlayerAndExplodesOnIt()
    {
        Host.Reset();
        UnityEngine.Random.InitState(3);
        var player = Game.Player();
        GameObject Car(Vector3 position)
        {
            var car = Game.Place<Car_bomb_behaviour>(position, trigger: false).gameObject;
            car.GetComponent<Car_bomb_behaviour>().range = 10;
            var damage = car.AddComponent<Car_bomb_damage>();
            damage.explosion = Game.Explosion();
            damage.car_bomb_health_bar = Game.Add<Car_bomb_health_bar>("Bar");
            damage.car_bomb_health_bar.slider = Game.Bar();
            damage.car_bomb_health_bar.car = car.transform;
            return car;
        }
        var car = Car(new Vector3(8, 0, 0));
        Host.Run(0.2f);
        Assert.True(car.transform.position.x < 7.6f && car.transform.position.y == 0);
        var wall = Wall(new Vector3(3, 0, 0));
        Host.Run(0.5f);
        Assert.NotEqual(0f, car.transform.position.y);
        UnityEngine.Object.Destroy(wall);
        Host.Run(4);
        Assert.True(car == null);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal(150, player.GetComponent<Player_damage>().currentHealth);

        var other = Car(new Vector3(-30, 0, 0));
        Host.Frame();
        Assert.Equal(10f, other.GetComponent<Car_bomb_damage>().car_bomb_health_bar.slider.value);
        var allyBullets = Hits.Select(hit => (hit.bullet, 20, 20)).ToArray();
        allyBullets[5] = (typeof(Special_Tank_Bullet), 30, 44);
        Hurt(other, other.GetComponent<Car_bomb_damage>(), allyBullets, 20, 20, 5, 19);
    }

    [Fact]
    public void MineWakesNearThePlayerAndExplodesOnIt()
    {
        Host.Reset();
        var player = Game.Player();
        var mine = Game.Place<Mine_behaviour>(new Vector3(10, 0, 0));
        mine.player = player.transform;
        var animator = mine.GetComponent<Animator>();
        Host.Frame();
        Assert.True(animator.GetBool("isIdle") && !animator.GetBool("isActive"));
        player.transform.position = new Vector3(3, 0, 0);
        Host.Frame();
        Assert.True(animator.GetBool("isActive") && !animator.GetBool("isIdle"));
        Assert.Equal(0.3f, animator.speed);
        player.transform.position = new Vector3(8, 0, 0);
        Host.Frame();
        Assert.Equal(0.85f, animator.speed);
        player.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        Assert.True(mine == null);
        var explosion = GameObject.Find("Explosion(Clone)");
        Host.Frame();
        var sound = GameObject.Find("One shot audio");
        Assert.Equal(explosion.transform.position, sound.transform.position);
        Assert.Same(explosion.GetComponent<Explosion_Sound>().explosion_sound, sound.GetComponent<AudioSource>().lastPlayed);
        Host.Run(1.3f);
        Assert.True(explosion != null);
        Host.Run(0.1f);
        Assert.True(explosion == null);
    }

    [Fact]
    public void SpawnerSpawnsAtStartAndEveryCooldownWhileThePlayerIsInItsRing()
    {
        Host.Reset();
        UnityEngine.Random.InitState(4);
        var player = Game.Player(new Vector3(0, 17, 0));
        var spawner = Game.Add<E_Spawner>("Spawner");
        var points = new[] { new Vector3(0, 5, 0), new Vector3(5, 0, 0), new Vector3(-5, 0, 0) }.Select(p => { var t = new GameObject("Point").transform; t.position = p; return t; }).ToArray();
        (spawner.spawnpoint1, spawner.spawnpoint2, spawner.spawnpoint3) = (points[0], points[1], points[2]);
        spawner.enemyPrefab = Host.Prefab("Enemy");
        spawner.enemyPrefab.tag = "Enemy";
        spawner.enemyPrefab.AddComponent<Rigidbody2D>();
        spawner.enemyPref = spawner.enemyPrefab.transform;
        Host.Frame();
        var enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Single(enemies);
        Assert.Contains(enemies[0].transform.position, points.Select(p => p.position));
        Host.Run(7.4f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Host.Run(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), e => Assert.Equal(enemies[0].transform.position, e.transform.position));

        player.transform.position = new Vector3(0, 30, 0);
        Host.Run(8);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        player.transform.position = new Vector3(0, 17, 0);
        spawner.enemyPref.position = enemies[0].transform.position;
        Host.Run(8);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }
}
