// The host's part of the scenes: each builder makes the objects and Inspector values that its
// scripts look up, as the engine would load them. Art is a blank placeholder named like the field
// it fills.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The three levels share one builder. The number passed is the rocket type, which Game turns
    /// into exactly one of Player's cr40, cr80 and cr120 flags.
    /// </summary>
    public static void Register()
    {
        Host.scenes["Menu"] = Menu;
        Host.scenes["Roket4"] = () => Game("Roket4", 40);
        Host.scenes["Roket8"] = () => Game("Roket8", 80);
        Host.scenes["Roket"] = () => Game("Roket", 120);
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z end up as the offset from the parent.
    /// Without a parent they are world coordinates. A button at z 5 under the camera at z -10
    /// therefore sits at world z -5.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.position = (parent == null ? default : parent.transform.position) + new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// The box is centred on the object unless a caller moves center afterwards, as Tile does.
    /// </summary>
    static BoxCollider Box(GameObject g, float w, float h, float d, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, d);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Buttons get a solid box one unit deep. Its centre is the point Host.ScreenPoint aims a tap
    /// at.
    /// </summary>
    static GameObject Button(string name, float x, float y, float z, GameObject parent, float w = 2.5f, float h = 2.5f)
    {
        var g = Obj(name, x, y, z, parent);
        Box(g, w, h, 1);
        return g;
    }

    /// <summary>
    /// Without a sprite name, the sprite is named after the object, and that is the name Host.Drawn
    /// prints.
    /// </summary>
    static SpriteRenderer Look(GameObject g, string sprite = null)
    {
        var r = g.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite { name = sprite ?? g.name };
        return r;
    }

    static AudioSource Sound(string name, GameObject parent = null) => Obj(name, 0, 0, 0, parent).AddComponent<AudioSource>();

    /// <summary>Fills every empty texture, sprite and style field with a blank one named like the
    /// field.</summary>
    static T Art<T>(T script)
    {
        // Fields are read through T, the static type passed in, so only public instance fields of
        // that type and its bases are filled. Fields already set stay as they are. So do fields of
        // other types, such as AudioSource or GameObject; the builder assigns those after Art
        // returns.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
            if (f.FieldType == typeof(Texture2D))
                f.SetValue(script, new Texture2D { name = f.Name });
            else if (f.FieldType == typeof(Sprite))
                f.SetValue(script, new Sprite { name = f.Name });
            else if (f.FieldType == typeof(GUIStyle))
                f.SetValue(script, new GUIStyle());
        return script;
    }

    static GameObject MainCamera(float size, float y)
    {
        // The MainCamera tag is what Camera.main looks up. At z -10 the camera has every other
        // object built here ahead of it along its +z view ray.
        var cam = Obj("Main Camera", 0, y, -10, tag: "MainCamera");
        cam.AddComponent<Camera>().orthographicSize = size;
        return cam;
    }

    static void Menu()
    {
        // The menu camera shows 5 units above and below y 0, so the buttons at y 2 to -2 and the
        // social row at y -4 all fit.
        MainCamera(5, 0);
        var m = Art(Obj("Menu", 0, 0).AddComponent<Menu>());
        m.py = Button("Play", 0, 2, 0, null, 2, 0.8f);
        m.hs = Button("HighScore", 0, 1, 0, null, 2, 0.8f);
        m.op = Button("Options", 0, 0, 0, null, 2, 0.8f);
        m.ex = Button("Exit", 0, -1, 0, null, 2, 0.8f);
        m.so = Button("sound", 0, -2, 0, null, 2, 0.8f);
        m.sosyalgm = Obj("sosyal", 0, -4);
        // The social buttons are children of sosyal, so their y 0 puts them at world y -4.
        // Deactivating sosyal takes all three out of play, since a child is live only while its
        // parent is.
        foreach (var (name, x) in new[] { ("face", -2f), ("twit", 0f), ("you", 2f) })
            Button(name, x, 0, 0, m.sosyalgm, 1.5f, 0.8f);
        // The selector row sits at world y 3, with Select 0.8 below it.
        m.secimgm = Obj("secimgm", 0, 3);
        Button("Prev", -2, 0, 0, m.secimgm, 1.5f, 0.8f);
        Button("Next", 2, 0, 0, m.secimgm, 1.5f, 0.8f);
        Button("Select", 0, -0.8f, 0, m.secimgm, 2, 0.6f);
        m.btn = Sound("btn");
        // Setting normal.background needs the GUIStyle fields to be non-null, which Art ensures
        // when they start empty. These two lines must therefore stay after Art.
        m.girisarkaplan.normal.background = new Texture2D { name = "girisarkaplan" };
        m.girisarkaplan1.normal.background = new Texture2D { name = "girisarkaplan1" };
        // The remaining numbers are the Menu script's Inspector values, copied as they are.
        m.playx = m.exitx = 0.33f;
        m.playy = 0.44f; m.exity = 0.76f; m.higx = 0.17f; m.higy = 0.56f; m.opx = 0.25f; m.opy = 0.67f;
        m.buluty = 0.76f; m.roketx = m.rokety = 0.05f; m.dumanx = 0.24f; m.dumany = 0.27f; m.crx = 0.18f; m.cry = 0.1f;
        m.sosyaly = 0.9f; m.highscorex = -1; m.highscorey = 0.1f; m.optionsx = 1; m.optionsy = 0.3f; m.soundy = 0.45f;
        m.hx = m.hx1 = m.hx2 = m.hx3 = m.hx4 = -0.8f;
        m.hy = 0.3f; m.hy1 = 0.38f; m.hy2 = 0.46f; m.hy3 = 0.54f; m.hy4 = 0.62f;
        m.alx = -0.83f; m.acy = 0.75f; m.leady = 0.85f;
        m.rokx = m.sux = 0.17f; m.roky = -0.964f; m.nexty = m.backy = -0.8f; m.backx = 0.76f; m.suy = 1;
        m.g1y = -1; m.Ratio = 20;
        Obj("Soundmanager", 0, 0).AddComponent<Soundmanager>();
        Obj("sespr", 0, 0).AddComponent<sespr>();
    }

    static GameObject Star(float x, float y, GameObject parent)
    {
        // Stars sit at z 0.1 with a trigger 1 by 1 by 2. A player box 2 deep at z 0 overlaps one
        // in depth (0.1 apart, against a limit of (2+2)/2 = 2), so only x and y decide a pickup.
        var star = Obj("yildiz", x, y, 0.1f, parent);
        Look(star, "yildiz");
        star.AddComponent<AudioSource>();
        star.AddComponent<Yildizdest>();
        star.AddComponent<Magnet>();
        Box(star, 1, 1, 2, true);
        return star;
    }

    static GameObject Prefab(string name, string tag, float w, float h, float d, bool trigger)
    {
        // The object is marked as a prefab before its renderer and box are added. It never takes
        // part in physics or gets messages; only its Instantiate copies do.
        var g = Host.Prefab(Obj(name, 0, 0, tag: tag));
        Look(g);
        Box(g, w, h, d, trigger);
        return g;
    }

    static GameObject Tile(float y)
    {
        // Tiles carry the arkaplan tag and a trigger 40 wide and 2 tall.
        var tile = Obj("arkaplan", -0.533443f, y, 27.63672f, tag: "arkaplan");
        Look(tile);
        // The box centre is pulled 14.14 toward the camera. From the tile's z of 27.64 it sits at
        // about 13.50, and with a depth of 33 it spans roughly z -3.0 to 30.0, which covers the
        // player's z of 0.
        Box(tile, 40, 2, 33, true).center = new Vector3(0, 0, -14.14f);
        tile.AddComponent<Destroy>();
        return tile;
    }

    /// <summary>The rocket at z 0 meets stars (z 0.1), pickups (0.1) and enemies (platforms 1.59,
    /// meteors 2); at z -1.65 only stars and pickups. Buttons sit nearer the camera (z -5 to -7)
    /// than anything in play.</summary>
    static void Game(string level, int rocket)
    {
        // The player's box is solid. Meeting a solid Enemy box gives both sides OnCollisionEnter,
        // while pickups and the destroy lines, being triggers, give OnTriggerEnter.
        var player = Obj("Player", 0, 0, 0, tag: "Player");
        Box(player, 1.6f, 2, 2);
        player.AddComponent<AudioSource>();
        Look(player, "playernormal");
        // With orthographicSize 15 the screen shows 30 units of height, which the 30-tall tap
        // areas below fill exactly.
        var cam = MainCamera(15, 10);
        cam.AddComponent<camera>().playert = player.transform;

        var p = Art(player.AddComponent<Player>());
        // Exactly one of the three flags is true for each level registered above.
        p.cr40 = rocket == 40;
        p.cr80 = rocket == 80;
        p.cr120 = rocket == 120;
        p.magnetsure = 5;
        p.gorunmezliksure = 5;
        // malan is a trigger child 8 by 8 by 3 around the player, larger than the player's own
        // box.
        Box(Obj("malan", 0, 0, 0, player, "malan"), 8, 8, 3, true);
        p.atessol = Obj("atessol", -0.5f, -1.2f, 0, player);
        p.atessag = Obj("atessag", 0.5f, -1.2f, 0, player);
        // Both side flames start scaled to zero in x and y.
        Look(p.atessol).transform.localScale = Look(p.atessag).transform.localScale = new Vector3(0, 0, 1);
        p.ates = Look(Obj("ates", 0, -1.2f, 0, player));
        p.patlama = Obj("patlama", 0, 0, 0, player);
        Look(p.patlama);
        p.animator = p.patlama.AddComponent<Animator>();
        var hideanim = Obj("hideanim", 0, 0, 0, player);
        p.exprenderer = Look(hideanim);
        p.hideanimator = hideanim.AddComponent<Animator>();
        var magnetanim = Obj("magnetanim", 0, 0, 0, player);
        p.magnetanimrenderer = Look(magnetanim);
        p.magnetanimator = magnetanim.AddComponent<Animator>();
        p.magnetgorunum = Look(Obj("magnetgorunum", 0, 0, 0, player));
        // Disabled, so Host.Drawn leaves it out until a script enables it.
        p.magnetgorunum.enabled = false;
        p.duman = Obj("duman", 0, -1.5f, 0, player).AddComponent<ParticleEmitter>();
        p.duman.emit = true;
        p.motion = Obj("motion", 0, -1.5f, 0, player).AddComponent<ParticleEmitter>();
        p.magnetsound = Sound("magnetsound", player);
        p.hidesound = Sound("hidesound", player);

        // What the camera carries: tap areas, buttons, the overlay and the HUD.
        p.so = Button("sol", -4.5f, 0, 5, cam, 9, 30);
        // sol and sag split the view. Each is 9 units wide, centred 4.5 to either side, and 30
        // tall, so together they cover x -9 to 9 around the camera. At z 5 they lie at world z -5.
        p.sa = Button("sag", 4.5f, 0, 5, cam, 9, 30);
        // pause, resume, mainmenu, Boost, restart and tts sit at camera z 4, and tuto at z 3. That
        // puts tuto, at world z -7, nearest the camera.
        var pause = Button("pause", 7.5f, 13.5f, 4, cam);
        var resume = Button("resume", 0, 3, 4, cam, 8);
        var mainmenu = Button("mainmenu", 0, -1, 4, cam, 8);
        var boost = Button("Boost", -7.5f, -12.5f, 4, cam);
        var restart = Button("restart", 0, -5, 4, cam, 8);
        var tts = Button("tts", 0, 0, 4, cam, 12, 12);
        var tuto = Button("tuto", 0, 0, 3, cam, 18, 30);
        // Inactive objects are not found by GameObject.Find and take no part in physics or frames
        // until a script turns them on.
        resume.active = mainmenu.active = boost.active = restart.active = false;
        // With the camera at y 10, the kill line is at world y -10 and DestroyLineYildiz one unit
        // higher. Their 200-deep boxes reach every z used in play.
        Box(Obj("DestroyLine", 0, -20, 10, cam), 60, 1, 200, true);
        Box(Obj("DestroyLineYildiz", 0, -19, 10, cam), 60, 1, 200, true);
        // bg is shared by skor, TTPlay, Pause and protabopti, and it starts hidden.
        var bg = Obj("bg", 0, 0, 6, cam);
        Look(bg);
        bg.active = false;

        var s = Art(Obj("skor", 0, 0).AddComponent<skor>());
        s.skorkatsayi = 2;
        s.loadinglevel = level;
        s.rs = restart;
        s.bg = bg;
        s.bt = boost;
        s.pt = player.transform;
        s.btn = Sound("btn");
        s.boostsound = Sound("boostsound");
        s.boostsprite = Look(Obj("boostsprite", -7.5f, -12.5f, 6, cam));
        s.blueboost = Look(Obj("blueboost", -7.5f, -12.5f, 6, cam));
        s.boostdoldu = Look(Obj("boostdoldu", -7.5f, -12.5f, 6, cam));
        s.boostanim = Obj("boostanim", 0, 0, 6, cam).AddComponent<Animator>();
        // Makes 26 sprites, named booster0 to booster25.
        s.progressboost = Enumerable.Range(0, 26).Select(i => new Sprite { name = "booster" + i }).ToArray();
        s.booststars = new GameObject[3];
        // Builds three star formations, kept as prefabs. Star k of group g sits at x (k%2*2-1)*g
        // and y 2.5k. Group 0 is a straight column at x 0; group 1 zig-zags between x -1 and 1;
        // group 2 zig-zags between -2 and 2. Each runs from y 0 to 10.
        for (int g = 0; g < 3; g++)
        {
            // The group is marked as a prefab before its stars are added. Its stars are not live
            // either, because a child counts as under a prefab when its parent is one.
            s.booststars[g] = Host.Prefab(Obj("booststars" + g, 0, 0));
            for (int k = 0; k < 5; k++)
                Star((k % 2 * 2 - 1) * g, 2.5f * k, s.booststars[g]);
        }
        s.x = 0.12f; s.y = 0.01f; s.ymenu = 0.08f; s.restartx = 0.33f; s.restarty = 0.65f; s.skormenux = 0.12f; s.skormenuy = 0.2f;
        s.xt1 = s.xt2 = s.xt3 = 0.55f; s.yt1 = 0.34f; s.yt2 = 0.42f; s.yt3 = 0.5f; s.gmx = 0.15f; s.gmy = 0.23f;

        var t = Art(Obj("TTPlay", 0, 0).AddComponent<TTPlay>());
        t.x = t.y = 0.08f;
        t.muzik = Sound("muzik");
        t.bg = bg;
        t.tts = tts;
        var tut = Art(Obj("tutorial", 0, 0).AddComponent<tutorial>());
        tut.tuto = tuto;
        var pa = Art(Obj("Pause", 0, 0).AddComponent<Pause>());
        pa.pausegm = pause;
        pa.resume = resume;
        pa.main = mainmenu;
        pa.bg = bg;
        // Pause plays the same button sound object as skor.
        pa.btn = s.btn;
        pa.px = 0.83f; pa.rx = 0.25f; pa.ry = 0.43f; pa.mx = 0.05f; pa.my = 0.54f;

        var bars = Obj("progressbar", 0, 0).AddComponent<progressbar>();
        var mavi = Obj("mavi", 7.5f, -10, 6, cam);
        bars.mavirenderer = Look(mavi);
        bars.mavi = mavi.AddComponent<Animator>();
        var kirmizi = Obj("kirmizi", 7.5f, -11, 6, cam);
        bars.kirmizirenderer = Look(kirmizi);
        bars.kirmizi = kirmizi.AddComponent<Animator>();
        var fill = Obj("gucdolma", 7.5f, -12, 6, cam);
        Look(fill);
        fill.AddComponent<gucdolma>();
        var fill2 = Obj("gucdolmaa", 7.5f, -13, 6, cam);
        Look(fill2);
        fill2.AddComponent<gucdolmaa>();
        var rate = Obj("fps", 0, 0);
        // fps and its GUIText share one object. Host.Drawn lists the text while the GUIText is
        // enabled.
        rate.AddComponent<GUIText>();
        rate.AddComponent<fps>();
        Obj("tpx", 0, -1).AddComponent<tpx>().playera = player.transform;
        Obj("Soundmanager", 0, 0).AddComponent<Soundmanager>();

        // The world ahead and what spawns into it.
        p.arkaplanprefab = Host.Prefab(Tile(0));
        // Tile(0) above became the prefab and is never live. The first tile actually in play is at
        // y 20, and protabopti gets it along with bg.
        var first = Tile(20);
        var pro = Obj("protabopti", 0, 0).AddComponent<protabopti>();
        pro.b1 = first.transform;
        pro.b2 = bg.transform;
        // A world-level met trigger at y 15, with the same 40 by 0.5 by 8 box that each platform
        // carries as a child.
        Box(Obj("met", 0, 15, 1.58746f, tag: "met"), 40, 0.5f, 8, true);

        var y = Obj("Yildiz", 0, 0).AddComponent<Yildiz>();
        // The star prefab comes from the same Star helper and is then marked as a prefab; its
        // copies are the live stars.
        y.yildiz = Host.Prefab(Star(0, 0, null));
        y.gelissure = 0.5f;
        y.bekleme = 1;
        y.playert = player.transform;
        // Meteors are solid Enemy boxes, so they collide with the player rather than trigger.
        var meteor = Prefab("goktasi", "Enemy", 1.5f, 1.5f, 2.5f, false);
        meteor.AddComponent<Gokhiz>();
        meteor.AddComponent<Destroy>();
        var g1 = Obj("Goktasi", 0, 0).AddComponent<Goktasi>();
        g1.goktasi = meteor;
        g1.playert = player.transform;
        var hs = Prefab("hs", "hs", 1.5f, 1.5f, 2, true);
        hs.AddComponent<AudioSource>();
        hs.AddComponent<hidedest>();
        var magnet = Prefab("magnet", "Magnet", 1.5f, 1.5f, 2, true);
        magnet.AddComponent<AudioSource>();
        magnet.AddComponent<Magnetenab>();
        magnet.AddComponent<Destroy>();
        // One Gorunmez spawner per pickup: hs gets gelissure 4 and magnet gets 6.
        foreach (var (pickup, every) in new[] { (hs, 4), (magnet, 6) })
        {
            var spawner = Obj("Gorunmez", 0, 0).AddComponent<Gorunmez>();
            spawner.gelenobje = pickup;
            spawner.gelissure = every;
            spawner.playert = player.transform;
        }
        var platform = Prefab("platform", "Enemy", 3, 0.8f, 2, false);
        platform.AddComponent<Destroy>();
        // The met child sits at the platform's origin and is copied along with it on each
        // Instantiate.
        Box(Obj("met", 0, 0, 0, platform, "met"), 40, 0.5f, 8, true);
        var ps = Obj("PlatformSpawn", 0, 0).AddComponent<PlatformSpawn>();
        ps.platforms = new[] { platform };
        ps.playert = player.transform;
        var gz = Obj("Gezegen", 0, 0).AddComponent<Gezegen>();
        // Two planet prefabs with solid, untagged boxes 4 by 4 by 2.
        gz.gezegenler = new[] { "gezegen1", "gezegen2" }.Select(n => Prefab(n, "Untagged", 4, 4, 2, false)).ToArray();
        foreach (var planet in gz.gezegenler)
            planet.AddComponent<Destroy>();
        gz.Playert = player.transform;
    }
}
