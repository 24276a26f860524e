// The start: does the engine's part. It builds the one scene the engine would load, with blank
// placeholder sprites, registers it by name, and plays the user's commands, one a line, as
// touches, frames and network state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public const string SceneName = "Forest";
    /// <summary>
    /// Last screen point of the simulated touch. The frames stepped by wait and press reuse it, so
    /// the pointer stays where the last tap or drag released.
    /// </summary>
    static Vector3 touch;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        // Build must be registered under the name before Boot, which is given only that name.
        EngineLoop.scenes[SceneName] = Build;
        EngineLoop.Boot(SceneName);
    }

    /// <summary>
    /// The parent is set before the position, and the position is world-space, so a child gets the
    /// given world coordinates rather than an offset from its parent. A width of 0 adds no
    /// SpriteRenderer.
    /// </summary>
    static GameObject Make(string name, float x, float y, float width = 0, float height = 0, Transform parent = null, bool collider = false, string tag = "Untagged", int order = 0)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        if (width > 0)
        {
            SpriteRenderer renderer = o.AddComponent<SpriteRenderer>();
            renderer.sprite = new Sprite(name, width, height);
            renderer.sortingOrder = order;
        }
        if (collider) o.AddComponent<BoxCollider2D>();
        return o;
    }

    /// <summary>
    /// Each item is a 1 by 0.6 sprite at sorting order 2 with a collider. It is placed only into
    /// the colliders passed as areas, so an item with none stays wherever it is dropped.
    /// </summary>
    static T Item<T>(string name, float x, float y, string tag = "Untagged", params Collider2D[] areas) where T : Interactable
    {
        T item = Make(name, x, y, 1, 0.6f, null, true, tag, 2).AddComponent<T>();
        item.arrayOfAreasToCollideWith = areas;
        return item;
    }

    /// <summary>
    /// Each pointsX value makes one point at that x, 0.3 above the area and parented to it. For
    /// example, Shelf at y 1 with 1.5 and 2.5 gets points at (1.5, 1.3) and (2.5, 1.3).
    /// </summary>
    static PlacingObjectData Area(string name, float x, float y, Transform parent, int order, params float[] pointsX)
    {
        GameObject area = Make(name, x, y, 2, 0.6f, parent, true, order: 1);
        PlacingObjectData data = area.AddComponent<PlacingObjectData>();
        data.arrayOfPoints = pointsX.Select((px, i) => Make(name + "Point" + (i + 1), px, y + 0.3f, 0, 0, area.transform).transform).ToArray();
        data.myAudioSource = area.AddComponent<AudioSource>();
        data.arrayOfObjectPlacedSounds = new[] { new AudioClip("place") };
        data.getSortingOrderToPlace = order;
        return data;
    }

    /// <summary>
    /// The button object has no sprite or collider; the press command finds it by name.
    /// </summary>
    static Button Button(string name, Action click, Transform parent = null)
    {
        Button button = Make(name, 0, 0, 0, 0, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static void Build()
    {
        // Camera.main finds the camera by the MainCamera tag. A z of -10 puts it in front of the
        // scene, which sits at z 0.
        GameObject cam = Make("Main", 0, 0, tag: "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        CameraController pan = cam.AddComponent<CameraController>();
        // leftLimit stays 0, so panning keeps the camera's x between 0 and 20.
        pan.rightLimit = 20;
        cam.AddComponent<ItemMover>();
        Make("EventSystem", 0, 0).AddComponent<EventSystem>();
        GameObject sound = Make("SoundManager", 0, 0);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>().buttonClick = new AudioClip("click");
        Make("SplashController", 0, 0).AddComponent<SplashController>().splash = Make("Splash", 0, 0);
        TsAdsManager ads = Make("TsAdsManager", 0, 0).AddComponent<TsAdsManager>();
        ads.PSBannerID = "banner-id";
        ads.PSInterstitialID = "interstitial-id";
        ads.PSUnityID = "unity-id";
        ads.GooglePackage = "com.example.forest";
        ads.BannerPosition = AMPosition.Bottom;
        ads.GameAccount = AccountName.GarleTec;

        // Dressing and placing.
        GameObject character = Make("Character", -4, -2, 1.5f, 3, null, true, "Player");
        CharacterManager dresser = character.AddComponent<CharacterManager>();
        dresser.arrayOfDresses = new[] { new Sprite("dress0", 1.5f, 3), new Sprite("dress1", 1.5f, 3), new Sprite("dress2", 1.5f, 3) };
        character.GetComponent<SpriteRenderer>().sprite = dresser.arrayOfDresses[0];
        // Index i of folded is the folded look of cloth i, so cloths 1 and 2 show folded1 and
        // folded2 and hold those indexes.
        Sprite[] folded = { new Sprite("folded0", 1, 0.5f), new Sprite("folded1", 1.2f, 0.5f), new Sprite("folded2", 0.8f, 0.5f) };
        GameObject cupboard = Make("Cupboard", 2, 0.5f, 3, 4);
        cupboard.AddComponent<Animator>();
        PlacingObjectData shelf = Area("Shelf", 2, 1, cupboard.transform, 5, 1.5f, 2.5f);
        shelf.clipToPlay = new AnimationClip("CupboardShake");
        // FullShelf's only point already has a Cup as its child.
        // FindNearestAvailableChildPointInArea therefore returns -1 for it, and nothing dropped
        // there is placed there.
        PlacingObjectData full = Area("FullShelf", 2, -1, null, 5, 2);
        Make("Cup", 2, -0.7f, 0.5f, 0.5f, full.arrayOfPoints[0]);
        PlacingObjectData basket = Area("Basket", 5, -1, null, 4, 5);
        basket.isTouchedObjectReset = true;
        // Box has no points, so an item dropped on it is parented to the box at the spot where it
        // was let go.
        PlacingObjectData box = Area("Box", 5, 2, null, 3);
        // Each cloth gets all four areas in this order, and that order is the j index that
        // InteractedWith and FindNearestAvailableChildPointInArea share.
        Collider2D[] areas = { shelf.GetComponent<Collider2D>(), full.GetComponent<Collider2D>(), basket.GetComponent<Collider2D>(), box.GetComponent<Collider2D>() };
        for (int i = 1; i <= 2; i++)
        {
            // i - 3 puts cloth 1 at x -2 and cloth 2 at x -1.
            ClothAttacherObjects cloth = Item<ClothAttacherObjects>("Cloth" + i, i - 3, -3.5f, "Untagged", areas);
            cloth.arrayOfFoldedTextures = folded;
            cloth.currentIndexHolding = i;
            cloth.targetObjectTag = "Player";
            cloth.GetComponent<SpriteRenderer>().sprite = folded[i];
        }

        // The forest: every Colider reads the rocks at Start.
        GameObject rock = Make("Rock", 13, 2, 1, 1, null, true), ropeTrap = Make("RopeTrap", 8, 2, 1, 2, null, true);
        GameObject rock1 = Make("rock1", 12.5f, 3, 1, 1, rock.transform), rock2 = Make("rock2", 13.5f, 3, 1, 1, rock.transform);
        GameObject cage1 = Make("cage1", 9, -3, 1, 1.5f, ropeTrap.transform), cage2 = Make("cage2", 11, -3, 1, 1.5f, ropeTrap.transform);
        cage1.SetActive(false);
        cage2.SetActive(false);
        GameObject log = Make("Log", 10, -3, 3, 1, null, true);
        Transform logItems = Make("LogItems", 10, -2.5f, 0, 0, log.transform).transform;
        // Mushroom and Acorn have no areas and are moved under LogItems after they are made;
        // changing the parent keeps their world positions.
        Item<Interactable>("Mushroom", 9.5f, -2.5f).transform.parent = logItems;
        Item<Interactable>("Acorn", 10.5f, -2.5f).transform.parent = logItems;
        GameObject heater = Make("woodenHeater", 20, -3, 2, 1, null, true), fire = Make("fire", 20, -2.5f, 1, 1, heater.transform);
        fire.AddComponent<ParticleSystem>().Play();
        // This local function captures the cages, log, rocks and fire, so it may be called only
        // after they are assigned.
        Colider Colider(GameObject o)
        {
            Colider c = o.AddComponent<Colider>();
            c.cage1 = cage1;
            c.cage2 = cage2;
            c.Log1 = log;
            c.rock1 = rock1;
            c.rock2 = rock2;
            c.fire = fire.GetComponent<ParticleSystem>();
            c.cokedMEat = new Sprite("cookedMeat", 1, 0.6f);
            return c;
        }
        Colider(ropeTrap);
        Colider(rock);
        Colider(Make("waters", 15, -3, 2, 1, null, true));
        // Apple can be placed only on the shelf, which is areas[0].
        Item<Interactable>("Apple", 15, -1, "Eatable", areas[0]);
        Interactable axe = Item<Interactable>("Axe", 12, -1);
        Colider(axe.gameObject);
        axe.gameObject.AddComponent<Animator>().enabled = false;
        Make("Tree", 17, 0, 1, 4, null, true, "cutAbleTree").AddComponent<Animator>().enabled = false;
        Colider(heater);
        Item<Interactable>("CookMeat", 19, -1);
        Make("FireMobile", 21.34f, -2.02f, 1, 1).AddComponent<ParticleSystem>().Play();
        Make("PlacingForWoodToFire", 22, -2, 2, 2, null, true).AddComponent<colider2>();
        Item<Interactable>("Wood", 24, 1, "wood");
        GameObject windowOpen = Make("windowOpen", -6, 3, 1.5f, 1.5f, null, true), windowClose = Make("windowClose", -6, 3, 1.5f, 1.5f, null, true);
        windowOpen.SetActive(false);
        // Both window objects get a colider2 that points at the same open and close pair.
        foreach (GameObject window in new[] { windowOpen, windowClose })
        {
            colider2 c = window.AddComponent<colider2>();
            c.open = windowOpen;
            c.close = windowClose;
        }

        // The door, the hinge machine, the rate-us prompt and the ad buttons.
        DoorScripts door = Make("Door", -9, -1).AddComponent<DoorScripts>();
        door.closeDoor = Make("DoorClosed", -9, -1, 2, 4, door.transform);
        door.openDoor = Make("DoorOpen", -9, -1, 2, 4, door.transform);
        door.nextButton = Button("Next", null);
        // The next scene is this one, the only name registered in Start.
        door.nextSceneName = SceneName;
        door.openingSound = new AudioClip("doorOpen");
        door.closingSound = new AudioClip("doorClose");
        HingeMachinesObjects hinge = Make("Hinge", 0, 3, 1, 1, null, true).AddComponent<HingeMachinesObjects>();
        hinge.IK_CCD = Make("HingeTarget", 0.5f, 3).transform;
        hinge.focusPoint = Make("HingeFocus", 3, 4).transform;
        RateusScript rateus = Make("RateusScript", 0, 0).AddComponent<RateusScript>();
        rateus.Rateus = Make("Rateus", 0, 0);
        rateus.Rateus.SetActive(false);
        rateus.Home = Make("Home", 0, 0);
        Button("Rate", rateus.CallingRateus, rateus.Rateus.transform);
        Button("Later", rateus.CallingLater, rateus.Rateus.transform);
        Button("BannerShow", TsAdsManager.VisibleAdmob);
        Button("BannerHide", TsAdsManager.HideAdmob);
        Button("Interstitial", TsAdsManager.ShowAdmobInterstitial);
        Button("UnityAd", TsAdsManager.ShowUnityAd);
        Button("Chartboost", TsAdsManager.ShowChartboost);
        Button("MoreGames", TsAdsManager.LoadMoreFun);

        Make("Ground", 5, -4.5f, 60, 1, null, true, "Ground");
        // This runs last so that every Interactable made above is already in EngineLoop.objects,
        // and Where(i => i) drops objects without one. StateSaverAndLoader saves and loads
        // positions in this order, so adding or reordering items shifts saved positions onto other
        // items.
        Make("StateSaverAndLoader", 0, 0).AddComponent<StateSaverAndLoader>().arrayOfItems =
            EngineLoop.objects.Select(o => o.GetComponent<Interactable>()).Where(i => i).ToArray();
    }

    /// <summary>Plays one command; a line it can't read says so.</summary>
    public static void Run(string line)
    {
        // Runs of spaces count as one separator, and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A missing argument raises IndexOutOfRangeException, and a bad number, unknown name or
        // unknown command raises FormatException. Any other exception goes to the caller.
        try
        {
            switch (words[0])
            {
                // tap uses one point for both ends with zero frames: one held frame there, then
                // one released frame.
                case "tap": Touch(Point(words[1]), Point(words[1]), 0); break;
                // drag holds for 21 frames while moving from the first point to the second, then
                // releases.
                case "drag": Touch(Point(words[1]), Point(words[2]), 20); break;
                case "press": Press(words[1]); break;
                // Seconds are rounded to whole released frames. If frameTime were 0.02, wait 0.5
                // would step 25 frames, and anything under half a frame steps none.
                case "wait": for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / EngineLoop.frameTime); i > 0; i--) EngineLoop.Step(false, touch); break;
                case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
                case "show": Show(words.Length > 1 ? words[1] : null); break;
                default: throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static Vector3 Point(string word)
    {
        // Two comma-separated parts are world x,y in invariant culture, as in 10,-2.5. Anything
        // else is an object name, as in Axe, and gives that object's world position.
        string[] xy = word.Split(',');
        if (xy.Length == 2) return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
        GameObject o = GameObject.Find(word) ?? throw new FormatException();
        return o.transform.position;
    }

    static void Touch(Vector3 from, Vector3 to, int frames)
    {
        // Both ends are converted with the camera as it stands before the first frame. If the drag
        // pans the camera, the touch still follows these screen points, not the world points
        // given.
        Vector3 a = Camera.main.WorldToScreenPoint(from), b = Camera.main.WorldToScreenPoint(to);
        // With 0 frames the fraction is 1, which avoids dividing by zero; with 20, frame 10 is
        // halfway. Each point is stored in touch.
        for (int i = 0; i <= frames; i++) EngineLoop.Step(true, touch = Vector3.Lerp(a, b, frames == 0 ? 1 : (float)i / frames));
        // One released frame at the last point ends the touch.
        EngineLoop.Step(false, touch);
    }

    static void Press(string name)
    {
        // A name that isn't found, or whose object has no Button, gives FormatException, so the
        // line is reported as unreadable.
        Button button = GameObject.Find(name)?.GetComponent<Button>() ?? throw new FormatException();
        // The button is the selected object during its click and for the one frame after; then the
        // selection is cleared.
        EventSystem.current.currentSelectedGameObject = button.gameObject;
        button.onClick.Invoke();
        EngineLoop.Step(false, touch);
        EventSystem.current.currentSelectedGameObject = null;
    }

    static void Show(string name)
    {
        // Names match exactly, and every object with that name is printed.
        foreach (GameObject o in EngineLoop.objects.Where(o => name == null || o.name == name))
        {
            SpriteRenderer r = o.GetComponent<SpriteRenderer>();
            Transform t = o.transform;
            Console.WriteLine($"{o.name} active={o.activeInHierarchy} at {t.position} parent={(t.parent ? t.parent.name : "-")} sprite={(r ? r.sprite.name : "-")} order={(r ? r.sortingOrder : 0)} scale={t.localScale}");
        }
    }
}
