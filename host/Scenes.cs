using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the four scenes and the prefabs, as the engine's scene files would: each object with only
/// the components, tags and references that the scripts use. The view is 12.8 x 7.2 world units.
/// </summary>
public class Scenes
{
    public static void register()
    {
        Frames.scenes["Menu"] = menu;
        Frames.scenes["Settings"] = settings;
        Frames.scenes["Levels"] = levels;
        Frames.scenes["Game"] = game;

        GameObject pause = obj("Pause", null, 0, 0, 0);
        sprite(pause, "img/popup");
        pause.AddComponent<BoxCollider2D>();
        MPause p = pause.AddComponent<MPause>();
        p.back = pause.GetComponent<SpriteRenderer>();
        p.label = label("label", pause.transform, 0, 1, -0.1f);
        p.menuBtn = button("menuBtn", pause.transform, -2, -1, -0.1f);
        p.resumeBtn = button("resumeBtn", pause.transform, 0, -1, -0.1f);
        p.replayBtn = button("replayBtn", pause.transform, 2, -1, -0.1f);

        GameObject finish = obj("Finish", null, 0, 0, 0);
        finish.AddComponent<MFinish>().label = label("label", finish.transform, 0, 1, -0.1f);
        finish.AddComponent<FullScreenBanner>().DebugMode = true;

        tile("wall", "wall", true).AddComponent<wall>();
        tile("brick", "brick", true).AddComponent<brick>();
        tile("Monster", "monster", true).AddComponent<monster>();
        tile("bonus", "bonus", true).AddComponent<bonus>();
        tile("door", "door", false).AddComponent<door>().collider2D.enabled = false;
        tile("key", "key", false).AddComponent<key>();
        GameObject bomb = tile("bomb", "bomb", false);
        bomb.AddComponent<Bomb>().TimeLbl = label("TimeLbl", bomb.transform, 0, 0, -0.1f);
        tile("boom", "boom", false).AddComponent<Explosion>();
        new GameObject("cener_boom").AddComponent<gen_boom>();
        foreach (string name in new[] { "Pause", "Finish", "game/wall", "game/brick", "game/Monster", "game/bonus", "game/door", "game/key", "game/bomb", "game/boom", "game/cener_boom" })
            Frames.prefab(name, GameObject.Find(name.Replace("game/", "")));
    }

    static void menu()
    {
        common();
        Menu menu = obj("Menu", null, 0, 0, 0).AddComponent<Menu>();
        menu.LogoLbl = label("LogoLbl", null, 0, 2, 0);
        menu.LogoSpr = sprite(obj("LogoSpr", null, 0, 2, 0), "img/logo");
        button("PlayBtn", null, 0, 0, 0);
        button("SettingsBtn", null, 0, -1.5f, 0);
    }

    static void settings()
    {
        common();
        obj("Settings", null, 0, 0, 0).AddComponent<Settings>();
        obj("Label", null, 0, 2.5f, 0).AddComponent<TextMesh>();
        button("SoundBtn", null, -3, 1, 0);
        button("MusicBtn", null, -3, -0.5f, 0);
        button("BackBtn", null, -5.5f, 3, 0);
        slider("SoundSlider", 1, 1);
        slider("MusicSlider", 1, -0.5f);
    }

    static void levels()
    {
        common();
        Levels levels = obj("Levels", null, 0, 0, 0).AddComponent<Levels>();
        sprite(obj("Back", null, 0, 0, 1), "img/back1");
        button("BackBtn", null, -5.5f, 3, 0);
        GameObject tile = obj("tile", null, 0, 0, 0);
        sprite(tile, "img/level");
        MLevelButton btn = tile.AddComponent<MLevelButton>();
        btn.collider = tile.AddComponent<BoxCollider2D>();
        for (int i = 0; i < 3; i++)
        {
            GameObject star = obj("star", tile.transform, 0.3f * i - 0.3f, -0.4f, -0.1f);
            sprite(star, "img/star_off");
            btn.stars[i] = star.AddComponent<MStar>();
            btn.stars[i].enabled = false;
        }
        label("label", tile.transform, 0, 0, -0.1f);
        levels.tile = tile;
    }

    static void game()
    {
        Transform cam = common();
        Game game = obj("Game", null, 0, 0, 0).AddComponent<Game>();
        game.pause = Frames.prefabs["Pause"];
        game.finish = Frames.prefabs["Finish"];
        sprite(obj("Back", null, 0, 0, 1), "img/back1");

        GameObject pers = obj("Pers", null, 0, 0, 0);
        sprite(pers, "img/pers/br_stay");
        pers.AddComponent<BoxCollider2D>();
        Player player = pers.AddComponent<Player>();
        player.ListBomb = new List<Bomb>();
        GameObject shield = obj("shpere", pers.transform, 0, 0, -0.1f);
        sprite(shield, "img/shpere");
        player.Shpera = shield.AddComponent<shpere>();
        map map = obj("map", null, 0, 0, 0).AddComponent<map>();
        map.Pers = player;
        player.Map = map;
        game.Map = map;
        foreach (string name in new[] { "bricks", "walls", "monsters", "bonuss" }) obj(name, null, 0, 0, 0);

        // The controls and labels sit in the bottom strip of the view, in front of the map.
        string[] labels = { "BombLbl", "PowerLbl", "SpeedLbl", "LifeLbl" };
        for (int i = 0; i < labels.Length; i++) label(labels[i], cam, 1.5f * i - 2, -2.5f, 9);
        sprite(obj("KeySpr", cam, 3.5f, -2.5f, 9), "img/key").enabled = false;
        control("cros_u", cam, -5, -0.5f, 9);
        control("cros_d", cam, -5, -2.5f, 9);
        control("cros_l", cam, -6, -1.5f, 9);
        control("cros_r", cam, -4, -1.5f, 9);
        control("fire_btn", cam, 5.5f, -1.5f, 9);
        control("detonat_btn", cam, 4, -1.5f, 9);
        obj("cross", null, 0, 0, 0).AddComponent<cross>().unit = player;
        button("PauseBtn", cam, 5.8f, 3, 9);
        sound("win");
        sound("death");
        sound("takebonus");
        GameObject music = obj("Music", null, 0, 0, 0);
        music.AddComponent<AudioSource>();
        music.AddComponent<MMusic>();
    }

    /// <summary>
    /// The camera and the two button sounds that every scene has.
    /// </summary>
    static Transform common()
    {
        GameObject cam = obj("Main Camera", null, 0, 0, -10);
        cam.AddComponent<Camera>();
        sound("UpSnd");
        sound("DownSnd");
        return cam.transform;
    }

    static GameObject obj(string name, Transform parent, float x, float y, float z)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = (parent == null ? new Vector3(0, 0, 0) : parent.position) + new Vector3(x, y, z);
        return g;
    }

    static SpriteRenderer sprite(GameObject g, string path)
    {
        SpriteRenderer r = g.AddComponent<SpriteRenderer>();
        r.sprite = Resources.Load<Sprite>(path);
        return r;
    }

    static MLabel label(string name, Transform parent, float x, float y, float z)
    {
        GameObject g = obj(name, parent, x, y, z);
        g.AddComponent<TextMesh>();
        g.AddComponent<Renderer>();
        return g.AddComponent<MLabel>();
    }

    static MButton button(string name, Transform parent, float x, float y, float z)
    {
        return control(name, parent, x, y, z).AddComponent<MButton>();
    }

    static GameObject control(string name, Transform parent, float x, float y, float z)
    {
        GameObject g = obj(name, parent, x, y, z);
        sprite(g, "controls/" + name);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    static void slider(string name, float x, float y)
    {
        GameObject g = obj(name, null, x, y, 0);
        sprite(g, "controls/slider");
        g.AddComponent<BoxCollider2D>().size = new Vector2(4, 0.5f);
        g.AddComponent<MSlider>();
    }

    static void sound(string name)
    {
        GameObject g = obj(name, null, 0, 0, 0);
        g.AddComponent<AudioSource>();
        g.AddComponent<MSound>();
    }

    /// <summary>
    /// A map piece under game/: a tagged sprite with a collider, and its size where the map reads it.
    /// </summary>
    static GameObject tile(string name, string tag, bool sized)
    {
        GameObject g = obj(name, null, 0, 0, 0);
        g.tag = tag;
        sprite(g, "img/tileset/" + name);
        g.AddComponent<BoxCollider2D>();
        if (sized) g.AddComponent<MSprite>();
        return g;
    }
}
