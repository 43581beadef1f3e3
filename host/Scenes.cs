// The scenes, as the host builds them in place of Unity's scene files: only the names, tags,
// children, components and field values that their scripts look up, and the buttons wired to the
// script methods they call.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to the builder run when that scene loads; the two maps share one builder, the
    /// flag choosing kudncjs or upcinshd, as do the two play scenes, choosing meto or colto.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["splash"] = () => Obj("splash").AddComponent<loshipa>();
        Engine.Scenes["testpage"] = Menu;
        Engine.Scenes["onldmcnsj"] = () => Map(false);
        Engine.Scenes["kodimcpam"] = () => Map(true);
        Engine.Scenes["skmdcllmxllc"] = Levels;
        Engine.Scenes["testkdlie"] = () => Play(false);
        Engine.Scenes["mkndl"] = () => Play(true);
        Engine.Scenes["screenshot"] = Screenshot;
    }

    /// <summary>
    /// The tag defaults to Untagged and a null parent leaves the object at the root; activeSelf is
    /// set at creation, so an object can be built inactive.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag, activeSelf = active };
        g.transform.SetParent(parent?.transform);
        return g;
    }

    /// <summary>
    /// The button gets one listener, the given action, and can start inactive like any Obj.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, UnityAction action, bool active = true)
    {
        var g = Obj(name, parent, active);
        g.AddComponent<Button>().onClick.AddListener(action);
        return g;
    }

    static Image Img(GameObject g) => g.AddComponent<Image>();
    static Text Txt(string name, GameObject parent, bool active = true) => Obj(name, parent, active).AddComponent<Text>();
    static Animator Anim(string name, GameObject parent, bool active = true) => Obj(name, parent, active).AddComponent<Animator>();

    /// <summary>
    /// The camera object is tagged MainCamera and also carries an AudioSource.
    /// </summary>
    static Camera Cam()
    {
        var g = Obj("Main Camera", tag: "MainCamera");
        g.AddComponent<AudioSource>();
        return g.AddComponent<Camera>();
    }

    // Splash's next scene: the menu, with all that intheogm and InAppStore use.
    static void Menu()
    {
        Cam();
        var ui = Obj("Canvas");
        // Each of the 10 btns and 13 erv entries is filled below, set by index rather than in
        // building order, so an object's place is fixed by its index.
        var m = Obj("menu", ui).AddComponent<intheogm>();
        m.btns = new Image[10];
        m.erv = new Transform[13];
        m.note = Txt("note", ui);
        // play, continue and daily start inactive.
        m.btns[0] = Img(Btn("play", ui, () => m.unjma(), false));
        m.btns[1] = Img(Btn("continue", ui, m.lkmm, false));
        m.btns[2] = Img(Btn("daily", ui, m.nlv, false));
        m.btns[3] = Img(Btn("storepage", ui, () => m.dua()));
        Btn("ad", ui, () => m.djokcn(false));
        m.erv[0] = Btn("rate", ui, () => m.loas(true)).transform;
        // The mark is built as a root first so the mute lambda can pass it, and is put under the
        // mute button once that button exists.
        var mark = Obj("muteMark", null, false);
        m.erv[8] = Btn("mute", ui, () => m.dua(mark)).transform;
        mark.transform.SetParent(m.erv[8]);

        var fade = Obj("fade", ui);
        Anim("fadeAnim", fade);
        m.erv[4] = fade.transform;
        var shop = Obj("billing", ui);
        shop.AddComponent<StoreHandler>();
        shop.AddComponent<AudioSource>();
        var store = shop.AddComponent<InAppStore>();
        store.products = new Product[6];
        var ids = new[] { "niceagk1", "proaik2", "heshtm", "bestcha", "kindbapmd", "jsnnsdollk" };
        // Products 0-5 line up with buy0-buy5 below, each a consumable with its id.
        for (var i = 0; i < 6; i++)
            store.products[i] = new Product { productId = ids[i], type = Product.ProductType.Consumable };

        // The store panel: seven items, each with its shine as child 3.
        var panel = Obj("store", ui, false);
        m.erv[3] = panel.transform;
        var box = Anim("storeBox", panel);
        for (var i = 0; i < 7; i++)
        {
            // k copies i because a for loop shares one variable: without it every lambda would see
            // 7 at click time, so no item would call purchaseProduct and all would call
            // djokcn(true).
            var k = i;
            var item = Btn(i < 6 ? "buy" + i : "storeAd", box.gameObject, () => { if (k < 6) store.purchaseProduct(k); else m.djokcn(true); }, false);
            // Children go icon, price, amount, shine, which puts the shine at index 3.
            Obj("icon", item);
            Obj("price", item);
            Obj("amount", item);
            Anim("shine", item).gameObject.AddComponent<myspa>();
        }
        Btn("storeClose", panel, () => m.loas(1));
        // The shop button passes the storeBox Animator to nkkdc and starts inactive.
        m.btns[4] = Img(Btn("shop", ui, () => m.nkkdc(box), false));

        var exit = Obj("exitPanel", ui, false);
        // Here the Image goes on exitBox, the animated child, while btns[6] below is the ratePanel
        // itself.
        m.btns[5] = Img(Anim("exitBox", exit).gameObject);
        Btn("exitYes", exit, () => m.doext(0));
        Btn("exitNo", exit, () => m.loas());
        var rate = Obj("ratePanel", ui, false);
        m.btns[6] = Img(rate);
        var rateBox = Anim("rateBox", rate).gameObject;
        m.erv[1] = Txt("rateReward", rateBox).transform;
        Btn("rateYes", rateBox, m.sbhisa);
        Btn("rateNo", rateBox, () => m.loas(false));
        var message = Obj("messagePanel", ui, false);
        m.btns[7] = Img(Obj("message", message));
        // The six message texts all start inactive under the message image.
        foreach (var n in new[] { "adNotFinished", "noConnection", "adFailed", "message3", "noPuzzle", "locked" })
            Txt(n, m.btns[7].gameObject, false);
        Btn("messageOk", message, m.kkdcc);
        m.btns[8] = Img(Anim("shine", ui).gameObject);
        m.btns[9] = Img(Btn("gift", ui, () => m.doext(1), false));
        // The dismiss lambda looks up the gift button's Animator when clicked, so it finds the one
        // added on the next line.
        Btn("giftDismiss", m.btns[9].gameObject, () => m.nog(m.btns[9].GetComponent<Animator>())).AddComponent<Animator>();
        m.btns[9].gameObject.AddComponent<Animator>();

        var giftPanel = Obj("giftPanel", ui, false);
        var giftBox = Obj("giftBox", giftPanel);
        giftBox.AddComponent<Animator>();
        giftBox.AddComponent<kdomcj>();
        m.erv[5] = giftBox.transform;
        // gift is declared first so its own lambda can pass it; Btn has returned and assigned it
        // before any click.
        GameObject gift = null;
        gift = Btn("giftOpen", giftBox, () => m.ondia(gift));
        var inner = Obj("giftInner", gift);
        Obj("coinsIcon", inner);
        Obj("diamondsIcon", inner);
        Obj("diamonds", inner).AddComponent<mnjcnl>();
        Btn("giftClose", giftPanel, () => m.doext(2));

        // noticePanel stays active while the notice inside it starts hidden; erv[2] holds the
        // notice, not the panel.
        var notice = Obj("notice", Obj("noticePanel", ui), false);
        m.erv[2] = notice.transform;
        Txt("noticeText", notice);
        Btn("noticeOk", notice, () => m.loas(0));
        // coinsToast is itself a Text and holds a second Text, coinsToastText.
        m.erv[6] = Txt("coinsToast", ui, false).transform;
        Txt("coinsToastText", m.erv[6].gameObject);
        m.erv[7] = Obj("loading", ui, false).transform;
        m.erv[9] = Obj("diamondsToast", ui, false).transform;
        Txt("diamondsToastText", m.erv[9].gameObject);
        m.erv[10] = Obj("updateNotice", ui, false).transform;
        var update = Obj("updateDialog", ui, false);
        m.erv[11] = update.transform;
        Btn("updateGo", update, () => m.unjma(true));
        Btn("updateLater", update, () => m.unjma(false));
        m.erv[12] = Obj("adLoading", ui, false).transform;

        // coins is tagged bilh and player ntg, both with kdomcj; on the maps the stages carry the
        // bilh tag too.
        var coins = Obj("coins", ui, tag: "bilh");
        coins.AddComponent<kdomcj>();
        coins.AddComponent<Animator>();
        Txt("coinsText", coins);
        Obj("player", ui, tag: "ntg").AddComponent<kdomcj>();
    }

    // The stage map (stages 1-7, kudncjs) or the final stages' map (8-14, upcinshd).
    static void Map(bool final)
    {
        Cam();
        var ui = Obj("Canvas");
        var tov = Anim("fadeAnim", Obj("fade", ui));
        var content = Obj("content", ui);
        var okd = Obj("scroll", ui).AddComponent<ScrollRect>();
        okd.content = (RectTransform)content.transform;
        var g = Obj("map", ui);
        // dynamic lets one block fill either script; every field and method named through s must
        // exist on the chosen class, or the runtime binder throws when the scene is built or the
        // callback runs.
        dynamic s = final ? g.AddComponent<upcinshd>() : g.AddComponent<kudncjs>();
        // The open clip is index 0 and closed index 1.
        s.dmv = new[] { new AudioClip { name = "open" }, new AudioClip { name = "closed" } };
        s.okd = okd;
        // chnag gets the ScrollRect each time onValueChanged fires, as the scroll command does
        // after moving the content.
        okd.onValueChanged.AddListener(() => s.chnag(okd));
        s.pod = Obj("sound", ui).AddComponent<AudioSource>();
        s.ddb = Txt("ddb", ui);
        s.tov = tov;
        if (!final)
            s.vdo = Obj("allCleared", ui, false);
        Btn("final", ui, () => s.df2s());
        for (var i = 1; i <= 7; i++)
        {
            var stage = Obj("stg" + i, content, tag: "bilh");
            // Stages stg1-stg7 sit under the scrolled content; only stg1 gets isCon true.
            stage.AddComponent<hffh>().isCon = i == 1;
            // The first stage is always open: the scene file gives it the open look that the scripts give the others.
            var look = Anim("stage" + (final ? i + 7 : i), stage);
            // Stage 1 starts with its Animator off, the tabope sprite, its Mask on and its picture
            // shown; stages 2-7 start the other way, with no sprite.
            look.enabled = i != 1;
            Img(look.gameObject).sprite = i == 1 ? Resources.Load<Sprite>("nmdnima/tabope") : null;
            look.gameObject.AddComponent<Mask>().enabled = i == 1;
            // Clicking a stage passes its look's Animator to OwnComponent.
            look.gameObject.AddComponent<Button>().onClick.AddListener(() => s.OwnComponent(look));
            Obj("picture", look.gameObject, i == 1);
            var badge = Anim("badge", stage);
            Img(badge.gameObject);
            Img(Obj("badgeIcon", badge.gameObject));
        }
    }

    // A stage's level list (sdjmcjo): buttons made from the prefab vnus under the object tagged ans.
    static void Levels()
    {
        Cam();
        var ui = Obj("Canvas");
        var list = Obj("list", ui, tag: "ans");
        // The level template stays a root outside the canvas and is handed to Engine.Prefab; its
        // children run picture, open (inactive), number.
        var vnus = Obj("level");
        vnus.AddComponent<Button>();
        Img(vnus);
        vnus.AddComponent<Animator>();
        Img(Obj("picture", vnus));
        Obj("open", vnus, false);
        Txt("number", vnus);
        var s = Obj("levels", ui).AddComponent<sdjmcjo>();
        s.vnus = Engine.Prefab(vnus);
        s.ldm = Obj("sound", ui).AddComponent<AudioSource>();
        s.sro = Obj("scroll", ui).AddComponent<ScrollRect>();
        // The list tagged ans is also the content the ScrollRect moves.
        s.sro.content = (RectTransform)list.transform;
        s.sro.onValueChanged.AddListener(() => s.chnag(s.sro));
        s.tov = Anim("fadeAnim", Obj("fade", ui));
    }

    // Play: a level (meto) or the daily puzzle (colto), with draw and six letter tiles h1-h6.
    static void Play(bool daily)
    {
        var cam = Cam();
        var ui = Obj("Canvas");
        var d = Obj("draw", ui).AddComponent<draw>();
        d.gameObject.AddComponent<AudioSource>();
        d.ln = d.gameObject.AddComponent<LineRenderer>();
        // savePos and ln must be set before a tile is pressed, since hffh.OnMouseDown clears the
        // list and resets the line's vertex count.
        d.savePos = new List<Vector2>();
        d.prt = Txt("word", Obj("wordBack", ui, false));
        d.chss = new AudioClip[6];
        for (var i = 0; i < 6; i++)
            d.chss[i] = new AudioClip { name = "letter" + i };
        d.main = cam;
        // hffh.lay finds the tiles by the Point tag and fills them in child order, h1 first.
        var tiles = Obj("Point", ui, tag: "Point");
        for (var i = 1; i <= 6; i++)
        {
            var tile = Obj("h" + i, tiles);
            // The tiles lie 100 apart on x, h1 at 100 and h6 at 600, so the drag command presses
            // at distinct positions.
            tile.transform.localPosition = new Vector3(100 * i, 0);
            // Every tile points to the same draw.
            tile.AddComponent<hffh>().dr = d;
            tile.AddComponent<Animator>();
            Img(tile);
        }
        // Four texts w1-w4 serve both scripts: meto hides those past its word count, colto hides
        // those past its answer count and saves all four found entries.
        var slots = new Text[4];
        for (var i = 0; i < 4; i++)
            slots[i] = Txt("w" + (i + 1), ui);
        if (daily)
        {
            // The daily puzzle is set on draw's ct and a level on tc; each scene sets only one of
            // them.
            var c = Obj("puzzle", ui).AddComponent<colto>();
            c.dr = d;
            c.slots = slots;
            c.clue = Txt("clue", ui);
            d.ct = c;
        }
        else
        {
            var t = Obj("level", ui).AddComponent<meto>();
            t.dr = d;
            t.slots = slots;
            // The level's kdomcj sits on its own object and carries the progress that check saves.
            t.data = t.gameObject.AddComponent<kdomcj>();
            d.tc = t;
        }
    }

    // Opened with `load screenshot`: test_point's button, testsc, and CanvasScreenShot on GameObject.
    static void Screenshot()
    {
        var ui = Obj("Canvas");
        var shot = Obj("shot", ui);
        // test_point is added and its Audio wired to the button in one statement.
        shot.AddComponent<Button>().onClick.AddListener(shot.AddComponent<test_point>().Audio);
        // The screenshot script sits on a root object named GameObject.
        Obj("GameObject").AddComponent<CanvasScreenShot>();
        // testsc gets the Image on canvas as its canvasToSreenShot.
        Obj("capture", ui).AddComponent<testsc>().canvasToSreenShot = Img(Obj("canvas", ui));
    }
}
