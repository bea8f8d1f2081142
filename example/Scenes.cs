// The game's scenes as the editor's scene files would hold them, built in code: scene 0 is the
// menu, scenes 1 and 2 are the missions.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's Vector2 prints one fixed decimal, as (1.5, 2.0); this stub prints up to two, dropping
/// trailing zeros, as (1.5, 2).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Engine.Load calls this after it sets Application.loadedLevel, so missions 1 and 2 get the
    /// same objects and tell themselves apart by that number; any level but 0 builds a mission.
    /// </summary>
    public static void Build(int level)
    {
        if (level == 0)
            Menu();
        else
            Mission();
    }

    static void Menu()
    {
        var menu = new GameObject("MainMenu").AddComponent<MainMenuUI>();
        menu.mySkin = Skin(1);
        menu.quitSkin = Skin(1);
        menu.musicOff = new GameObject("MusicOff");
        // Art gives null when no matching png sits in Resources, so either entry can be null.
        menu.leve1s = new[] { Art("mission1"), Art("mission2") };
    }

    static void Mission()
    {
        new GameObject("BackgroundSoundObject").AddComponent<AudioSource>();
        // At the 720-pixel screen height, stickSize is (int)129.6 = 129: the move zone is 258
        // square at the bottom-left corner, and the fire zone is 129 square at x 1151 on the
        // 1280-wide screen.
        int stickSize = (int)(Screen.height * 0.18f);
        var moveStick = new GameObject("LeftJoystick");
        moveStick.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, stickSize * 2, stickSize * 2);
        var fireStick = new GameObject("CannonStick");
        fireStick.AddComponent<GUITexture>().pixelInset = new Rect(Screen.width - stickSize, 0, stickSize, stickSize);

        var tank = new GameObject("Player Tank");
        tank.AddComponent<AudioSource>();
        // The scene is already running, so any Awake of these scripts runs inside AddComponent,
        // before the fields below are set; Start, at the next frame, sees them set.
        var control = tank.AddComponent<FirstPersonControl>();
        control.moveTouchPad = moveStick.AddComponent<LeftJoystick>();
        control.smokeL = Smoke("SmokeL");
        control.smokeR = Smoke("SmokeR");
        control.explosion = Engine.Prefab("Explosion");
        var turret = tank.AddComponent<TurretPosition>();
        turret.Shot = new AudioClip { name = "Shot" };
        turret.fireRate = 2;
        turret.fireJoyStick = fireStick.AddComponent<CannonStick>();
        turret.bullet = Engine.Prefab("Rocket").transform;
        turret.tankCannonParticle = Engine.Prefab("MuzzleFlash").transform;
        turret.guiSkin = Skin(2);
        Styles(turret);
        new GameObject("TurretParticlePos").transform.position = new Vector3(0, 1, 2);

        // The controller is added last, and each frame walks the scene in order, so its Update and
        // OnGUI follow the tank's and the sticks'.
        new GameObject("HelpScreenText").AddComponent<GUITexture>().texture = Art("HelpScreen");
        new GameObject("PopupMessage").AddComponent<GUIText>();
        var game = new GameObject("GameController").AddComponent<GameControllerScript>();
        game.guiSkin = Skin(9);
        Styles(game);
    }

    static GameObject Smoke(string name)
    {
        var smoke = new GameObject(name);
        smoke.AddComponent<ParticleEmitter>();
        return smoke;
    }

    static GUISkin Skin(int customStyles)
    {
        var skin = new GUISkin { customStyles = new GUIStyle[customStyles] };
        for (int i = 0; i < customStyles; i++)
            skin.customStyles[i] = new GUIStyle();
        return skin;
    }

    /// <summary>Gives each of the script's public GUIStyle fields a style of its own.</summary>
    static void Styles(MonoBehaviour script)
    {
        // GetFields with no flags also gives public static fields, so a static GUIStyle field is
        // replaced on each call and shared by all instances.
        foreach (FieldInfo field in script.GetType().GetFields())
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle());
    }

    static Texture Art(string name) => (Texture)Resources.Load(name, typeof(Texture));
}
