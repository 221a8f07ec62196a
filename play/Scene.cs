// The host's part that Unity's scene and prefab files play: builds the objects the scripts
// expect, registers the prefabs, wires each button to what it calls, and turns a player's taps
// and swipes into the engine's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    class Entry
    {
        public string command;
        public Button button;
        public string screen;
    }

    static readonly List<Entry> entries = new List<Entry>();
    static Animator menu;

    /// <summary>
    /// The screen on show: the menu's last animator trigger; the extra panel is part of the menu.
    /// </summary>
    public static string Screen
    {
        get
        {
            string trigger = menu.lastTrigger;
            return trigger == null || trigger == "ExtraOn" || trigger == "ExtraOff" ? "Begin" : trigger;
        }
    }

    public static void Build()
    {
        entries.Clear();
        RegisterPrefabs();

        Add<ResourcesManager>("resources");
        Camera camera = new GameObject("camera").AddComponent<Camera>();
        camera.gameObject.AddComponent<CameraController>();
        Add<ObjectPool>("pool");
        Add<LevelManager>("levels");
        GameObject sound = new GameObject("audio");
        for (int i = 0; i < 4; i++) sound.AddComponent<AudioSource>();
        sound.AddComponent<AudioManager>();
        Add<ScoreManager>("score");
        Add<SocialManager>("social");
        Ads ads = Add<Ads>("ads");
        ads.prefab = ads.gameObject.AddComponent<GoogleAnalyticsV4>();
        Add<Generator>("generator");

        GUIManager gui = Add<GUIManager>("gui");
        gui.scoreText = Make<Text>("score", 0, 4);
        gui.bestScoreText = Make<Text>("best", 0, 1);
        gui.highScoreText = Make<Text>("run score", 0, 2);
        gui.coinText = Make<Text>("coins", 7, 4);
        gui.itemText = Make<Text>("items", 0, 3);
        gui.tutorial = Make<Image>("tutorial", 0, 0);
        gui.tutorial.transform.localScale = Vector3.zero;
        gui.audioImgs = new[] { Resources.Load<Sprite>("Textures/sound_off"), Resources.Load<Sprite>("Textures/sound_on") };
        gui.audioButton = MakeButton("sound", 7, -4, "Begin", () => AudioManager.instance.LoadButton()).image;

        string[] ids = { "helmet-left", "helmet-right", "bike-left", "bike-right", "tires-left", "tires-right" };
        int[] arrows = { -2, 1, -1, 2, 0, 3 };
        gui.selButtons = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            int id = arrows[i];
            gui.selButtons[i] = MakeButton(ids[i], i % 2 == 0 ? -3 : 3, 1 - i / 2, "Selection", () => GUIManager.instance.Select(id)).transform;
        }

        menu = Add<MenuLinks>("menu").gameObject.AddComponent<Animator>();
        MakeButton("play", 0, -1, "Begin", () => AudioManager.instance.Bike(), () => MenuLinks.instance.PlayGame());
        gui.bikeButton = MakeButton("select", -3, -1, "Begin", () => MenuLinks.instance.SelectBike());
        MakeButton("no-ads", 3, -1, "Begin", () => MenuLinks.instance.BuyNoAds());
        MakeButton("restore", 3, -2, "Begin", () => MenuLinks.instance.RestoreNoAds());
        MakeButton("restart", 0, -1, "Restart", () => MenuLinks.instance.RestartGame());
        gui.giftButton = MakeButton("gift", 3, -1, "Restart", () => MenuLinks.instance.GiveCoins());
        gui.giftButton.onClick.AddListener(() => gui.giftButton.gameObject.SetActive(false));
        new GameObject("Text").AddComponent<Text>().transform.parent = gui.giftButton.transform;
        gui.vButton_r = MakeButton("video", -3, -1, "Restart", () => Ads.instance.DisplayReward());
        gui.vButton_s = MakeButton("video", 0, -3, "Selection", () => Ads.instance.DisplayReward());
        MakeButton("home", -7, 4, "Selection", () => MenuLinks.instance.GoHome());
        MakeButton("buy", 3, -3, "Selection", () => MenuLinks.instance.GetNewItem());
        MakeButton("random", -3, -3, "Selection", () => GUIManager.instance.RandomGear());
        foreach (Button hidden in new[] { gui.giftButton, gui.vButton_r, gui.vButton_s }) hidden.gameObject.SetActive(false);

        MenuAnimations extra = Add<MenuAnimations>("extra menu");
        MakeButton("extra", -7, -4, "Begin", () => MenuLinks.instance.ShowExtra(), () => extra.PopExtraButtons());
        extra.extraButtons = new[]
        {
            MakeButton("share", -5.5f, -4, "ExtraOn", () => MenuLinks.instance.Share()),
            MakeButton("like", -4, -4, "ExtraOn", () => MenuLinks.instance.SocialLink(0)),
            MakeButton("follow", -2.5f, -4, "ExtraOn", () => MenuLinks.instance.SocialLink(1)),
            MakeButton("rate", -1, -4, "ExtraOn", () => MenuLinks.instance.Rate()),
            MakeButton("info", 0.5f, -4, "ExtraOn", () => MenuLinks.instance.Info()),
        };

        Add<GM>("gm");
        Add<SoomEvents>("store");
        Engine.LoadScene();
    }

    /// <summary>
    /// The prefabs under "Prefabs/", sized so that the four lanes of 2 units fit the view, a
    /// train in the rider's lane hits the rider and a coin there is taken.
    /// </summary>
    static void RegisterPrefabs()
    {
        GameObject player = Prefab<Player>("player", 1, 1.5f);
        player.AddComponent<PlayerGear>();
        Child(player, "body", "rider", 0, 0.5f);
        Child(player, "bike", null, 0, 0.2f);
        Child(player, "helmet", null, 0, 1);
        Child(player, "tire left", null, -0.5f, 0);
        Child(player, "tire right", null, 0.5f, 0);
        Child(player, "shadow", null, 0, -0.2f);
        Child(player, "dust", null, -0.8f, 0).AddComponent<ParticleSystem>();
        Resources.Register("Prefabs/player", player);

        GameObject level = new GameObject("level");
        level.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Textures/lane");
        level.AddComponent<BoxCollider2D>().size = new Vector2(20, 0.5f);
        level.AddComponent<Level>();
        level.AddComponent<ScrollBg>();
        GameObject backgrounds = Child(level, "backgrounds", null, 0, 0);
        Child(backgrounds, "background 1", null, 0, 0);
        Child(backgrounds, "background 2", null, 20, 0);
        Child(level, "warning", "warning", 8, 0.5f).AddComponent<Warning>();
        Resources.Register("Prefabs/level", level);

        Resources.Register("Prefabs/train", Prefab<Train>("train", 2, 1));
        GameObject car = Prefab<TrainBody>("trainBody", 2, 1);
        car.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Textures/" + Constants.TrainBodyNameSet[0]);
        Resources.Register("Prefabs/trainBody", car);
        Resources.Register("Prefabs/coin", Prefab<Coin>("coin", 0.5f, 0.5f));
    }

    static GameObject Prefab<T>(string name, float width, float height) where T : Body2dEntity, new()
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        go.AddComponent<T>();
        return go;
    }

    static GameObject Child(GameObject parent, string name, string sprite, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Resources.Load<Sprite>("Textures/" + sprite);
        go.transform.parent = parent.transform;
        go.transform.position = parent.transform.position + new Vector3(x, y, 0);
        return go;
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static T Make<T>(string name, float x, float y) where T : Component, new()
    {
        T part = Add<T>(name);
        part.transform.position = new Vector3(x, y, 0);
        return part;
    }

    /// <summary>
    /// A button on one screen ("ExtraOn": the menu's extra panel) that plays the button sound,
    /// then makes its calls.
    /// </summary>
    static Button MakeButton(string command, float x, float y, string screen, params Action[] calls)
    {
        Button button = Make<Button>(command, x, y);
        button.gameObject.AddComponent<Image>();
        button.onClick.AddListener(() => AudioManager.instance.Button());
        foreach (Action call in calls) button.onClick.AddListener(call);
        entries.Add(new Entry { command = command, button = button, screen = screen });
        return button;
    }

    public static Button ButtonOf(string command)
    {
        return entries.First(e => e.command == command).button;
    }

    /// <summary>
    /// Shown: on the screen on show, turned on and not scaled to nothing.
    /// </summary>
    static bool Shown(Entry entry)
    {
        bool onScreen = entry.screen == "ExtraOn" ? menu.lastTrigger == "ExtraOn" : entry.screen == Screen;
        return onScreen && entry.button.gameObject.activeInHierarchy && entry.button.transform.localScale.x != 0;
    }

    /// <summary>
    /// Taps the command's button if it is shown; false if it is not.
    /// </summary>
    public static bool Tap(string command)
    {
        Entry entry = entries.FirstOrDefault(e => e.command == command && Shown(e));
        if (entry == null) return false;
        entry.button.onClick.Invoke();
        return true;
    }

    /// <summary>
    /// A finger pressed in one frame and lifted higher or lower in the next.
    /// </summary>
    public static void Swipe(bool up)
    {
        Input.Touch(true, Vector3.zero);
        Engine.Run(1f / 60);
        Input.Touch(false, new Vector3(0, up ? 200 : -200, 0));
        Engine.Run(1f / 60);
    }

    /// <summary>
    /// What the screen shows, as text.
    /// </summary>
    public static string Look()
    {
        GUIManager gui = GUIManager.instance;
        PlayerGear gear = Player.instance.GetPlayerGear();
        StringBuilder text = new StringBuilder();
        text.AppendLine("screen " + Screen + (menu.lastTrigger == "ExtraOn" ? " (extra open)" : "") + " | score " + gui.scoreText.text
            + " | run " + gui.highScoreText.text + " | " + gui.bestScoreText.text + " | coins " + gui.coinText.text
            + " | items " + gui.itemText.text + " | gift " + gui.giftButton.transform.FindChild("Text").GetComponent<Text>().text);
        text.AppendLine("buttons: " + string.Join(" ", entries.Where(Shown).Select(e => e.command)));
        text.AppendLine("rider wears " + Name(gear.helmetRenderer) + ", " + Name(gear.bikeRenderer) + ", " + Name(gear.tireLRenderer));
        List<Level> levels = LevelManager.instance.levels;
        for (int i = levels.Count - 1; i >= 0; i--)
        {
            Level level = levels[i];
            List<string> things = new List<string>();
            if (Math.Abs(Player.instance.position.y - level.JumpPoint.y) < 0.1f) things.Add("rider");
            if (level.warnSign.GetComponent<SpriteRenderer>().enabled) things.Add("WARNING");
            foreach (GameObject train in ObjectPool.instance.TrainPool.Where(t => t.activeSelf && OnLane(t, level)))
                things.Add("train (head and " + train.transform.childCount + " cars) at x " + X(train));
            foreach (GameObject coin in ObjectPool.instance.CoinPool.Where(c => c.activeSelf && OnLane(c, level)))
                things.Add("coin at x " + X(coin));
            text.AppendLine("lane " + (i + 1) + " (" + Name(level.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>()) + "): " + string.Join(", ", things));
        }
        return text.ToString();
    }

    static bool OnLane(GameObject thing, Level level)
    {
        float above = thing.transform.position.y - level.JumpPoint.y;
        return above > 0 && above < 2;
    }

    static string X(GameObject thing)
    {
        return thing.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture);
    }

    static string Name(SpriteRenderer renderer)
    {
        return renderer.sprite == null ? "nothing" : renderer.sprite.name;
    }
}
