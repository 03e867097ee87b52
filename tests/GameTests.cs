/*
 * Drives the example's scenes as Program does, through Scenes.Open, Scenes.Click, Scenes.Run and
 * single-frame key presses, then checks objects, PlayerPrefs, statics and console output. Engine
 * and PlayerPrefs are static, so each test begins with Open, which clears PlayerPrefs, and loading
 * a scene replaces every object. Helpers look objects up by name in Engine.objects, so a name that
 * occurs twice resolves to the one created first. Most tests of build indexes 3 to 5 call skip
 * first to end the intro.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each feature through the example's own scenes, as the player drives them.</summary>
public class GameTests
{
    /// <summary>
    /// First throws when no object has the name, which fails the test.
    /// </summary>
    static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    /// <summary>
    /// Uses activeSelf only, so an object under a hidden parent still counts as shown.
    /// </summary>
    static bool Shown(string name) => Obj(name).activeSelf;

    static Vector3 Pos(string name) => Obj(name).transform.position;

    static void Open(int index, params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
            PlayerPrefs.SetInt(key, value);
        Assert.True(Scenes.Open(index));
    }

    /// <summary>
    /// Each click must find a public method on some script, or the test fails at that name.
    /// </summary>
    static void Click(params string[] methods)
    {
        foreach (var method in methods)
            Assert.True(Scenes.Click(method));
    }

    static void Key(KeyCode key)
    {
        Engine.Press(key);
        Engine.Frame();
    }

    /// <summary>
    /// Console output, including Debug.Log, is captured while play runs, and the old writer is
    /// restored even when play throws.
    /// </summary>
    static string Output(Action play)
    {
        var said = new StringWriter();
        var console = Console.Out;
        Console.SetOut(said);
        try { play(); }
        finally { Console.SetOut(console); }
        return said.ToString();
    }

    [Fact]
    public void MenuPlaysMusicAndPlayLoadsLevelSelection()
    {
        Open(1);
        Assert.True(Obj("MainMenu").GetComponent<AudioSource>().isPlaying);
        // Application.LoadLevel only queues the load; the frame that Click runs after the call
        // applies it, so the index is already 2 here.
        Click("playin", "playout");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void EscapeOpensAndClosesTheExitDialogNoClosesItYesQuits()
    {
        Open(1);
        var music = Obj("MainMenu").GetComponent<AudioSource>();
        Key(KeyCode.Escape);
        Assert.True(Shown("exitpanel"));
        Assert.False(music.isPlaying);
        Key(KeyCode.Escape);
        Assert.False(Shown("exitpanel"));
        Assert.True(music.isPlaying);

        // The dialog is opened again so that No can be tried, and once more so that Yes can be.
        Key(KeyCode.Escape);
        Click("noin", "noout");
        Assert.False(Shown("exitpanel"));
        Assert.True(music.isPlaying);
        Assert.True(Shown("soundon"));
        Key(KeyCode.Escape);
        Assert.True(Shown("exitpanel"));

        Click("yesin", "yesout");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreAndRateUsOpenTheirStorePages()
    {
        Open(1);
        var said = Output(() => Click("morein", "moreout", "ratein", "rateout"));
        // Only the start of each address is checked, up to the id.
        Assert.Contains("OpenURL(https://play.google.com/store/apps/developer?id=", said);
        Assert.Contains("OpenURL(https://play.google.com/store/apps/details?id=", said);
    }

    [Fact]
    public void EachModeStoresItsNameOpensItsPanelAloneAndHidesTheBanner()
    {
        var panels = new[] { "shippanel", "trainpanel", "jeeppanel" };
        foreach (var (mode, enviName, panel) in new[] { ("ship", "SHIP", "shippanel"), ("train", "TRAIN", "trainpanel"), ("jeep", "HIGHWAY", "jeeppanel") })
        {
            Open(2);
            Assert.Equal("DEFAULT", PlayerPrefs.GetString("EnviName"));
            Click(mode + "down");
            Assert.Equal(enviName, PlayerPrefs.GetString("EnviName"));
            Assert.Contains("Ad banner hidden", Output(() => Click(mode + "up")));
            // Exactly one panel is shown, and it is the chosen mode's.
            Assert.Equal(new[] { panel }, panels.Where(Shown));
            Assert.DoesNotContain(new[] { "shipimg", "trainimg", "jeepimg" }, Shown);
        }
    }

    [Fact]
    public void SavedCountsHideTheLocksOfLevelsTwoToCountPlusOne()
    {
        // Levels 2 to 10. A saved count c hides locks 2 to c+1: navy 1 hides s2, train 3 hides n2
        // to n4, and jeep 12 reaches past 10, so every j lock is hidden.
        var levels = Enumerable.Range(2, 9);
        Open(2, ("navy", 1), ("train", 3), ("jeep", 12));
        Assert.Equal(new[] { 2 }, levels.Where(n => !Shown("s" + n)));
        Assert.Equal(new[] { 2, 3, 4 }, levels.Where(n => !Shown("n" + n)));
        Assert.All(levels, n => Assert.False(Shown("j" + n)));

        // With no saved counts, every lock shows.
        Open(2);
        Assert.All(levels, n => Assert.True(Shown("s" + n) && Shown("n" + n) && Shown("j" + n)));
    }

    [Fact]
    public void LevelButtonsSetTheLevelAndLoadTheirModesScene()
    {
        // Each button names its level; ship levels load build index 5, train levels 3 and vehicle
        // levels 4, as Scenes builds them.
        foreach (var (button, level, scene) in new[] { ("ship3", 3, 5), ("train7", 7, 3), ("vehicle10", 10, 4) })
        {
            Open(2);
            Click(button + "down", button + "up");
            Assert.Equal(level, LevelSelection.levelselected);
            Assert.Equal(scene, Application.loadedLevel);
        }
    }

    [Fact]
    public void BackAndEscapeReturnToTheModeChoiceAndEscapeThereLeaves()
    {
        Open(2);
        Click("traindown", "trainup", "backdown", "backup");
        Assert.False(Shown("trainpanel"));
        Assert.True(Shown("trainimg"));
        // The back buttons of all three modes keep a size of 267 by 75.
        Assert.All(new[] { "bcks", "bckt", "bckv" }, back =>
        {
            var size = Obj(back).GetComponent<Image>().rectTransform.sizeDelta;
            Assert.Equal((267f, 75f), (size.x, size.y));
        });

        Click("shipdown", "shipup");
        Key(KeyCode.Escape);
        Assert.False(Shown("shippanel"));
        Assert.True(Shown("shipimg"));
        Assert.Equal(2, Application.loadedLevel);
        // Escape on the mode choice leaves for the main menu, build index 1.
        Key(KeyCode.Escape);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void IntroFliesForSevenSecondsWithTheEnemyHoldingFireThenShowsThePlayer()
    {
        Open(3);
        // 6.9 s is 345 frames. StartHeli, placed at z -70 by Scenes, is near z -1 by then, 69
        // units at about 10 a second, and no bullet has been fired.
        var said = Output(() => Scenes.Run(6.9f));
        Assert.True(Shown("StartHeli") && Shown("cam1") && Shown("Skip"));
        Assert.False(Shown("Player"));
        Assert.Equal(-1, Pos("StartHeli").z, 1);
        Assert.DoesNotContain("Exception", said);
        Assert.DoesNotContain(Engine.objects, o => o.name == "Bul(Clone)");

        // A further 0.2 s, 10 frames, passes the 7 s mark.
        Scenes.Run(0.2f);
        Assert.False(Shown("StartHeli") || Shown("cam1") || Shown("Skip"));
        Assert.All(new[] { "Player", "cam2", "shootbtn", "pausebtn", "enemycount", "coinscount", "health", "healthbg" }, name => Assert.True(Shown(name)));

        // Reopening the scene restarts the intro, which skip cuts short.
        Open(3);
        Click("skip");
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void LevelsMoveThePlayerTrainAndVehiclesAndHandTheWaterPathToHoMove()
    {
        Open(3);
        Click("skip");
        var (player, train, carriage) = (Pos("Player"), Pos("Train"), Pos("ENe"));
        Scenes.Run(1);
        // Precision 1 compares after rounding to one decimal: the player, the train and the
        // carriage holding the enemy each move 8 units in the 50 frames of a second.
        Assert.Equal(8, Pos("Player").z - player.z, 1);
        Assert.Equal(8, Pos("Train").x - train.x, 1);
        Assert.Equal(8, Pos("ENe").x - carriage.x, 1);

        Open(4);
        Click("skip");
        var vehicles = GameObject.FindGameObjectsWithTag("Vehicles");
        var before = vehicles.Select(v => v.transform.position.z).ToArray();
        Scenes.Run(1);
        // Each tagged vehicle's z falls by 8 in one second.
        Assert.All(vehicles.Select((v, i) => before[i] - v.transform.position.z), closed => Assert.Equal(8, closed, 1));

        Open(5);
        var path = Obj("Player").GetComponent<hoMove>();
        // The path mover stays off through the intro and is switched on by skip.
        Assert.False(path.enabled);
        Click("skip");
        Assert.True(path.enabled);
        player = Pos("Player");
        Scenes.Run(1);
        // hoMove's default speed is 5 a second, and the first waypoint at (0, 10, 30) lies
        // straight along z from the player placed at (0, 10, 0), so z grows by 5.
        Assert.Equal(5, Pos("Player").z - player.z, 1);
    }

    [Fact]
    public void EnemyFacesThePlayerFiresInItsWindowAndStartsOver()
    {
        Open(3);
        Click("skip");
        var enemy = Obj("Enemy");
        var animation = enemy.GetComponent<Animation>();
        var sound = enemy.GetComponent<AudioSource>();
        // Waits at most 200 frames, 4 s, for the first bullet; Single then fails unless exactly
        // one exists.
        for (var frame = 0; frame < 200 && !Engine.objects.Any(o => o.name == "Bul(Clone)"); frame++)
            Engine.Frame();
        var bullet = Engine.objects.Single(o => o.name == "Bul(Clone)");
        // The bullet appears at the player's position, to within three decimals.
        Assert.Equal(0, (bullet.transform.position - Pos("Player")).magnitude, 3);
        // A dot product of 1 between the unit forward and the unit direction to the player means
        // the enemy faces the player exactly.
        Assert.Equal(1, Vector3.Dot(enemy.transform.forward, (Pos("Player") - enemy.transform.position).normalized), 3);
        Assert.Equal("Fire_squat", animation.playing);
        Assert.True(Shown("muzzleflash") && sound.isPlaying);
        // When the bullet appears, the shot sound has played for about 0.5 s, or 25 frames.
        Assert.Equal(0.5, sound.time, 1);

        // Within 2 s the bullet is destroyed and the enemy returns to idle, with the flash and the
        // sound off.
        Scenes.Run(2);
        Assert.DoesNotContain(bullet, Engine.objects);
        Assert.Equal("IDLE", animation.playing);
        Assert.False(Shown("muzzleflash") || sound.isPlaying);

        // After 4 s more, 6 s after the bullet, the enemy fires again.
        Scenes.Run(4);
        Assert.Equal("Fire_squat", animation.playing);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void RoomsAreAddedEdgeToEdgeAheadAndRemovedOnceBehind()
    {
        Open(4);
        Click("skip");
        var road = Obj("Player").GetComponent<GroundController>();
        // 45 × 1 × 1 = 45 units, with the camera that Scenes sets up for build index 4.
        var lookAhead = 45f * Camera.main.orthographicSize * Camera.main.aspect;
        // A room's z is taken as the middle of its floor, and the floor's z scale as its depth: a
        // floor of depth 10 at z 20 spans 15 to 25.
        float Begin(GameObject room) => room.transform.position.z - room.transform.FindChild("floor").localScale.z / 2;
        float End(GameObject room) => Begin(room) + room.transform.FindChild("floor").localScale.z;
        Scenes.Run(1);
        Assert.Contains(road.currentRooms, room => Begin(room) > Pos("Player").z + lookAhead);
        var first = road.currentRooms[0];

        // After 10 s more, the first room is gone from the list and from the scene; no room ends
        // more than lookAhead behind the player, and one still begins beyond it ahead.
        Scenes.Run(10);
        Assert.DoesNotContain(first, road.currentRooms);
        Assert.DoesNotContain(first, Engine.objects);
        Assert.All(road.currentRooms, room => Assert.True(End(room) >= Pos("Player").z - lookAhead));
        Assert.Contains(road.currentRooms, room => Begin(room) > Pos("Player").z + lookAhead);
        var rooms = road.currentRooms.OrderBy(room => room.transform.position.z).ToList();
        // Rooms sorted by z touch edge to edge: each begins where the previous one ends, to within
        // three decimals.
        for (var i = 1; i < rooms.Count; i++)
            Assert.Equal(End(rooms[i - 1]), Begin(rooms[i]), 3);
    }

    [Fact]
    public void RotorTurnsAroundThePlayerAtAThousandDegreesASecond()
    {
        Open(3);
        Click("skip");
        // before is read one frame after skip, and the frame after that is the one measured.
        Engine.Frame();
        var rotor = Obj("Rotor").transform;
        var before = rotor.forward;
        Engine.Frame();
        // 1000 degrees a second over one 0.02 s frame is 20 degrees, found as the arccosine of the
        // dot product of the two unit forward vectors; precision 1 rounds both sides to one
        // decimal.
        Assert.Equal(1000 * Time.deltaTime, MathF.Acos(Vector3.Dot(before, rotor.forward)) * 180 / MathF.PI, 1);
    }
}
