using System.Linq;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// Unity's part for the example host and the tests: builds the scene that the scripts look up,
/// sets the inspector fields, and feeds frames, keys and taps.
/// </summary>
public static class Scene
{
    /// <summary>Ground has its top at the object's height; the rest stands on it.</summary>
    static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool ground, bool trigger = false)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = position;
        var box = o.AddComponent<BoxCollider>();
        box.size = size;
        box.center = new Vector3(0, ground ? -size.y / 2 : size.y / 2, 0);
        box.isTrigger = trigger;
        return o;
    }

    static Camera Cam(string name, Vector3 position, Vector3 angles, float fieldOfView)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        o.transform.eulerAngles = angles;
        var cam = o.AddComponent<Camera>();
        cam.fieldOfView = fieldOfView;
        return cam;
    }

    static GameObject Part(string name, Transform parent)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.AddComponent<Renderer>();
        return o;
    }

    /// <summary>A new start of the program: the engine's and the store's state are fresh, saved PlayerPrefs are read again.</summary>
    public static gamelogic Build()
    {
        PlayerLoop.Reset();
        SoomlaStore.Initialized = false;
        StoreEvents.OnMarketPurchase = delegate { };
        Market.paid = false;
        Screen.width = 1280;
        Screen.height = 720;

        var game = new GameObject("game");
        var g = game.AddComponent<gamelogic>();
        game.AddComponent<tools>();
        game.AddComponent<ui>();
        game.AddComponent<AudioSource>();

        g.MainCam = Cam("MainCam", new Vector3(0, 1.5f, 3), new Vector3(10, 180, 0), 40);
        g.MainCam.gameObject.AddComponent<FPSDisplay>();
        g.MenuCam = Cam("MenuCam", new Vector3(0, 1.5f, 3), new Vector3(10, 180, 0), 40);
        g.GameCam = Cam("GameCam", new Vector3(0, 3, -5), new Vector3(15, 0, 0), 60);
        g.FaceCam = Cam("FaceCam", new Vector3(0, 1.7f, 1), new Vector3(0, 180, 0), 25);
        g.WeaponCam = Cam("WeaponCam", new Vector3(0.8f, 1.2f, 1.5f), new Vector3(0, 200, 0), 35);
        g.txA03a = new Texture2D(1, 1) { name = "txA03a" };
        g.txA03leather = new Texture2D(1, 1) { name = "txA03leather" };
        g.txA03N = new Texture2D(1, 1) { name = "txA03N" };
        g.txA00 = new Texture2D(1, 1) { name = "txA00" };
        g.gsk = new GUISkin();
        g.fn = new Font { name = "font" };

        Box("startZone", null, new Vector3(0, 0, 0), new Vector3(4, 1, 20), true);
        var hero = Box("BaseFemale", null, new Vector3(0, 0, 0), new Vector3(1, 2, 1), false);
        hero.AddComponent<Animation>();
        hero.AddComponent<Rigidbody>().mass = 1;
        hero.AddComponent<player>();
        for (int i = 1; i <= 6; i++) Part("fb0" + i, hero.transform);
        for (int i = 1; i <= 14; i++) Part("hair" + i.ToString("00"), hero.transform);
        foreach (var name in new[] { "A03", "A03_ShoulderPads", "A03_Skirt" }) Part(name, hero.transform);
        for (int i = 0; i < g.weapon.Length; i++) g.weapon[i] = Part("weapon" + i, hero.transform);

        // The pool of track pieces and the monster templates wait beside the track.
        var zones = new GameObject("goZones");
        zones.transform.position = new Vector3(50, 0, 0);
        for (int i = 1; i <= 6; i++) Box("zone" + i, zones.transform, zones.transform.position, new Vector3(4, 1, 10), true);
        var monsters = new GameObject("goMonsters");
        monsters.transform.position = new Vector3(-50, 0, 0);
        foreach (var name in new[] { "GOBLIN", "Golem", "Skeleton" })
            Box(name, monsters.transform, monsters.transform.position, new Vector3(1, 2, 1), false, true).AddComponent<Animation>();

        PlayerLoop.Start();
        return g;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) PlayerLoop.Frame();
    }

    /// <summary>A touch and a click at screen point x, y from the top left, for one frame.</summary>
    public static void Tap(float x, float y)
    {
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, Screen.height - y) });
        GUI.click = new Vector2(x, y);
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Taps the centre of the last frame's button with that text, then runs one more frame, which
    /// draws the screen that the button led to; false when there is no such button.
    /// </summary>
    public static bool Click(string text)
    {
        var button = GUI.drawn.FirstOrDefault(d => d.kind == "button" && d.text == text);
        if (button.text == null) return false;
        Tap(button.rect.center.x, button.rect.center.y);
        PlayerLoop.Frame();
        return true;
    }

    public static void Key(string name)
    {
        Input.keys.Add(name);
        PlayerLoop.Frame();
    }
}
