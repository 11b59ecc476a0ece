/*
 * Unit tests that drive the game's scripts through the stub engine: each builds its objects in
 * code, runs Engine.Frame with a chosen deltaTime, key or click, and checks what the scripts did
 * to objects, PlayerPrefs, the loaded level or quitting. xUnit makes a new instance per test, so
 * the constructor's Engine.Reset clears the static scene, prefs and builder before each one. Where
 * a script's fields must be set before its OnEnable, its object is made inactive first and
 * activated afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using VelneTix.TerrainFormerExtension;
using Xunit;

// The engine's scene is static, as the engine's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameScriptTests
{
    /// <summary>
    /// With the stub's Screen.width of 800 this is (420, 100), the same point the example clicks.
    /// </summary>
    static readonly (float, float) NextLevelButton = (Screen.width / 2 + 20, 100);

    public GameScriptTests() => Engine.Reset();

    static GameObject Overlay(string levelName = null)
    {
        var go = new GameObject("FPS") { tag = "Respawn" };
        go.AddComponent<GUIText>();
        go.AddComponent<FramesPerSecond>().levelName = levelName;
        return go;
    }

    [Fact]
    public void TerrainFormerRemovesOnlyItselfOncePlayStarts()
    {
        var go = new GameObject("Terrain");
        go.AddComponent<TerrainFormer>();
        // One frame runs Start and Update and then applies pending Destroy calls, so a script that
        // destroys itself in either is gone by the asserts; a destroyed component tests false.
        Engine.Frame(0.1f);
        Assert.False(go.GetComponent<TerrainFormer>());
        Assert.True(go.GetComponent<Terrain>());
        Assert.True(go);
    }

    [Fact]
    public void FramesPerSecondShowsTheAverageRateEachUpdateInterval()
    {
        var text = Overlay().GetComponent<GUIText>();
        Engine.Frame(0.25f);
        Assert.Null(text.text);
        // A paused frame: timeScale 0, so deltaTime is 0 too.
        Time.timeScale = 0;
        Engine.Frame(0);
        Time.timeScale = 1;
        Engine.Frame(0.25f);
        Assert.Equal("4.00", text.text);
    }

    [Fact]
    public void FramesPerSecondWithoutGUITextComplainsAndDrawsNoButton()
    {
        var output = new StringWriter();
        // print writes to Console, so redirecting it captures the complaint.
        Console.SetOut(output);
        new GameObject("FPS").AddComponent<FramesPerSecond>().levelName = "level2";
        Engine.Frame(0.1f, click: NextLevelButton);
        Assert.Contains("FramesPerSecond needs a GUIText component!", output.ToString());
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void FramesPerSecondOverlaySurvivesLoadLevelAndTheNewCopyRemovesItself()
    {
        Engine.sceneBuilder = name => { if (name == "level2") Overlay(); };
        var overlay = Overlay();
        Engine.Frame(0.1f);
        Application.LoadLevel("level2");
        Engine.Frame(0.1f);
        // Only the overlay made before the load should remain: the copy built by the level2
        // builder is expected to remove itself within one frame.
        Assert.Equal(new[] { overlay }, GameObject.FindGameObjectsWithTag("Respawn"));
    }

    [Fact]
    public void NextLevelButtonUnlocksAndLoadsEachFollowingLevel()
    {
        // Reset left no scene builder, so this only sets loadedLevelName; the overlay must then
        // survive every load, since each pass clicks it again.
        Application.LoadLevel("level1");
        Overlay();
        for (int n = 1; n < 30; n++)
        {
            // For example, n = 1: on level1 the click sets level2 to 1 and loads level2; the last
            // pass goes from level29 to level30.
            Engine.Frame(0.1f, click: NextLevelButton);
            Assert.Equal(1, PlayerPrefs.GetInt("level" + (n + 1)));
            Assert.Equal("level" + (n + 1), Application.loadedLevelName);
        }
    }

    [Fact]
    public void NextLevelButtonOnLevel30LoadsTheInspectorLevelAndUnlocksNothing()
    {
        Application.LoadLevel("level30");
        Overlay("menu");
        // On level30 the click loads levelName, and GetInt gives 0 for level31 since nothing set
        // it.
        Engine.Frame(0.1f, click: NextLevelButton);
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("level31"));
    }

    [Fact]
    public void EscapeQuits()
    {
        new GameObject("Menu").AddComponent<escapeMenu>();
        Engine.Frame(0.1f);
        Assert.False(Engine.hasQuit);
        Engine.Frame(0.1f, KeyCode.Escape);
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void MenuAnimPlaysItsClipAndSendCanShowsPanel2AndFreesTheArrows()
    {
        var menu = new GameObject("Menu");
        var animation = menu.AddComponent<Animation>();
        var anim = menu.AddComponent<menuAnim0>();
        // Asserted before any frame runs, so the clip must start during AddComponent, which calls
        // Awake and OnEnable at once.
        Assert.True(animation.IsPlaying("menu"));
        anim.Panel2 = new GameObject("Panel2");
        anim.Panel2.SetActive(false);
        var arrows = new menuAnimArrow[4];
        for (int i = 0; i < 4; i++) arrows[i] = new GameObject("Arrow").AddComponent<menuAnimArrow>();
        (anim.a1, anim.a2, anim.a3, anim.a4) = (arrows[0], arrows[1], arrows[2], arrows[3]);
        menu.SendMessage("SendCan");
        Assert.True(anim.Panel2.activeSelf);
        Assert.All(arrows, a => Assert.True(a.can));
    }

    [Fact]
    public void PanelLevelsOpensOnPageOneEachTimeItIsEnabled()
    {
        var panel = new GameObject("Levels");
        // Made inactive before panelLevels is added, so its OnEnable first runs at 515 with all
        // five pages set, not while the fields are still null.
        panel.SetActive(false);
        var levels = panel.AddComponent<panelLevels>();
        var pages = new GameObject[5];
        for (int i = 0; i < 5; i++) pages[i] = new GameObject("Page" + (i + 1));
        (levels.panelLevels1, levels.panelLevels2, levels.panelLevels3, levels.panelLevels4, levels.panelLevels5) =
            (pages[0], pages[1], pages[2], pages[3], pages[4]);
        panel.SetActive(true);
        // Page 1 is hidden and page 3 shown, then the panel is turned off and on to check that it
        // returns to page one.
        pages[0].SetActive(false);
        pages[2].SetActive(true);
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal(new[] { true, false, false, false, false }, Array.ConvertAll(pages, p => p.activeSelf));
    }

    [Fact]
    public void ForwardButtonIsHiddenExactlyWhileLevel2PanelIsActive()
    {
        var panel = new GameObject("Page2");
        panel.SetActive(false);
        var forward = new GameObject("Forward");
        panel.AddComponent<panelLevel2DisabForward>().forwardButton = forward;
        panel.SetActive(true);
        Assert.False(forward.activeSelf);
        panel.SetActive(false);
        Assert.True(forward.activeSelf);
    }

    [Theory]
    [InlineData("wheelGruz", false)]
    [InlineData("Untagged", true)]
    public void OnlyAWheelGruzLeavingTheTrailerClearsAllGruzHere(string tag, bool allGruzHere)
    {
        var trailer = new GameObject("Pricep");
        var trigger = trailer.AddComponent<pricepTrigger>();
        var wheel = new GameObject("Wheel") { tag = tag };
        // SendMessage passes the collider as the single argument of OnTriggerExit; the Untagged
        // case expects AllGruzHere to be true.
        trailer.SendMessage("OnTriggerExit", wheel.AddComponent<Collider>());
        Assert.Equal(allGruzHere, trigger.AllGruzHere);
    }

    [Fact]
    public void GarageItemFacesStartRotYAndTurnsBySpeedEachFrame()
    {
        var item = new GameObject("Item");
        item.SetActive(false);
        var rotate = item.AddComponent<rotateItemGarage>();
        rotate.startRotY = 45;
        rotate.speed = 10;
        item.SetActive(true);
        Assert.Equal(new Vector3(0, 45, 0), item.transform.localEulerAngles);
        Engine.Frame(0.5f);
        // 0.5 s × 10 = 5 degrees, taking Y from 45 to 50.
        Assert.Equal(new Vector3(0, 50, 0), item.transform.localEulerAngles);
    }

    [Fact]
    public void RopeEndsFollowTheTwoCubes()
    {
        var cube1 = new GameObject("Cube1").transform;
        var cube2 = new GameObject("Cube2").transform;
        cube1.position = new Vector3(1, 2, 3);
        var rope = new GameObject("Rope");
        var line = rope.AddComponent<LineRenderer>();
        var v = rope.AddComponent<verevka>();
        (v.cube1, v.cube2) = (cube1, cube2);
        Engine.Frame(0.1f);
        cube2.position = new Vector3(4, 5, 6);
        // cube2 moves only after the first frame, so its end at (4, 5, 6) shows the rope is
        // updated every frame, not just at Start.
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(1, 2, 3), line.GetPosition(0));
        Assert.Equal(new Vector3(4, 5, 6), line.GetPosition(1));
    }
}
