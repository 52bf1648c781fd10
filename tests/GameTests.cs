/*
 * Drives the game end to end through text commands given to Program.run (clicks, keys, frame
 * steps, drags, seeds, screen sizes, platforms and languages), then checks scene objects, map
 * codes, labels, profile values and the console log. Before each test, the constructor captures
 * the console, resets Frames, discards the cached MApplication, seeds the random source with 1 and
 * starts the program, so each test begins from the same seeded state. The helpers map grid cell
 * (i, j) to world position (i - 6, j - 3) and back. Parallel runs are turned off because all tests
 * share static state such as Frames and the application object.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's scenes and commands, as a player would, with a fixed seed.
/// With seed 1, level 1's start row is "#P..#": the two cells right of the start are free, then a
/// pillar; below the start is free, then a brick.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything the program writes to the console, so tests can search it for lines such
    /// as "sound win", "scene Menu" or "quit".
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. SetOut comes
    /// first so lines printed during start are captured too. The seed command runs before start, so
    /// each later random draw follows seed 1.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        Frames.reset();
        fresh();
        play("seed 1");
        Program.start();
    }

    /// <summary>The application object is made anew on its next use, as at a program start.</summary>
    static void fresh()
    {
        // GetField looks the field up by name, so it must match MApplication's private static
        // field exactly; if it does not, GetField returns null and the SetValue call throws a
        // NullReferenceException.
        typeof(MApplication).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    static void play(params string[] lines)
    {
        // Commands run one after another in the order given; their effects, such as pressed keys,
        // stay in place for the commands that follow.
        foreach (string line in lines) Program.run(line);
    }

    string printed { get { return output.ToString(); } }
    static MApplication app { get { return MApplication.instance; } }
    /// <summary>
    /// The object named "Pers" is looked up again on every read, so this throws a
    /// NullReferenceException when no such object exists, such as outside the Game scene.
    /// </summary>
    static Player player { get { return GameObject.Find("Pers").GetComponent<Player>(); } }
    static map grid { get { return GameObject.Find("map").GetComponent<map>(); } }
    static string text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
    /// <summary>
    /// n counts from 1 in scene order, so nth(name, 1) is the first match; ElementAt throws if
    /// fewer than n objects have that name.
    /// </summary>
    static GameObject nth(string name, int n) { return Frames.scene.Where(g => g.name == name).ElementAt(n - 1); }

    /// <summary>Opens level n (1 at first) from the menu.</summary>
    static void startLevel(int n)
    {
        // Raises the opened-level count to at least n so tile n can be clicked, and never lowers
        // it. Tiles count from 1 and level indexes from 0: clicking tile 2 sets currentLevel to 1,
        // as levelScreenShowsOpenLevelsWithStarsAndStartsOne checks.
        app.profile.levels = Math.Max(app.profile.levels, n);
        play("click PlayBtn", "click tile(Clone) " + n, "frames 1");
    }

    /// <summary>Loads the Game scene at a level index, as the level screen and Replay do.</summary>
    static void loadLevel(int index)
    {
        // Skips the menu and level screen, so the opened-level count is left as it is;
        // loadLevel(0) loads the same level that startLevel(1) opens.
        app.currentLevel = index;
        Application.LoadLevel("Game");
        play("frames 1");
    }

    static void put(string name, int i, int j)
    {
        // Moves only the first object with that name. Cell (1, 18) maps to (-5, 15), the player's
        // start position in gameSetsUpThemeMapPlayerAndLabels. Only the transform moves, so any
        // cell fields the object keeps are left unchanged.
        GameObject.Find(name).transform.position = new Vector3(-6 + i, -3 + j, 0);
    }

    static GameObject drop(string prefab, int i, int j)
    {
        // The copy is named with "(Clone)" after the prefab name, which is the name the other
        // helpers look for, such as "bonus(Clone)".
        GameObject g = UnityEngine.Object.Instantiate(Resources.Load("game/" + prefab)) as GameObject;
        g.transform.position = new Vector3(-6 + i, -3 + j, 0);
        return g;
    }

    static void walk(string key, int frames)
    {
        // Holds the key for the given number of frames, releases it, then waits 30 frames. With 20
        // frames of D the player ends on the next cell, as theDoorNeedsTheKey checks with PosX 2;
        // 100 frames move it two cells, from x -5 to -3.
        play("keydown " + key, "frames " + frames, "keyup " + key, "frames 30");
    }

    static int count(string name) { return Frames.scene.Count(g => g.name == name); }

    /// <summary>The cells of the objects of a name, as "x,y", sorted.</summary>
    static string[] cells(string name)
    {
        // Reverses put by adding 6 and 3 before rounding. The strings sort as text, not as
        // numbers, so "10,2" would sort before "2,18".
        return Frames.scene.Where(g => g.name == name).Select(g => Math.Round(g.transform.position.x + 6) + "," + Math.Round(g.transform.position.y + 3)).OrderBy(c => c).ToArray();
    }

    /// <summary>A bonus of a type laid on the player's cell.</summary>
    static void give(int type)
    {
        // The bonus first appears far away at cell (20, 10). Its type is set only after a frame
        // has run, and only then is it moved onto the player, so it cannot be taken before its
        // type is chosen.
        GameObject b = drop("bonus", 20, 10);
        play("frames 1");
        b.GetComponent<bonus>().type = type;
        b.transform.position = player.transform.position;
        play("frames 1");
    }

    /// <summary>From the start, takes a key laid on the next cell, then walks into the door beyond.</summary>
    static void takeKeyAndDoor()
    {
        // Under seed 1, cells (2, 18) and (3, 18) are the two free cells right of the start, so
        // the walk right passes over the key before it reaches the door.
        put("key(Clone)", 2, 18);
        put("door(Clone)", 3, 18);
        walk("D", 40);
    }

    // Playing each part of the game

    [Fact]
    public void menuResetsTheStatsAndOpensSettingsAndLevels()
    {
        // These stats are moved off their starting values so the check below shows the menu
        // putting them back to 1, 0.05 and 2.
        app.BombMax = 3;
        app.speed = 0.1f;
        app.power = 4;
        play("click SettingsBtn", "keydown Escape", "frames 1");
        // Escape from Settings returns to Menu; each button press prints a down sound and an up
        // sound before the scene changes.
        Assert.Contains("sound DownSnd 1\nsound UpSnd 1\nscene Settings\nscene Menu", printed);
        Assert.Equal(new object[] { 1, 0.05f, 2 }, new object[] { app.BombMax, app.speed, app.power });
        play("click PlayBtn");
        Assert.Equal("Levels", Frames.loaded);
    }

    [Fact]
    public void settingsMuteAndSlidersWriteProfileAndVolume()
    {
        play("click SettingsBtn");
        Assert.Equal("Settings", text("Label"));
        play("click SoundBtn");
        // Muting sound sets the volume, the stored profile value and the slider to 0, and dims the
        // button to half alpha.
        Assert.Equal(new float[] { 0, 0, 0.5f, 0 }, new[] { MSound.volume, app.profile.soundVolume, GameObject.Find("SoundBtn").GetComponent<MButton>().alpha, GameObject.Find("SoundSlider").GetComponent<MSlider>().value });
        play("drag MusicSlider 0.4");
        // The 3 is xUnit's precision in decimal places, which absorbs float rounding in the slider
        // value.
        Assert.Equal(0.4f, MMusic.volume, 3);
        Assert.Equal(MMusic.volume, app.profile.musicVolume);
        play("click BackBtn");
        Assert.Equal("Menu", Frames.loaded);
    }

    [Fact]
    public void levelScreenShowsOpenLevelsWithStarsAndStartsOne()
    {
        app.profile.levels = 2;
        // Level index 0 gets two stars, so tile 1 shows two lit stars out of three. With levels at
        // 2, tiles 1 and 2 are enabled and tile 3 is shut.
        app.profile.setStars(0, 2);
        play("click PlayBtn");
        Assert.Equal(Enumerable.Range(1, 16).Select(i => i.ToString()), Frames.scene.Where(g => g.name == "tile(Clone)").Select(g => g.GetComponentInChildren(typeof(MLabel)).GetComponent<TextMesh>().text));
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(n => nth("tile(Clone)", n).GetComponent<MButton>().enable));
        Assert.Equal(new[] { true, true, false }, nth("tile(Clone)", 1).GetComponent<MLevelButton>().stars.Select(s => s.enabled));
        Assert.Equal("star_on", nth("tile(Clone)", 1).GetComponent<MLevelButton>().stars[0].GetComponent<SpriteRenderer>().sprite.name);
        play("click tile(Clone) 2");
        Assert.Equal("Game", Frames.loaded);
        Assert.Equal(1, app.currentLevel);
    }

    [Fact]
    public void gameSetsUpThemeMapPlayerAndLabels()
    {
        startLevel(1);
        // Level index 0 uses a 25 by 20 grid; themeAndMapSizeFollowTheLevel shows that the height
        // is always the width minus 5.
        Assert.Equal(new[] { 25, 20 }, new[] { grid.sizeX, grid.sizeY });
        Assert.Equal(new[] { "back1", "wall1", "brick1" }, new[] { "Back", "wall(Clone)", "brick(Clone)" }.Select(n => GameObject.Find(n).GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal(new Vector3(-5, 15, 0), player.transform.position);
        // The bomb, power and speed labels start at "x 1", and the player starts with 3 lives.
        Assert.Equal(new[] { "x 1", "x 1", "x 1", "x 3" }, new[] { "BombLbl", "PowerLbl", "SpeedLbl", "LifeLbl" }.Select(text));
        Assert.Equal(1, count("Monster(Clone)"));
    }

    [Fact]
    public void playerWalksCellByCellLightingThePadArm()
    {
        startLevel(1);
        // After 10 frames of D, the pad's right arm is lit and the player shows its walking-right
        // sprite.
        play("keydown D", "frames 10");
        Assert.True(GameObject.Find("cros_r").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("br_right2", player.GetComponent<SpriteRenderer>().sprite.name);
        play("frames 90", "keyup D", "frames 30");
        Assert.Equal(new Vector3(-3, 15, 0), player.transform.position);
        Assert.False(GameObject.Find("cros_r").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0.4f, Camera.main.transform.position.x, 3);
        // Holding the pad's down arm with the mouse moves the player from row 18 to 17, so rows
        // count upward on screen.
        play("mousedown cros_d", "frames 20", "mouseup", "frames 30");
        Assert.Equal(new[] { 3, 17 }, new[] { player.PosX, player.PosY });
    }

    [Fact]
    public void bombCountsDownAndTheOldestIsDetonated()
    {
        startLevel(1);
        // A bomb marks its cell with code 6. After the 110 frames of walk("D", 60) the timer label
        // reads 2, and 60 frames later it reads 1.
        play("keydown Space", "frames 1", "keyup Space");
        Assert.Equal(6, grid.Map[1, 18]);
        walk("D", 60);
        Assert.Equal("2", text("TimeLbl"));
        play("frames 60");
        Assert.Equal("1", text("TimeLbl"));
        // F detonates the bomb early. With power 1 the blast reaches one cell in each direction;
        // (1, 19) and (0, 18) are border walls, so only the start cell, the cell below and the
        // cell to the right burn.
        play("keydown F", "frames 3");
        Assert.Equal(0, count("bomb(Clone)"));
        Assert.Equal(new[] { "1,17", "1,18", "2,18" }, cells("boom(Clone)"));
        Assert.Equal(0, grid.Map[1, 18]);
    }

    [Fact]
    public void blastsStopAtTheFirstFullCellClearBricksVanishOnWallsAndKillMonsters()
    {
        // With power 4: downward, (1, 17) is free and the brick at (1, 16) burns and is cleared,
        // ending the blast. Rightward, the blast covers (2, 18) and (3, 18) and stops at the
        // pillar at (4, 18) without burning it.
        app.power = 4;
        startLevel(1);
        play("keydown Space", "frames 1", "keyup Space");
        walk("D", 40);
        walk("S", 20);
        put("Monster(Clone)", 2, 18);
        // put moves only the transform, so the monster's own cell fields are set to match its new
        // cell as well.
        GameObject.Find("Monster(Clone)").GetComponent<monster>().PosX = 2;
        GameObject.Find("Monster(Clone)").GetComponent<monster>().PosY = 18;
        play("keydown F", "frames 3");
        Assert.Equal(new[] { "1,16", "1,17", "1,18", "2,18", "3,18" }, cells("boom(Clone)"));
        Assert.DoesNotContain("1,16", cells("brick(Clone)"));
        Assert.Equal(new[] { 0, 0 }, new[] { grid.Map[1, 16], count("Monster(Clone)") });
        // By now the player has walked away from every cell the blast reached, so no life is lost.
        Assert.Equal(3, player.life);
    }

    [Fact]
    public void monstersWalkAndKeepTheirCellMarked()
    {
        // Loads level index 5 and runs 600 frames, then checks every monster: its cell is marked 4
        // in the map, its position is within half a cell of that cell, and the cell is never a
        // wall or a brick.
        loadLevel(5);
        string[] before = cells("Monster(Clone)");
        play("frames 600");
        Assert.NotEqual(before, cells("Monster(Clone)"));
        string[] full = cells("wall(Clone)").Concat(cells("brick(Clone)")).ToArray();
        foreach (monster m in Frames.scene.Where(g => g.name == "Monster(Clone)").Select(g => g.GetComponent<monster>()))
        {
            Assert.Equal(4, grid.Map[m.PosX, m.PosY]);
            Assert.True(Math.Abs(m.transform.position.x + 6 - m.PosX) <= 0.5f && Math.Abs(m.transform.position.y + 3 - m.PosY) <= 0.5f);
            Assert.DoesNotContain(m.PosX + "," + m.PosY, full);
        }
    }

    [Fact]
    public void blastKillsThePlayerWhoComesBackAtTheStartShielded()
    {
        app.BombMax = 2;
        startLevel(1);
        walk("D", 20);
        // walk uses 50 frames and the wait adds 80, so 130 frames pass before the bomb, the same
        // wait aLossShowsLoseAndResetsTheCarriedStats uses.
        // hitsAreIgnoredWhileTheShieldBlinksAndAMonsterKillsAfter shows that hits soon after the
        // start do not count.
        play("frames 80", "keydown Space", "frames 1", "keyup Space", "keydown F", "frames 3");
        // Dying costs one life and one bomb, from 2 down to 1, and shows the death sprite; 120
        // frames later the player is back at the start with its shield animating.
        Assert.Equal(new object[] { 2, 1, "x 2", "rip_icon" }, new object[] { player.life, player.BombMax, text("LifeLbl"), player.GetComponent<SpriteRenderer>().sprite.name });
        Assert.Contains("sound death", printed);
        play("frames 120");
        Assert.Equal(new Vector3(-5, 15, 0), player.transform.position);
        Assert.True(player.Shpera.animate);
    }

    [Fact]
    public void bonusesAndTheKeyAreTakenAndTheDoorWins()
    {
        startLevel(1);
        // The bonus is dropped on cell (2, 18), the same cell the key is moved to, so a single
        // walk right collects both and then enters the door.
        GameObject b = drop("bonus", 2, 18);
        play("frames 1");
        b.GetComponent<bonus>().type = 1;
        takeKeyAndDoor();
        Assert.Equal(new object[] { 2, "x 2", true, true }, new object[] { player.BombMax, text("BombLbl"), player.Key, GameObject.Find("KeySpr").GetComponent<SpriteRenderer>().enabled });
        Assert.Contains("sound takebonus", printed);
        Assert.Equal(0, count("bonus(Clone)") + count("key(Clone)"));
        Assert.True(player.Door);
    }

    [Fact]
    public void winSavesStarsOpensTheNextLevelAndCarriesStatsOnce()
    {
        // After the win, power 3 is still set and "sound win" appears exactly once: splitting on
        // it gives one piece more than the number of times it occurs.
        app.power = 3;
        startLevel(1);
        takeKeyAndDoor();
        play("frames 30");
        Assert.Equal("You win!", GameObject.Find("Finish(Clone)").GetComponent<MFinish>().label.text);
        Assert.Equal(new[] { 3, 2, 3 }, new[] { app.profile.getStars(0), app.profile.levels, app.power });
        Assert.Single(printed.Split("sound win").Skip(1));
        // On the default platform, the only GUI label drawn is this message; on Android,
        // theAdShowsSuccessOnAndroidAndWinningAgainShutsNoLevel gets "Success!" instead.
        Assert.Equal(new[] { "AndroidJavaObject is only available on Android" }, GUI.labels);
        play("keydown Escape", "frames 1", "click PlayBtn");
        Assert.True(nth("tile(Clone)", 2).GetComponent<MButton>().enable);
    }

    [Fact]
    public void pausePopupStopsTheGameUntilResumed()
    {
        startLevel(1);
        // A bomb is placed before pausing so that a timer is running. The snapshot below records
        // monster cells, the timer label and the player sprite, and none of them change during 120
        // frames of D.
        play("keydown Space", "frames 1", "keyup Space", "frames 10", "click PauseBtn", "frames 1");
        Assert.Equal("Pause", text("label"));
        Assert.True(app.pause);
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
        string[] still = cells("Monster(Clone)").Append(text("TimeLbl")).Append(player.GetComponent<SpriteRenderer>().sprite.name).ToArray();
        play("keydown D", "frames 120", "keyup D");
        Assert.Equal(still, cells("Monster(Clone)").Append(text("TimeLbl")).Append(player.GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal(1, player.PosX);
        play("click resumeBtn");
        Assert.Equal(0, count("Pause(Clone)"));
        Assert.False(app.pause);
        Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void applicationSizesTheViewForLandscapeAndPortrait()
    {
        // At 1280 by 720, the view starts 50 pixels from the top, so its height is 720 - 50 = 670.
        // The world area is the pixel size divided by 100 (12.8 by 6.7), and the camera size is
        // half the screen height over 100: 720 / 200 = 3.6, and after the turn to portrait, 1280 /
        // 200 = 6.4.
        Assert.Equal(new[] { 0, 50, 1280, 670f }, new[] { app.viewArea.x, app.viewArea.y, app.viewArea.width, app.viewArea.height });
        Assert.Equal(new[] { 1280, 720, 1, 3.6f }, new[] { app.appWidth, app.appHeight, app.scaleFactor, Camera.main.orthographicSize });
        Assert.Equal(12.8f, app.worldViewArea.width, 3);
        Assert.Equal(6.7f, app.worldViewArea.height, 3);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        play("screen 720 1280", "frames 1");
        Assert.Equal(new[] { 720, 1280, 1f }, new[] { app.appWidth, app.appHeight, app.scaleFactor });
        Assert.Equal(6.4f, Camera.main.orthographicSize, 3);
    }

    // The rules each part rests on

    [Fact]
    public void titleFollowsTheSystemLanguage()
    {
        foreach (string[] t in new[] { new[] { "Chinese", "地雷炸人" }, new[] { "Japanese", "ボンバーマイン" }, new[] { "Korean", "폭격" }, new[] { "English", "" } })
        {
            // Each round goes into Settings and back with Escape so the menu is rebuilt in the new
            // language. English has an empty title and shows the logo sprite in its place.
            play("language " + t[0], "click SettingsBtn", "keydown Escape", "frames 1");
            Assert.Equal(t[1], text("LogoLbl"));
            Assert.Equal(t[1] == "", GameObject.Find("LogoSpr").GetComponent<SpriteRenderer>().enabled);
        }
        // Escape on the menu quits the program, and "quit" is the last line printed.
        play("keydown Escape", "frames 1");
        Assert.True(Frames.quit);
        Assert.EndsWith("quit\n", printed);
    }

    [Fact]
    public void muteTogglesAllOrNothingAndSlidersDimTheirButton()
    {
        // Muting after the slider was moved to 0.4 still zeroes everything. Unmuting restores full
        // volume 1, not 0.4. Dragging a slider above 0 brightens its button, and dragging it to 0
        // dims the button again.
        play("click SettingsBtn", "drag SoundSlider 0.4", "click SoundBtn");
        Assert.Equal(new[] { 0, 0, 0.5f }, new[] { MSound.volume, GameObject.Find("SoundSlider").GetComponent<MSlider>().value, GameObject.Find("SoundBtn").GetComponent<MButton>().alpha });
        play("click SoundBtn");
        Assert.Equal(new[] { 1, 1, 1f }, new[] { MSound.volume, app.profile.soundVolume, GameObject.Find("SoundBtn").GetComponent<MButton>().alpha });
        play("click MusicBtn");
        Assert.Equal(new[] { 0, 0, 0.5f }, new[] { MMusic.volume, app.profile.musicVolume, GameObject.Find("MusicBtn").GetComponent<MButton>().alpha });
        play("drag MusicSlider 0.5");
        Assert.Equal(1f, GameObject.Find("MusicBtn").GetComponent<MButton>().alpha);
        play("drag MusicSlider 0");
        Assert.Equal(new[] { 0, 0.5f }, new[] { MMusic.volume, GameObject.Find("MusicBtn").GetComponent<MButton>().alpha });
    }

    [Fact]
    public void shutLevelsIgnoreClicksAndButtonsFollowTheScreenSize()
    {
        play("click PlayBtn");
        int before = printed.Length;
        // With the default of one opened level, tile 3 is shut: clicking it keeps the Levels scene
        // and plays no sound, so nothing new containing "sound" is printed.
        play("click tile(Clone) 3");
        Assert.Equal("Levels", Frames.loaded);
        Assert.DoesNotContain("sound", printed.Substring(before));
        float x = nth("tile(Clone)", 2).transform.position.x;
        // Resizing the screen moves the tiles, so the second tile's x position changes.
        play("screen 1600 720", "frames 1");
        Assert.NotEqual(x, nth("tile(Clone)", 2).transform.position.x);
        play("click BackBtn");
        Assert.Equal("Menu", Frames.loaded);
    }

    [Fact]
    public void themeAndMapSizeFollowTheLevel()
    {
        // Each triple is a level index, a theme number and a map width. For example, index 24 goes
        // back to theme 1 but stays at width 45, and index 30 uses theme 3 at width 25.
        foreach (int[] t in new[] { new[] { 4, 1, 25 }, new[] { 5, 2, 30 }, new[] { 14, 3, 35 }, new[] { 15, 4, 40 }, new[] { 23, 4, 45 }, new[] { 24, 1, 45 }, new[] { 30, 3, 25 } })
        {
            loadLevel(t[0]);
            Assert.Equal("back" + t[1], GameObject.Find("Back").GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(new[] { t[1], t[2], t[2] - 5 }, new[] { app.TypeGame, grid.sizeX, grid.sizeY });
        }
    }

    [Fact]
    public void mapHasBorderPillarAndBottomWallsHiddenDoorAndKeyMonstersAndAFreeStart()
    {
        loadLevel(2);
        int[,] c = grid.Map;
        // Code 2 is checked on border columns 0 and 24, rows below 6, the top row 19, and each
        // cell where both coordinates are even, except (2, 18) beside the start.
        for (int i = 0; i < 25; i++)
            for (int j = 0; j < 20; j++)
                if (i == 0 || i == 24 || j < 6 || j == 19 || i % 2 == 0 && j % 2 == 0 && !(i == 2 && j == 18)) Assert.Equal(2, c[i, j]);
        foreach (string hidden in new[] { "door(Clone)", "key(Clone)" })
        {
            // The door and the key each lie under a brick, so their cell has map code 1.
            string cell = cells(hidden)[0];
            Assert.Contains(cell, cells("brick(Clone)"));
            Assert.Equal(1, c[int.Parse(cell.Split(',')[0]), int.Parse(cell.Split(',')[1])]);
        }
        Assert.Equal(3, count("Monster(Clone)"));
        // The start cell (1, 18) and its two neighbours, (1, 17) and (2, 18), are free.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { c[1, 18], c[1, 17], c[2, 18] });
    }

    [Fact]
    public void bombsBlockTheirCellStopAtBombMaxGoOldestFirstAndChain()
    {
        app.BombMax = 2;
        startLevel(1);
        walk("D", 20);
        play("keydown Space", "frames 1", "keyup Space");
        walk("D", 20);
        // The bomb at (2, 18) blocks the 10 frames of A, so the player stays at x 3. The third
        // Space places nothing because two bombs are already down.
        play("keydown Space", "frames 1", "keyup Space", "keydown A", "frames 10", "keyup A", "keydown Space", "frames 1", "keyup Space");
        Assert.Equal(new[] { "2,18", "3,18" }, cells("bomb(Clone)"));
        Assert.Equal(3, player.PosX);
        walk("S", 40);
        // A single F detonates only the older bomb at (2, 18). Its blast reaches (3, 18) and sets
        // off the second bomb within the next 3 frames, whose blast reaches (3, 17).
        play("keydown F", "frames 1");
        Assert.Equal(new[] { "3,18" }, cells("bomb(Clone)"));
        play("frames 3");
        Assert.Empty(cells("bomb(Clone)"));
        Assert.Contains("3,17", cells("boom(Clone)"));
        Assert.Equal(3, player.life);
    }

    [Fact]
    public void bonusesAddBombsPowerAndSpeedUpToItsCap()
    {
        startLevel(1);
        // Types 1, 2 and 3 add a bomb, power and speed. Three speed bonuses take the label from x
        // 1 only to x 3, with speed at 0.1. The power label reads one below player.power: 3 shows
        // as x 2.
        foreach (int type in new[] { 1, 2, 3, 3, 3 }) give(type);
        Assert.Equal(new object[] { 2, 3, 0.1f }, new object[] { player.BombMax, player.power, player.speed });
        Assert.Equal(new[] { "x 2", "x 2", "x 3" }, new[] { "BombLbl", "PowerLbl", "SpeedLbl" }.Select(text));
    }

    [Fact]
    public void aBlastDropsABonusOnTheFreedCellOnceTheKeyIsTakenButNeverOnTheKeysCell()
    {
        foreach (bool taken in new[] { false, true })
        {
            // Each round reseeds and reloads the level so both rounds start from the same layout.
            // The key is either placed on the walk at (2, 18), where it is taken, or left at (2,
            // 17), the cell the blast frees.
            play("seed 1");
            loadLevel(0);
            put("key(Clone)", 2, taken ? 18 : 17);
            walk("D", 20);
            play("keydown Space", "frames 1", "keyup Space");
            walk("D", 20);
            walk("S", 20);
            // Seed 14 is set just before the detonation so the bonus draw is fixed. With it, a
            // bonus lands on (2, 17) only if the key was taken.
            play("seed 14", "keydown F", "frames 3");
            Assert.Equal(0, grid.Map[2, 17]);
            Assert.Equal(taken ? new[] { "2,17" } : new string[0], cells("bonus(Clone)"));
        }
        Assert.DoesNotContain("exception", printed);
    }

    [Fact]
    public void hitsAreIgnoredWhileTheShieldBlinksAndAMonsterKillsAfter()
    {
        startLevel(1);
        // The player stands in its own bomb's blast, and a monster on its cell 30 frames later
        // still costs no life. Once the monster has been moved away for 120 frames, putting it
        // back costs one life.
        play("keydown Space", "frames 1", "keyup Space", "keydown F", "frames 30");
        put("Monster(Clone)", 1, 18);
        play("frames 2");
        Assert.Equal(3, player.life);
        put("Monster(Clone)", 20, 10);
        play("frames 120");
        put("Monster(Clone)", 1, 18);
        play("frames 1");
        Assert.Equal(2, player.life);
    }

    [Fact]
    public void theDoorNeedsTheKey()
    {
        startLevel(1);
        // Without the key, the player still steps onto the door cell, but no Finish popup appears
        // and Door stays false.
        put("door(Clone)", 2, 18);
        walk("D", 20);
        Assert.Equal(new[] { 2, 0 }, new[] { player.PosX, count("Finish(Clone)") });
        Assert.False(player.Door);
    }

    [Fact]
    public void aLossShowsLoseAndResetsTheCarriedStats()
    {
        app.BombMax = 2;
        startLevel(1);
        player.life = 1;
        // Blowing up the last life shows the lose screen and puts the carried stats back to 1,
        // 0.05 and 2; the opened-level count stays at 1.
        play("frames 130", "keydown Space", "frames 1", "keyup Space", "keydown F", "frames 3");
        Assert.Equal("You lose!", GameObject.Find("Finish(Clone)").GetComponent<MFinish>().label.text);
        Assert.Equal(new object[] { 1, 0.05f, 2, 1 }, new object[] { app.BombMax, app.speed, app.power, app.profile.levels });
    }

    [Fact]
    public void theAdShowsSuccessOnAndroidAndWinningAgainShutsNoLevel()
    {
        play("platform Android");
        // Three levels are already open, so winning level 1 leaves the count at 3 instead of
        // setting it to 2.
        app.profile.levels = 3;
        startLevel(1);
        takeKeyAndDoor();
        Assert.Equal(3, app.profile.levels);
        Assert.Equal(new[] { "Success!" }, GUI.labels);
        Assert.Contains("android com.am.unity.Events.showInterstitial", printed);
    }

    [Fact]
    public void padIsReadByMouseOnDesktopAndByTouchElsewhere()
    {
        play("platform Android");
        startLevel(1);
        Assert.False(app.isDesktop());
        // On Android the mouse does not drive the pad, so PosX stays 1; a touch that begins and
        // ends on the right arm moves the player to cell 2.
        play("mousedown cros_r", "frames 20", "mouseup", "frames 30");
        Assert.Equal(1, player.PosX);
        play("touch 0 began cros_r", "frames 20", "touch 0 ended cros_r", "frames 30");
        Assert.Equal(2, player.PosX);
        // A touch that begins on the arm but ends on another object still releases it, so the
        // player stops moving right.
        play("touch 0 began cros_r", "frames 1", "touch 0 ended LifeLbl", "frames 1");
        Assert.False(player.GO_RIGHT);
        foreach (string desktop in new[] { "WindowsPlayer", "WindowsEditor", "WindowsWebPlayer", "OSXPlayer", "OSXWebPlayer" })
        {
            play("platform " + desktop);
            Assert.True(app.isDesktop());
        }
    }

    [Fact]
    public void pauseOpensOnceAndItsButtonsReplayGoToMenuOrCloseOnBack()
    {
        startLevel(1);
        // Escape has already opened the pause popup, so clicking PauseBtn does not add a second
        // one; Escape then closes it and unpauses the game.
        play("keydown Escape", "frames 1", "click PauseBtn");
        Assert.Equal(1, count("Pause(Clone)"));
        play("keydown Escape", "frames 1");
        Assert.Equal(0, count("Pause(Clone)"));
        Assert.False(app.pause);
        // Replay reloads the Game scene without the popup and with the game unpaused.
        play("click PauseBtn", "click replayBtn");
        Assert.Equal(new object[] { "Game", 0, false }, new object[] { Frames.loaded, count("Pause(Clone)"), app.pause });
        play("click PauseBtn", "click menuBtn");
        Assert.Equal("Menu", Frames.loaded);
    }

    [Fact]
    public void applicationKeepsLevelsLocalisationAndProfileVolumes()
    {
        app.profile.soundVolume = 0.25f;
        app.profile.musicVolume = 0;
        // The volumes written to the profile are applied again when the application object is
        // rebuilt.
        fresh();
        Assert.NotNull(app);
        Assert.Equal(new[] { 0.25f, 0 }, new[] { MSound.volume, MMusic.volume });
        Assert.Equal("You win!", Localization.getText("win"));
        // Level info exists only for indexes 0 to 15, the same 16 levels the level screen shows;
        // -1 and 16 give null.
        foreach (int level in new[] { -1, 0, 15, 16 })
        {
            app.currentLevel = level;
            Assert.Equal(level >= 0 && level < 16, app.currentLevelInfo != null);
        }
        // Pausing sets the time scale to 0, and unpausing sets it back to 1.
        app.pause = true;
        Assert.Equal(0, Time.timeScale);
        app.pause = false;
        Assert.Equal(1, Time.timeScale);
    }
}
