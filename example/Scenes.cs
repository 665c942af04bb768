// The host's scenes, built as the Unity editor would hold them: the objects, their scripts, the
// prefabs, and the UI wired the way the inspector would wire it. Missing art is a blank coloured
// box (a Renderer).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    // A button held down: what pressing it and letting it go call.
    public class Hold
    {
        public GameObject button;
        public UnityEvent down = new UnityEvent();
        public UnityEvent up = new UnityEvent();
    }

    /// <summary>
    /// Keyed by button name and kept across scene loads: each Game build overwrites the four
    /// entries, and after Game is left they point at destroyed buttons, which compare equal to
    /// null.
    /// </summary>
    public static readonly Dictionary<string, Hold> holds = new Dictionary<string, Hold>();
    /// <summary>
    /// The one grey shared by the menu backdrop, the start piece and every section.
    /// </summary>
    static readonly Color road = new Color(0.3f, 0.3f, 0.3f);

    public static void Register()
    {
        // Only the builders are stored; a scene is built when a LoadScene takes effect at the end
        // of a frame, and registering a name again replaces its builder.
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Game", Game);
        Engine.AddScene("Shop", Shop);
    }

    static void Menu()
    {
        GameObject backdrop = Make("Road", null, 0f, 0f);
        Paint(backdrop, road);
        backdrop.AddComponent<TrackMove>().speed = 1.2f;
        MenuScript menu = Make("MenuScript", null, 0f, 0f).AddComponent<MenuScript>();
        AD ad = Make("AD", null, 0f, 0f).AddComponent<AD>();

        // Each panel is made before its buttons so they can be parented to it; only menuM starts
        // active, so the other panels' buttons stay unshown until a script activates their panel.
        menu.menuM = Panel("menuM", true);
        menu.record = Label("record", null, "");
        AddButton("Play1", menu.menuM, menu.Play1);
        AddButton("GoShop", menu.menuM, ad.GoShop);
        AddButton("Options", menu.menuM, menu.Options);
        AddButton("Quit", menu.menuM, menu.Quit);

        menu.menuO = Panel("menuO", false);
        AddButton("Volume", menu.menuO, menu.Volume);
        menu.volumeOn = Make("volumeOn", menu.menuO, 2f, 3f);
        Paint(menu.volumeOn, new Color(1f, 1f, 1f));
        menu.volumeOff = Make("volumeOff", menu.menuO, 2f, 3f);
        Paint(menu.volumeOff, new Color(0.5f, 0.5f, 0.5f));
        AddButton("CarControll", menu.menuO, menu.CarControll);
        AddButton("OpenReset", menu.menuO, menu.OpenReset);
        AddButton("BackMenu", menu.menuO, menu.BackMenu);

        menu.panelM = Panel("panelM", false);
        AddButton("TouchDrive", menu.panelM, menu.TouchDrive);
        AddButton("TiltDevide", menu.panelM, menu.TiltDevide);
        menu.panelO = Panel("panelO", false);
        AddButton("CarConTouch", menu.panelO, menu.CarConTouch);
        AddButton("CarConTilt", menu.panelO, menu.CarConTilt);
        menu.panelReset = Panel("panelReset", false);
        AddButton("Reset", menu.panelReset, menu.Reset);
        AddButton("NoReset", menu.panelReset, menu.NoReset);
    }

    // The car starts on a start piece below the first section; sections are 11 long, centred at
    // y 0, 11, 22, ... on a road 4 wide.
    static void Game()
    {
        // Twelve car prefabs, Car0 to Car11, all at y -8, coloured from (0, 0.5, 1) for Car0 to
        // (1, 0.5, 0) for Car11.
        GameObject[] cars = new GameObject[12];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Make("Car" + i, null, 0f, -8f);
            cars[i].tag = "Car";
            CarController controller = cars[i].AddComponent<CarController>();
            controller.carSpeedUp = 0.1f;
            controller.vitezaMax = 0.2f;
            // maxPosition is 1.5: a car at x 1.5 and the curb at x 2 are 0.5 apart, and doubled
            // that is 1.0, under their widths 0.6 plus 0.5, so they touch; at x 1.4 the doubled
            // gap is 1.2 and they do not.
            controller.maxPosition = 1.5f;
            cars[i].AddComponent<AudioSource>();
            cars[i].AddComponent<AudioSource>();
            cars[i].AddComponent<AudioSource>();
            Paint(cars[i], new Color(i / 11f, 0.5f, 1f - i / 11f));
            // The car's box is solid, so touching another solid box (curbs, section walls,
            // traffic) sends OnCollisionEnter2D, while touching a trigger (sections, their
            // DuplicateTrack and ComboMoney boxes, TrackDestroy, the camera's EnemyDestroyer)
            // sends OnTriggerEnter2D.
            Box(cars[i], 0.6f, 1.2f, false);
            // As a prefab it leaves the scene's object list, so it gets no Start, Update or
            // contacts; only copies made from it take part.
            Engine.Prefab(cars[i]);
        }
        GameObject left = Traffic("EnemyCarLeft");
        left.AddComponent<EnemyCarLeft>();
        GameObject right = Traffic("EnemyCarRight");
        right.AddComponent<EnemyCarRight>();

        DuplicateTrack[] duplicates = new DuplicateTrack[8];
        GameObject[] sections = new GameObject[6];
        for (int i = 0; i < sections.Length; i++)
        {
            duplicates[i] = Section("Section" + (i + 1), 0f, left, right);
            // Section returns the DuplicateTrack on a child, so the prefab is that child's parent,
            // the section's root.
            sections[i] = duplicates[i].transform.parent.gameObject;
            Engine.Prefab(sections[i]);
        }
        GameObject start = Make("StartPiece", null, 0f, -11f);
        Paint(start, road);
        // As a child of the start piece at local y 5, TrackDestroy sits at world y -6, between the
        // car's start at -8 and Section1's lower edge at -5.5.
        GameObject end = Make("TrackDestroy", start, 0f, 5f);
        end.AddComponent<TrackDestroy>();
        Box(end, 4f, 1f, true);
        duplicates[6] = Section("Section1", 0f, left, right);
        duplicates[7] = Section("Section2", 11f, left, right);
        foreach (DuplicateTrack duplicate in duplicates)
        {
            // All eight point at the same six prefabs; because a copy takes its fields from the
            // original, sections made from the prefabs carry these references too.
            duplicate.track = sections[0];
            duplicate.track2 = sections[1];
            duplicate.track3 = sections[2];
            duplicate.track4 = sections[3];
            duplicate.track5 = sections[4];
            duplicate.track6 = sections[5];
        }

        GameObject view = Make("Camera", null, 0f, -5f);
        // Make sets z to 0, so the camera's position is set again to put it at z -10.
        view.transform.position = new Vector3(0f, -5f, -10f);
        view.AddComponent<CameraPosition>();
        // As the camera's child at local y -16, this trigger sits at world y -21 and follows the
        // camera, since a child's position adds its parent's.
        GameObject below = Make("EnemyDestroyer", view, 0f, -16f);
        below.AddComponent<EnemyDestroyer>();
        Box(below, 4f, 1f, true);

        GameManager manager = Make("GameManager", null, 0f, 0f).AddComponent<GameManager>();
        manager.cars = cars;
        UIManager ui = Make("UIManager", null, 0f, 0f).AddComponent<UIManager>();
        Make("MenuScript", null, 0f, 0f).AddComponent<MenuScript>();
        AD ad = Make("AD", null, 0f, 0f).AddComponent<AD>();

        ui.moneyText = Label("moneyText", null, "0");
        ui.addMoneyText = Label("addMoneyText", null, "+1");
        ui.panelPause = Panel("panelPause", false);
        ui.panelOver = Panel("panelOver", false);
        // MergeCar gets two calls: manager.MergeCar first, then showing panelPause; both run on
        // each click, in that order.
        AddButton("MergeCar", null, manager.MergeCar, () => ui.panelPause.SetActive(true));
        AddButton("Accelereometer", null, manager.Accelereometer);
        // Left and Right sit under the arrow panel, so hiding arrow hides them; Gas and Brake have
        // no parent and stay shown.
        manager.arrow = Panel("arrow", true);
        AddHold("Left", manager.arrow, manager.MoveLeft, manager.SetVelocityZero);
        AddHold("Right", manager.arrow, manager.MoveRight, manager.SetVelocityZero);
        AddHold("Gas", null, manager.AccelerationTrue, manager.AccelerationFalse);
        AddHold("Brake", null, manager.BrakeTrue, manager.BrakeFalse);
        // panelPause and panelOver each get a GoMenu button with the same name; Tap clicks
        // whichever is shown.
        AddButton("Resume", ui.panelPause, manager.Resume);
        AddButton("GoMenu", ui.panelPause, ad.GoMenu);
        AddButton("ShowRewardedAd", ui.panelOver, ad.ShowRewardedAd);
        AddButton("GameOver", ui.panelOver, ad.GameOver);
        AddButton("Shop", ui.panelOver, manager.Shop);
        AddButton("GoMenu", ui.panelOver, ad.GoMenu);
    }

    // Buttons and texts are wired by field name, as the inspector does; the ad cars' buy buttons
    // (no BuyCarN) play a rewarded video.
    static void Shop()
    {
        Shop shop = Make("Shop", null, 0f, 0f).AddComponent<Shop>();
        AD ad = Make("AD", null, 0f, 0f).AddComponent<AD>();
        shop.moneyText = Label("moneyText", null, "");
        shop.selectCar = AddButton("selectCar", null, shop.SelectCar);
        for (int i = 1; i <= 11; i++)
        {
            Wire(shop, "car" + i + "TextPrice", Label("car" + i + "TextPrice", null, ""));
            // ignoreCase and throwOnBindFailure are both false: the method name must match
            // exactly, and a missing BuyCarN yields null, which the ?? below replaces.
            UnityAction buy = (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), shop, "BuyCar" + i, false, false);
            Wire(shop, "buyButtonCar" + i, AddButton("buyButtonCar" + i, null, buy ?? ad.ShowRewardedAdCar));
            // This overload throws when SelectCarN is missing, so Shop must have SelectCar1 to
            // SelectCar11.
            UnityAction select = (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), shop, "SelectCar" + i);
            Wire(shop, "selectCar" + i, AddButton("selectCar" + i, null, select));
        }
        AddButton("exitShop", null, shop.exitShop);
        AddButton("PlayGameFromShop", null, ad.PlayGameFromShop);
    }

    static void Wire(Shop shop, string field, Component value)
    {
        typeof(Shop).GetField(field).SetValue(shop, value);
    }

    /// <summary>
    /// x and y are local to the parent, since localPosition is set after the parent; z is always 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, 0f);
        return made;
    }

    static void Paint(GameObject target, Color color)
    {
        target.AddComponent<Renderer>().material = new Material { color = color };
    }

    static void Box(GameObject target, float width, float height, bool trigger)
    {
        Collider2D box = target.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    static GameObject Panel(string name, bool active)
    {
        GameObject panel = Make(name, null, 0f, 0f);
        panel.SetActive(active);
        return panel;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent, 0f, 0f).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// With no calls, as AddHold uses it, the button's onClick stays empty.
    /// </summary>
    static Button AddButton(string name, GameObject parent, params UnityAction[] calls)
    {
        Button button = Make(name, parent, 0f, 0f).AddComponent<Button>();
        foreach (UnityAction call in calls)
            button.onClick.AddListener(call);
        return button;
    }

    static void AddHold(string name, GameObject parent, UnityAction down, UnityAction up)
    {
        // A later AddHold with the same name replaces the entry, which is how each Game build
        // takes over the four holds.
        Hold hold = new Hold { button = AddButton(name, parent).gameObject };
        hold.down.AddListener(down);
        hold.up.AddListener(up);
        holds[name] = hold;
    }

    static GameObject Traffic(string name)
    {
        GameObject car = Make(name, null, 0f, 0f);
        car.tag = "CarEnemy";
        Paint(car, new Color(1f, 0.8f, 0f));
        Box(car, 1.2f, 0.6f, false);
        Engine.Prefab(car);
        return car;
    }

    // A section: a Track trigger 11 long with, from its start, a DuplicateTrack trigger, a
    // ComboMoney trigger in its middle, a curb on each side, a spawner beyond each curb and a wall
    // beyond each spawner.
    static DuplicateTrack Section(string name, float y, GameObject left, GameObject right)
    {
        // For a section at y 0: it covers y -5.5 to 5.5, the DuplicateTrack trigger lies at y
        // -4.5, ComboMoney at 0, curbs at x ±2, spawners at (-3.5, 2) and (3.5, -2), and walls at
        // x ±5.
        GameObject section = Make(name, null, 0f, y);
        section.tag = "Track";
        Paint(section, road);
        Box(section, 4f, 11f, true);
        GameObject duplicate = Make("DuplicateTrack", section, 0f, -4.5f);
        Box(duplicate, 4f, 1f, true);
        GameObject combo = Make("ComboMoney", section, 0f, 0f);
        combo.AddComponent<ComboMoney>();
        Box(combo, 4f, 1f, true);
        // Each spawner gets one prefab: the left one only EnemyCarLeft, the right one only
        // EnemyCarRight.
        Make("RespawnCars", section, -3.5f, 2f).AddComponent<RespawnCars>().cars = new GameObject[] { left };
        Make("RespawnCars", section, 3.5f, -2f).AddComponent<RespawnCars>().cars = new GameObject[] { right };
        foreach (float side in new float[] { -1f, 1f })
        {
            GameObject wall = Make("EnemyDestroyer", section, 5f * side, 0f);
            wall.AddComponent<EnemyDestroyer>();
            Box(wall, 0.4f, 11f, false);
            // The road's solid edge, which the car touches at maxPosition.
            Box(Make("Curb", section, 2f * side, 0f), 0.5f, 11f, false);
        }
        return duplicate.AddComponent<DuplicateTrack>();
    }
}
