using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        // Reset first so the scene name, time scale and quit flag checked below start from this
        // test's own setup.
        Host.Reset();
        var menu = new GameObject("Menu");
        var howToPlay = menu.AddComponent<HowToPlay>();
        howToPlay.HowToButton = Game.Add<Button>("HowToPlay");
        var credits = menu.AddComponent<Credits>();
        credits.quitGame = Game.Add<Button>("Credits");
        var levels = menu.AddComponent<ToLevelMenu>();
        levels.levelMenu = Game.Add<Button>("Levels");
        var back = menu.AddComponent<GoBack>();
        back.back = Game.Add<Button>("Back");
        var quit = menu.AddComponent<Quit>();
        quit.quitGame = Game.Add<Button>("Quit");
        var quitting = false;
        // Quitting is observed only through this event, so the flag is the one proof that the Quit
        // button did anything.
        Application.quitting += () => quitting = true;
        // Listeners are in place only after this frame; every Invoke below comes after it.
        Host.Frame();

        howToPlay.HowToButton.onClick.Invoke();
        Assert.Equal("HowToPlay", Game.Scene);
        credits.quitGame.onClick.Invoke();
        Assert.Equal("Credits", Game.Scene);
        levels.levelMenu.onClick.Invoke();
        Assert.Equal("LevelSelect", Game.Scene);
        // Time scale is zeroed first, so the check after Back shows GoBack restores it to 1 and
        // isn't just reading a leftover value.
        Time.timeScale = 0;
        back.back.onClick.Invoke();
        Assert.Equal("Intro_Scene", Game.Scene);
        Assert.Equal(1f, Time.timeScale);
        quit.quitGame.onClick.Invoke();
        Assert.True(quitting);
    }

    [Fact]
    public void LevelSelectLoadsPreLevelsAndTryAgainTheLastLevel()
    {
        Host.Reset();
        var select = new GameObject("LevelSelect").AddComponent<LevelSelect>();
        select.Ebro = Game.Add<Button>("Ebro");
        select.Dunkirk = Game.Add<Button>("Dunkirk");
        select.Alamein = Game.Add<Button>("Alamein");
        select.TryAgainButton = Game.Add<Button>("TryAgain");
        Host.Frame();

        // TryAgain is pressed right after each level button, so it must reload the level just
        // chosen: Ebro gives PreLevel_01 then Level_01, Alamein gives PreLevel_03 then Level_03.
        // levelCount is static and carries the choice between the two presses.
        foreach (var (button, level) in new[] { (select.Ebro, 1), (select.Dunkirk, 2), (select.Alamein, 3) })
        {
            button.onClick.Invoke();
            Assert.Equal("PreLevel_0" + level, Game.Scene);
            Assert.Equal(level, LevelSelect.levelCount);
            select.TryAgainButton.onClick.Invoke();
            Assert.Equal("Level_0" + level, Game.Scene);
        }
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Host.Reset();
        var pause = new GameObject("Pause").AddComponent<Pause>();
        pause.resume = Game.Add<Button>("Resume");
        pause.canvasPause = new GameObject("CanvasPause");
        var tank = Game.Place<Heavy_E_Health>(new Vector3(), trigger: false);
        tank.Heavy_E_Health_Bar = Game.Add<Heavy_E_Health_Bar>("Bar");
        tank.Heavy_E_Health_Bar.slider = Game.Bar();
        tank.Heavy_E_Health_Bar.tank = tank.transform;
        Game.Place<Blitz_Area>(new Vector3());
        Host.Frame();
        Assert.False(pause.canvasPause.activeSelf);

        Host.Hold(KeyCode.Escape);
        Host.Frame();
        Host.Release(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.canvasPause.activeSelf);
        // The Blitz_Area placed on the tank would hurt it, so unchanged health over 9 seconds at
        // time scale 0 shows that pausing stops damage.
        int paused = tank.currentHealth;
        Host.Run(9f);
        Assert.Equal(paused, tank.currentHealth);

        pause.resume.onClick.Invoke();
        Host.Frame();
        Assert.False(pause.canvasPause.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // 0.3 seconds after resuming is enough for the same area to do damage again.
        Host.Run(0.3f);
        Assert.True(tank.currentHealth < paused);
    }

    static GameObject Music(AudioClip clip)
    {
        var music = new GameObject("Music") { tag = "MenuMusic" };
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicDoNotDestroy>().MenuBackMusic = clip;
        return music;
    }

    [Fact]
    public void MenuMusicPlaysAcrossMenusOnceAndStopsInALevel()
    {
        Host.Reset();
        var clip = AudioClip.Create("MenuBackMusic", 44100, 2, 44100, false);
        SceneManager.LoadScene("Intro_Scene");
        var music = Music(clip);
        Host.Frame();
        Assert.Same(clip, music.GetComponent<AudioSource>().lastPlayed);

        SceneManager.LoadScene("LevelSelect");
        var copy = Music(clip);
        Host.Frame();
        // The first music object must survive the scene change, and the second one with the same
        // tag must be destroyed, so only one copy ever plays.
        Assert.True(music != null);
        Assert.True(copy == null);

        // Each of these scenes must remove the music. Returning to Credits and making a fresh
        // object sets up the next round.
        foreach (var removing in new[] { "Level_02", "PreLevel_03", "Lose", "TemporalVictoryScene" })
        {
            SceneManager.LoadScene(removing);
            Host.Frame();
            Assert.True(music == null);
            SceneManager.LoadScene("Credits");
            music = Music(clip);
        }
    }

    [Fact]
    public void LosingThePlayerOrPressingLLoadsLose()
    {
        Host.Reset();
        var player = new GameObject("Player");
        new GameObject("Lose").AddComponent<LoseCondition1>().Player = player;
        Host.Frame();
        Assert.Equal("", Game.Scene);
        Object.Destroy(player);
        // Object.Destroy takes effect at the end of the frame, so the lose check can see the
        // player gone only on the next frame.
        Host.Frame();
        Host.Frame();
        Assert.Equal("Lose", Game.Scene);

        Host.Reset();
        new GameObject("TemporalLose").AddComponent<TemporalLose>();
        Host.Frame();
        Assert.Equal("", Game.Scene);
        Host.Hold(KeyCode.L);
        Host.Frame();
        Assert.Equal("Lose", Game.Scene);
    }
}
