// The start: does Unity's part and no more. It creates each level's objects with blank art (no
// scenes are written), calls the scripts' messages frame by frame, and plays the menu and level 1.
using System;
using System.Collections.Generic;
using System.Linq;
using Leap;
using UnityEngine;
using Screen = UnityEngine.Screen;

public static class Game
{
    /// <summary>
    /// Objects already sent Start. HashSet.Add is true only the first time, so each object gets
    /// Start once, on the first Frame that finds it. The set is never emptied, not even on a level
    /// load.
    /// </summary>
    private static readonly HashSet<GameObject> started = new HashSet<GameObject>();

    static Game()
    {
        // Application.LoadLevel(string) looks names up in this array, so "Menu" is index 0 and
        // "Escena1" is index 1. Build treats every index except 0 as a play level.
        Application.levelNames = new[] { "Menu", "Escena1" };
    }

    /// <summary>Physics2D.gravity as Unity's physics step, right after FixedUpdate, sees it.</summary>
    public static Vector2 gravity;

    /// <summary>One frame of Unity's loop, after the objects of a newly loaded level are created.</summary>
    public static void Frame()
    {
        // Application.LoadLevel only empties the list and raises isLoadingLevel. The new level's
        // objects are made here, at the top of the following Frame, so a load made during a frame
        // takes effect one frame later.
        if (Application.isLoadingLevel)
        {
            Application.isLoadingLevel = false;
            Build(Application.loadedLevel);
        }
        // This is a snapshot, so objects made or destroyed while messages run don't change this
        // frame's pass. Objects made now get Start on the next Frame.
        GameObject[] objects = GameObject.all.ToArray();
        foreach (GameObject obj in objects)
        {
            if (started.Add(obj))
            {
                obj.SendMessage("Start");
            }
        }
        Send(objects, "FixedUpdate");
        // Gravity is sampled between FixedUpdate and Update, so a gravity set in Update reaches
        // Game.gravity one Frame later. Callers therefore run two or three frames before reading
        // it.
        gravity = Physics2D.gravity;
        Send(objects, "Update");
        // After Frame returns, GUI.drawn holds only this frame's OnGUI drawing, which is what
        // Center and Show read.
        GUI.drawn.Clear();
        Send(objects, "OnGUI");
        // This clears keys, the click and the pressed button, so input set before a Frame counts
        // for that frame only.
        Input.EndFrame();
    }

    private static void Send(GameObject[] objects, string message)
    {
        foreach (GameObject obj in objects)
        {
            obj.SendMessage(message);
        }
    }

    public static Texture2D Art(string name, int width, int height)
    {
        // The name is what GUI.drawn records, so Center and Show find this texture by it.
        return new Texture2D(width, height) { name = name };
    }

    /// <summary>
    /// Level 0 gets only the menu. Every other index gets the same player, instruction panel,
    /// headset, bar, checkpoint, lava and exit, and level 11 also gets the queen.
    /// </summary>
    private static void Build(int level)
    {
        if (level == 0)
        {
            MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
            menu.backgroundTexture = Art("background", Screen.width, Screen.height);
            menu.frameTexture = Art("frame", 600, 500);
            menu.titleTexture = Art("title", 400, 100);
            menu.creditsTexture = Art("credits", 300, 60);
            menu.playBtnTexture = Art("play", 160, 60);
            return;
        }
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Control>();
        InicioNivel inicio = new GameObject("Instrucciones").AddComponent<InicioNivel>();
        inicio.squareTexture = Art("panel", 400, 400);
        inicio.text = Art("instructions", 500, 300);
        inicio.flechaBtnTexture = Art("arrow", 200, 100);
        GameObject headset = new GameObject("NeuroSkyTGCController");
        headset.AddComponent<TGCConnectionController>();
        headset.AddComponent<DisplayData>().signalIcons = Enumerable.Range(0, 5).Select(i => Art("signal" + i, 32, 32)).ToArray();
        GameObject bar = new GameObject("Barra") { tag = "BarraConcentracion" };
        bar.AddComponent<SpriteRenderer>();
        BarraConcentracion barra = bar.AddComponent<BarraConcentracion>();
        for (int i = 0; i < 10; i++)
        {
            // This fills the public fields nivel0 to nivel9 by name. If a field were missing,
            // GetField would give null and SetValue would throw.
            typeof(BarraConcentracion).GetField("nivel" + i).SetValue(barra, new Sprite { name = "nivel" + i });
        }
        new GameObject("CheckPoint1") { tag = "CheckPoint1" }.transform.position = new Vector3(-3, 2, 0);
        Lava lava = new GameObject("Lava").AddComponent<Lava>();
        lava.lavaNumber = 1;
        lava.efecto = new AudioClip { name = "lava" };
        new GameObject("Salida").AddComponent<CambioNivel>();
        if (level == 11)
        {
            AraniaReina reina = new GameObject("Reina") { tag = "Reina" }.AddComponent<AraniaReina>();
            reina.resistencia = 10;
            reina.squareTexture = Art("square", 400, 400);
            reina.text = Art("fin", 300, 100);
        }
    }

    /// <summary>A right hand whose index fingertip points at a screen pixel, pushed forward or not.</summary>
    public static Hand Pointing(float x, float y, bool pushed)
    {
        InteractionBox box = new InteractionBox();
        // With the stub's 1024x768 screen and a box centred at (0,200,0) with size 200, pixel
        // (512, 384) gives tip (0, 200, 0), and a push moves z to -90. NormalizePoint turns these
        // back into x/width and 1 - y/height, so screen y is flipped to point upward. z normalizes
        // to 0.5 when not pushed and 0.05 when pushed.
        Vector tip = new Vector((x / Screen.width - 0.5f) * box.Size.x + box.Center.x, (0.5f - y / Screen.height) * box.Size.y + box.Center.y, (pushed ? -0.45f : 0f) * box.Size.z + box.Center.z);
        Hand hand = new Hand { IsRight = true };
        hand.Fingers.Add(new Finger { Type = Finger.FingerType.TYPE_INDEX, StabilizedTipPosition = tip });
        return hand;
    }

    /// <summary>The centre of the named texture as the last OnGUI pass drew it.</summary>
    public static Vector2 Center(string name)
    {
        // First throws InvalidOperationException if the name wasn't drawn in the last OnGUI pass.
        // If the name was drawn twice, the first rect wins.
        Rect where = GUI.drawn.First(d => d.what == name).where;
        return new Vector2(where.x + where.width / 2, where.y + where.height / 2);
    }

    private static void Show(string step)
    {
        Console.WriteLine("== " + step + " (level " + Application.loadedLevel + ")");
        foreach ((string what, Rect where) in GUI.drawn)
        {
            Console.WriteLine("   screen: " + what + (where.width > 0 ? " " + where : ""));
        }
    }

    /// <summary>
    /// This takes two frames: the first only hovers, and the second begins a push at the same
    /// point, since the tests show a push counts only on the frame it begins. The hands are cleared
    /// afterwards, so no push carries into later frames.
    /// </summary>
    private static void PointAndPush(string texture)
    {
        Vector2 target = Center(texture);
        Controller.handsInView.Add(Pointing(target.x, target.y, false));
        Frame();
        Console.WriteLine("   pointer at " + MouseCursorX.x + ", " + MouseCursorX.y);
        Controller.handsInView[0] = Pointing(target.x, target.y, true);
        Frame();
        Controller.handsInView.Clear();
    }

    /// <summary>Presses the headset's Connect button for one frame; gives the headset.</summary>
    public static TGCConnectionController Connect()
    {
        // This matches a GUILayout.Button labelled Connect, which takes the value so it fires
        // once. If nothing takes it, EndFrame clears it.
        Input.pressedButton = "Connect";
        Frame();
        return GameObject.Find("NeuroSkyTGCController").GetComponent<TGCConnectionController>();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Frame();
        }
    }

    public static void Main()
    {
        Application.LoadLevel(0);
        Frame();
        Show("Main menu");
        Console.WriteLine("-- a right hand points at Play and pushes forward");
        PointAndPush("play");
        // The push loaded level 1 during the last Frame. This Frame builds Escena1 and draws its
        // instructions.
        Frame();
        Show("Escena1 loaded, instructions showing");

        Console.WriteLine("-- the hand pushes the arrow");
        PointAndPush("arrow");
        Console.WriteLine("   instrucciones: " + InicioNivel.instrucciones + ", Control.funciona: " + Control.funciona);
        // Each key is down only for the first of the three frames, since EndFrame clears it. The
        // other two frames let the new gravity reach Game.gravity.
        Input.keysDown.Add(KeyCode.Period);
        Frames(3);
        Console.WriteLine("-- after '.': gravity " + gravity);
        Input.keysDown.Add(KeyCode.Minus);
        Frames(3);
        Console.WriteLine("-- after '-': gravity " + gravity);

        Console.WriteLine("-- Connect is pressed; attention 70 and two blinks come in");
        TGCConnectionController headset = Connect();
        headset.Read(10, 70, 40);
        headset.Blink(60);
        Frame();
        headset.Blink(90);
        Frames(2);
        Show("Headset connected");
        Console.WriteLine("   gravity " + gravity + ", bar " + GameObject.FindWithTag("BarraConcentracion").GetComponent<SpriteRenderer>().sprite.name);

        GameObject player = GameObject.FindWithTag("Player");
        Console.WriteLine("-- the player touches the lava");
        GameObject.Find("Lava").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player, rigidbody = player.rigidbody2D });
        Console.WriteLine("   deaths " + Puntuacion.muertes + ", player at " + player.transform.position);

        Console.WriteLine("-- the player enters the exit");
        GameObject.Find("Salida").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Frame();
        Show("Level 2 loaded, instrucciones " + InicioNivel.instrucciones);
    }
}
