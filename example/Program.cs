// Plays the engine's part: builds each scene's objects in code (scene files are not written), loads the
// scenes, runs frames, presses keys and clicks, and sends the messages of the parts that are not rebuilt.
using System;
using UnityEngine;
using VelneTix.TerrainFormerExtension;

// 1/64 is exact in binary, so the 32 frames at 104 sum to exactly 0.5 s of game time.
const float deltaTime = 1 / 64f;
GameObject menu = null, panel = null, page2 = null, forward = null, item = null, terrain = null, trailer = null, wheel = null;
GameObject[] pages = new GameObject[5];
menuAnim0 anim = null;
Transform cube1 = null, cube2 = null;
LineRenderer rope = null;
GUIText fps = null;

// SetActive(false) comes before any AddComponent, so OnEnable is skipped then and first runs when
// the program activates the object, after its fields are set.
GameObject Inactive(string name)
{
    var g = new GameObject(name);
    g.SetActive(false);
    return g;
}

void Overlay()
{
    // FindGameObjectsWithTag counts the Respawn tag at 110 to see which overlays outlived the
    // level change.
    var g = new GameObject("FPS") { tag = "Respawn" };
    fps = g.AddComponent<GUIText>();
    g.AddComponent<FramesPerSecond>().levelName = "menu";
}

// Application.LoadLevel first removes every object not kept on load, then calls this; a name
// matched by no branch leaves the scene empty.
Engine.sceneBuilder = name =>
{
    if (name == "menu")
    {
        menu = new GameObject("Menu");
        menu.AddComponent<Animation>();
        anim = menu.AddComponent<menuAnim0>();
        anim.Panel2 = Inactive("Panel2");
        anim.a1 = new GameObject("Arrow1").AddComponent<menuAnimArrow>();
        anim.a2 = new GameObject("Arrow2").AddComponent<menuAnimArrow>();
        anim.a3 = new GameObject("Arrow3").AddComponent<menuAnimArrow>();
        anim.a4 = new GameObject("Arrow4").AddComponent<menuAnimArrow>();
        panel = Inactive("PanelLevels");
        var levels = panel.AddComponent<panelLevels>();
        for (int i = 0; i < 5; i++) pages[i] = Inactive("PanelLevels" + (i + 1));
        (levels.panelLevels1, levels.panelLevels2, levels.panelLevels3, levels.panelLevels4, levels.panelLevels5) =
            (pages[0], pages[1], pages[2], pages[3], pages[4]);
        page2 = pages[1];
        forward = new GameObject("ForwardButton");
        page2.AddComponent<panelLevel2DisabForward>().forwardButton = forward;
        item = Inactive("GarageItem");
        var rotate = item.AddComponent<rotateItemGarage>();
        // The garage test expects a turn of speed × deltaTime per frame: 32 × 1/64 = 0.5 degrees,
        // so Y should go from 90 to 90.5.
        rotate.startRotY = 90;
        rotate.speed = 32;
    }
    else if (name == "level1")
    {
        terrain = new GameObject("Terrain");
        terrain.AddComponent<TerrainFormer>();
        cube1 = new GameObject("Cube1").transform;
        cube2 = new GameObject("Cube2").transform;
        cube1.position = new Vector3(0, 1, 0);
        cube2.position = new Vector3(3, 1, 0);
        var ropeObject = new GameObject("Rope");
        rope = ropeObject.AddComponent<LineRenderer>();
        var v = ropeObject.AddComponent<verevka>();
        (v.cube1, v.cube2) = (cube1, cube2);
        trailer = new GameObject("Pricep");
        trailer.AddComponent<pricepTrigger>();
        wheel = new GameObject("Wheel") { tag = "wheelGruz" };
        wheel.AddComponent<Collider>();
        Overlay();
    }
    else if (name == "level2")
    {
        Overlay();
        new GameObject("EscapeMenu").AddComponent<escapeMenu>();
    }
};

Application.LoadLevel("menu");
Console.WriteLine($"menu: clip \"menu\" playing: {menu.GetComponent<Animation>().IsPlaying("menu")}");
menu.SendMessage("SendCan");
Console.WriteLine($"SendCan: Panel2 active {anim.Panel2.activeSelf}, arrows can {anim.a1.can} {anim.a2.can} {anim.a3.can} {anim.a4.can}");
panel.SetActive(true);
Console.WriteLine($"level pages active: {string.Join(" ", Array.ConvertAll(pages, p => p.activeSelf))}");
page2.SetActive(true);
Console.WriteLine($"page 2 shown: forward button active {forward.activeSelf}");
page2.SetActive(false);
Console.WriteLine($"page 2 hidden: forward button active {forward.activeSelf}");
item.SetActive(true);
Console.WriteLine($"garage item shown: Y {item.transform.localEulerAngles.y}");
Engine.Frame(deltaTime);
Console.WriteLine($"garage item after a frame of {deltaTime}s: Y {item.transform.localEulerAngles.y}");

Application.LoadLevel("level1");
// This frame runs each new script's Start and Update, so TerrainFormer and the rope have acted
// before the prints.
Engine.Frame(deltaTime);
Console.WriteLine($"level1: terrain has Terrain {(bool)terrain.GetComponent<Terrain>()}, TerrainFormer {(bool)terrain.GetComponent<TerrainFormer>()}");
Console.WriteLine($"rope: {rope.GetPosition(0)} to {rope.GetPosition(1)}");
// Moved between frames, so the rope shows the new position only after the next Update.
cube2.position = new Vector3(3, 0, 2);
Engine.Frame(deltaTime);
Console.WriteLine($"cube2 moved, rope: {rope.GetPosition(0)} to {rope.GetPosition(1)}");
// SendMessage hands the wheel's Collider to OnTriggerExit as its one argument.
trailer.SendMessage("OnTriggerExit", wheel.GetComponent<Collider>());
Console.WriteLine($"wheelGruz left the trailer: AllGruzHere {trailer.GetComponent<pricepTrigger>().AllGruzHere}");
for (int i = 0; i < 32; i++) Engine.Frame(deltaTime);
Console.WriteLine($"FPS overlay shows {fps.text}");
var overlay = fps.gameObject;
// With Screen.width 800 the click is at (420, 100), where the tests find the Next Level button; it
// lasts for this frame only.
Engine.Frame(deltaTime, click: (Screen.width / 2 + 20, 100));
Console.WriteLine($"Next Level clicked: level2 unlocked {PlayerPrefs.GetInt("level2")}, loaded {Application.loadedLevelName}");
// One more frame lets the overlay that level2 built remove itself, leaving only the one carried
// over from level1.
Engine.Frame(deltaTime);
var overlays = GameObject.FindGameObjectsWithTag("Respawn");
Console.WriteLine($"overlays left: {overlays.Length}, the one from level1: {overlays[0] == overlay}");

int frames = 0;
while (!Engine.hasQuit) Engine.Frame(deltaTime, ++frames == 3 ? KeyCode.Escape : null);
Console.WriteLine($"Escape pressed on frame {frames}: quit");
