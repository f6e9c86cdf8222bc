// The start: plays the engine's part for the menu's scene. It builds the scene with its inspector
// values, loads it (Awake, then Start), carries out its arguments in order and then prints each
// active object that has a label or an image, and each button that can't be tapped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Options are read from the whole argument list before anything is built, so they apply even
    /// after commands; every other argument stays a command, in order. Returns 1 at the first
    /// command naming no object, skipping the rest and all printing.
    /// </summary>
    public static int Main(string[] args)
    {
        List<string> commands = new List<string>();
        GameStatesControl.GameState state = GameStatesControl.GameState.menu;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                // Takes the next argument as the file, so a trailing "--prefs" throws; Open drops
                // values already read, so later reads use this file.
                case "--prefs": PlayerPrefs.Open(args[++i]); break;
                // IronSource's Available reads this, so no rewarded video or interstitial is ever
                // ready after it.
                case "--offline": Application.internetReachability = NetworkReachability.NotReachable; break;
                // Turns Available off even while online.
                case "--no-fill": IronSource.fill = false; break;
                // Enum.Parse is case-sensitive: "playing" works, "Playing" throws; a number such
                // as "1" also parses, here to playing.
                case "--state": state = Enum.Parse<GameStatesControl.GameState>(args[++i]); break;
                default: commands.Add(args[i]); break;
            }
        }
        // Everything must exist before Load, which only sees objects already in the scene; the
        // state is set before any Awake or Start reads it.
        Build(state);
        // Awake runs on all active scripts before any Start, so each Instance is set before, say,
        // DailyBonusButton.Start reads DailyBonusControl.Instance.
        Engine.Load();
        foreach (string command in commands)
        {
            // wait:3 moves the clock three seconds and runs what falls due; a countdown in
            // DailyBonusButton.Check re-invokes itself each second, so it runs three times.
            if (command.StartsWith("wait:"))
            {
                Engine.Advance(float.Parse(command.Substring(5), CultureInfo.InvariantCulture));
                continue;
            }
            // Object.Method[:arg,arg]
            string[] call = command.Split(':', 2);
            // Only the first colon splits, and the object name ends at the first dot:
            // "MenuControl.ShowNormalItemShop:2,50" calls ShowNormalItemShop on MenuControl with
            // "2" and "50", which SendMessage turns into 2 and 50f.
            int dot = call[0].IndexOf('.');
            // Find also searches inactive objects and takes the first match in root order; a
            // command with no dot finds nothing.
            GameObject target = dot < 0 ? null : Engine.Find(call[0].Substring(0, dot));
            if (target == null)
            {
                Console.Error.WriteLine("no such object: " + command);
                return 1;
            }
            // "X.M:" passes one empty-string argument, not none. A method no component has is not
            // caught here: SendMessage's MissingMethodException ends the run.
            target.SendMessage(call[0].Substring(dot + 1), call.Length > 1 ? call[1].Split(',') : new object[0]);
        }
        foreach (GameObject root in Engine.roots.ToArray())
            Print(root.transform, string.Empty);
        return 0;
    }

    /// <summary>
    /// Returning on an inactive object skips its whole subtree, so only objects active in the
    /// hierarchy print, each under its slash-joined path.
    /// </summary>
    private static void Print(Transform t, string path)
    {
        GameObject g = t.gameObject;
        if (!g.activeSelf)
            return;
        path += g.name;
        // A Text wins over a TextMeshProUGUI. Empty text still prints as "path: ", but null text,
        // as from an unset notice message, prints no line.
        string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMeshProUGUI>()?.text;
        Image image = g.GetComponent<Image>();
        Button button = g.GetComponent<Button>();
        if (button != null && !button.interactable)
            Console.WriteLine(path + ": (disabled)");
        // Newlines are escaped so each object keeps to one output line.
        if (text != null)
            Console.WriteLine(path + ": " + text.Replace("\n", "\\n"));
        if (image != null)
            Console.WriteLine(path + ": [" + image.sprite?.name + "] " + image.fillAmount.ToString(CultureInfo.InvariantCulture));
        for (int i = 0; i < t.childCount; i++)
            Print(t.GetChild(i), path + "/");
    }

    /// <summary>
    /// A new GameObject starts as a root; giving it a parent moves it into that parent's children.
    /// Created inactive, its subtree is skipped by Load and Print.
    /// </summary>
    private static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent;
        g.SetActive(active);
        return g;
    }

    private static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    private static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    private static Image Picture(string name, Transform parent, string sprite)
    {
        Image image = Add<Image>(name, parent);
        // Art(null) still makes a sprite, one with a null name, so such images print as "[]" until
        // a script sets one.
        image.sprite = Art(sprite);
        return image;
    }

    // Art is not shipped: each sprite is a blank placeholder named for what it shows.
    private static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    private static Sprite[] Arts(params string[] names)
    {
        return names.Select(Art).ToArray();
    }

    /// <summary>
    /// Fifteen names, "Sword 0" to "Sword 14": CreateGear finds ids 0 to 14 for these types, only
    /// id 0 for wings, and throws beyond.
    /// </summary>
    private static string[] Names(string kind)
    {
        return Enumerable.Range(0, 15).Select(i => kind + " " + i).ToArray();
    }

    /// <summary>
    /// Slots 0 to 13 with only 1, 7, 8 and 13 filled: Init with another index in range shows null
    /// text, and 14 or more throws.
    /// </summary>
    private static NotiControl Notice(string name, Transform parent)
    {
        NotiControl notice = Add<NotiControl>(name, parent);
        notice.T = Label("Text", notice.transform);
        notice.messages = new string[14];
        notice.messages[1] = "Get more gems in the shop!";
        notice.messages[7] = "No video is ready yet, try again later.";
        notice.messages[8] = "This day's reward can't be claimed.";
        notice.messages[13] = "No network connection.";
        notice.gameObject.SetActive(false);
        return notice;
    }

    /// <summary>
    /// Creation order is root order, and so the order of Awake, Start, Find and printing.
    /// </summary>
    private static void Build(GameStatesControl.GameState state)
    {
        Add<InitNewPlayer>("InitNewPlayer");
        Add<FireBaseControl>("FireBaseControl");
        Add<GameStatesControl>("GameStatesControl").gameState = state;
        AudioControl audio = Add<AudioControl>("AudioControl");
        // Only clip 0 exists, so AudioControl.OnButton with any other index goes out of range.
        audio.source = audio.gameObject.AddComponent<AudioSource>();
        audio.buttonClips = new AudioClip[] { new AudioClip { name = "click" } };
        Add<AdsControl>("AdsControl");
        Add<IapControl>("IapControl");
        CreateGearControl gears = Add<CreateGearControl>("CreateGearControl");
        gears.ListNameWeapon = Names("Sword");
        gears.ListNameHelmet = Names("Helmet");
        gears.ListNameBody = Names("Armor");
        gears.ListNameRing = Names("Ring");
        gears.ListNameWing = new string[] { "Phantom Wing" };

        MenuControl menu = Add<MenuControl>("MenuControl");
        menu.goldText = Label("Gold", menu.transform);
        menu.gemText = Label("Gem", menu.transform);
        menu.Cv2 = Obj("Cv2", menu.transform).transform;
        menu.notiEndless = Notice("Notice", menu.Cv2);
        menu.getToShop = Notice("GetToShop", menu.Cv2);
        menu.rewardPopup = Obj("RewardPopup", menu.Cv2, false);
        // Reward1 to Reward4; ShowAll shows as many as it has counts.
        menu.itemReward = Enumerable.Range(1, 4).Select(i =>
        {
            itemRewardShop line = Add<itemRewardShop>("Reward" + i, menu.rewardPopup.transform);
            line.img = Picture("Image", line.transform, null);
            line.nameItem = Label("Name", line.transform);
            line.countText = Label("Count", line.transform);
            return line;
        }).ToArray();
        menu.sprNormal = Arts("gold", "gem", "stamina", "attack", "defense", "health", "auto play");
        menu.nameNormal = new string[] { "Gold", "Gems", "Stamina", "Attack", "Defense", "Health", "Auto play" };
        menu.sprGear = Arts("weapon", "helmet", "body", "ring", "wing");
        StaminaControl stamina = Add<StaminaControl>("StaminaControl");
        stamina.T = stamina.gameObject.AddComponent<Text>();
        FreeGemControl freeGem = Add<FreeGemControl>("FreeGemControl");
        freeGem.T = freeGem.gameObject.AddComponent<TextMeshProUGUI>();
        DailyBonusButton dailyButton = Add<DailyBonusButton>("DailyBonusButton");
        dailyButton.T = dailyButton.gameObject.AddComponent<TextMeshProUGUI>();

        // The calendar: 30 day tiles under its Grid, one row each, with rewards of every type.
        DailyBonusControl daily = Add<DailyBonusControl>("DailyBonusControl");
        daily.ibj = Obj("Rewards", daily.transform);
        daily.scr = daily.ibj.AddComponent<ScrollRect>();
        daily.Grid = Obj("Grid", daily.ibj.transform).transform;
        daily.objnotnetwork = Label("NoNetwork", daily.transform, "No network connection.").gameObject;
        daily.EfXoay = Picture("EfXoay", daily.transform, "glow").gameObject;
        daily.EfXoay1 = Picture("EfXoay1", daily.transform, "big glow").gameObject;
        // Sprites by TypeItem: 0 to 6 in shop order, then gear art for 7 to 19.
        string[] rewardArt = { "gold", "gem", "stamina", "attack", "defense", "health", "auto play", "helmet", "weapon",
            "body", "ring", "body", "weapon", "ring", "wing", "helmet", "helmet", "body", "ring", "weapon" };
        daily.item = Enumerable.Range(1, 30).Select(n =>
        {
            ItemDailyBonusControl day = Add<ItemDailyBonusControl>("Day" + n, daily.Grid);
            day.transform.localPosition = new Vector3(0, -120 * (n - 1), 0);
            day.TimeText = Label("Time", day.transform);
            day.CountItem = Label("Count", day.transform);
            day.ImgItem = Picture("Item", day.transform, null);
            day.khung = Picture("Frame", day.transform, "frame");
            day.CollectItem = Obj("CollectItem", day.transform, false);
            day.collectedImg = Picture("Mark", day.CollectItem.transform, null);
            day.itemSpr = Arts(rewardArt);
            day.khungSpr = Arts("gold frame", "gem frame", "stamina frame", "item frame");
            day.collectedSpr = Arts("missed", "collected");
            // Types cycle through 0 to 19, so Day21 starts over at type 0.
            day.TypeItem = (n - 1) % 20;
            // Types 0 to 6 take the table's count, five times over after day 20; gear types take
            // 1: Day2 gives 20, Day21 1000 * 5 = 5000, Day8 1.
            day.count = day.TypeItem < 7 ? new int[] { 1000, 20, 10, 2, 2, 2, 3 }[day.TypeItem] * (n > 20 ? 5 : 1) : 1;
            day.indexTime = n;
            return day;
        }).ToArray();

        VipUIControl vip = Add<VipUIControl>("VipUIControl");
        vip.items = new int[] { 1, 2 }.Select(id =>
        {
            ItemVipUi tile = Add<ItemVipUi>("VipTile" + id, vip.transform);
            tile.img = tile.gameObject.AddComponent<Image>();
            tile.TextPrice = tile.gameObject.AddComponent<TextMeshProUGUI>();
            // countGemDaily is 50 and 100. A paid "vippack11" makes id 1 current, as IapControl
            // reads the digits between "vippack" and the last character.
            tile.vipinfo = new VipInfo { idVip = id, countGemDaily = 50 * id };
            tile.price = 5 * id - 0.01f;
            return tile;
        }).ToArray();
        vip.sprVip = Arts("vip 1", "vip 2");
        vip.img = Add<VipMark>("VipMark", vip.transform);
        vip.img.gameObject.AddComponent<Image>().sprite = Art("vip mark");
        vip.img.gameObject.SetActive(false);

        SpinControl spin = Add<SpinControl>("SpinControl");
        spin.Itemspr = Arts("gem", "stamina", "attack", "defense", "health", "auto play");
        // A slot's id picks both its sprite and its count: slot 0 is 10 gems, slot 5 is 2 auto
        // play; Spin can land on all six.
        spin.items = Enumerable.Range(0, 6).Select(id =>
        {
            itemSpin slot = Add<itemSpin>("Slot" + id, spin.transform);
            slot.img = slot.gameObject.AddComponent<Image>();
            slot.t = slot.gameObject.AddComponent<Text>();
            slot.idItem = id;
            slot.count = new int[] { 10, 5, 1, 1, 1, 2 }[id];
            slot.spn = spin;
            return slot;
        }).ToArray();

        // The skill panel stays hidden until an entry is chosen.
        InfoSkillControl info = Add<InfoSkillControl>("InfoSkillControl");
        Transform panel = info.transform;
        info.ava = Picture("Avatar", panel, null);
        info.NameSkill = Label("Name", panel);
        info.InforSkill = Label("Info", panel);
        info.requireLevel = Label("Require", panel);
        info.Level = Label("Level", panel);
        info.CurrentText = Label("Current", panel);
        info.valueTxt = Label("Next", panel);
        info.Goldbt = Add<Button>("Upgrade", panel);
        info.goldText = Label("Cost", info.Goldbt.transform);
        // Twenty pips, levels 1 to 20, each with a "Lit" child whose object goes into LevelImg.
        info.plevel = Enumerable.Range(1, 20).Select(i => Picture("Pip" + i, panel, null)).ToArray();
        info.thisLvel = info.plevel.Select(pip => Picture("Lit", pip.transform, null)).ToArray();
        info.LevelImg = info.thisLvel.Select(lit => lit.gameObject).ToArray();
        info.sprlvp = Arts("pip", "passive pip");
        info.sprthislv = Arts("lit pip", "lit passive pip");
        info.gameObject.SetActive(false);
        SkillUIControl skills = Add<SkillUIControl>("SkillUIControl");
        skills.info = info;
        // Each key names the entry's object and its saved level; "ul" plus the key, e.g.
        // "ulskill1", marks it unlocked.
        skills.skillObj = new string[] { "attack1", "skill1", "skill2", "skill3", "Passiveskill1", "Passiveskill2", "Passiveskill3", "Passiveskill5" }.Select(key =>
        {
            itemSkill entry = Add<itemSkill>(key, skills.transform);
            entry.key = key;
            entry.ava = Art(key);
            entry.nameSkill = key;
            entry.inforSkill = "What " + key + " does.";
            entry.currentText = "Damage 100%";
            entry.targetText = "Damage 110%";
            entry.dieukien = "Unlocks at player level 10.";
            entry.gold = 15300;
            entry.index = key.StartsWith("Passive") ? 1 : 0;
            entry.skillUI = skills;
            return entry;
        }).ToArray();
        SkillButton skillButton = Add<SkillButton>("SkillButton");
        skillButton.skillUI = skills;
        skillButton.ObjCheck = Picture("Mark", skillButton.transform, "skill mark").gameObject;
        skillButton.ObjCheck.SetActive(false);

        ExpPlayerControl exp = Add<ExpPlayerControl>("ExpPlayerControl");
        exp.t = Label("Text", exp.transform);
        exp.bar = Picture("Bar", exp.transform, "exp bar");
        // Zero replaces the Image default of 1, so the bar prints 0 until a script fills it.
        exp.bar.fillAmount = 0;

        // The in-game part: its UI, boss 3 with its skill area, the player and another collider.
        InitUIPlayerControl ui = Add<InitUIPlayerControl>("InitUIPlayerControl");
        // A second object named "Notice": Find("Notice") returns the menu's one, whose MenuControl
        // root comes first.
        ui.notisl = Notice("Notice", ui.transform);
        // Health and its label start in step; one Boss3Control.AttackPlayerSkill3 at damageSkill3
        // 150 leaves 850 and "850".
        ui.health = 1000;
        ui.healthText = Label("Health", ui.transform, "1000");
        Boss3Control boss = Add<Boss3Control>("Boss3Control");
        boss.damageSkill3 = 150;
        Add<Skill3BossControl>("Skill3BossControl").boss = boss;
        Add<Collider>("Player").gameObject.tag = "Player";
        Add<Collider>("Enemy");
    }
}
