/*
 * xUnit tests drive the game's scripts through Game.Frame and the stubs' host hooks, one level at
 * a time. Load wipes the shared static state, loads a level and runs its first frame. Each test
 * then sets input (keys, a click, Leap hands or headset readings) or sends a collision or trigger
 * message by hand, runs frames, and asserts on what GUI.drawn recorded, on Game.gravity, sprites
 * and positions, and on the object list. Because this state lives in statics, parallel runs are
 * switched off below.
 */
using System.Linq;
using Leap;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time, each loading its level afresh.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// This clears what a previous test left behind: every object (kept ones too), the Leap hands,
    /// the death count, DisplayData.recibe and the last sound. instrucciones is set after LoadLevel
    /// and before the Frame that builds and starts the level. The method returns the Player, or
    /// null for level 0, which has none.
    /// </summary>
    private static GameObject Load(int level, bool instrucciones = true)
    {
        GameObject.all.Clear();
        Controller.handsInView.Clear();
        Puntuacion.muertes = 0;
        DisplayData.recibe = false;
        AudioSource.lastPlayed = null;
        Application.LoadLevel(level);
        InicioNivel.instrucciones = instrucciones;
        Game.Frame();
        return GameObject.FindWithTag("Player");
    }

    /// <summary>
    /// This places a click at the texture's centre as drawn in the last OnGUI pass. The GUI.Button
    /// drawn there in this Frame takes the click.
    /// </summary>
    private static void Click(string texture)
    {
        Input.click = Game.Center(texture);
        Game.Frame();
    }

    private static bool Shows(string what)
    {
        return GUI.drawn.Any(d => d.what == what);
    }

    private static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    /// <summary>
    /// This loads level 1 with no instructions. After the Connect frame, attention 70 arrives and
    /// two blinks come framesApart frames apart, then two more frames let gravity reach
    /// Game.gravity. At the stub's 0.02 s fixedDeltaTime, 1 frame is 0.02 s and 52 frames are 1.04
    /// s.
    /// </summary>
    private static TGCConnectionController BlinkTwiceWithAttention70(int framesApart)
    {
        Load(1, false);
        TGCConnectionController headset = Game.Connect();
        headset.Read(10, 70, 40);
        headset.Blink(60);
        Game.Frames(framesApart);
        headset.Blink(90);
        Game.Frames(2);
        return headset;
    }

    private static string BarSprite()
    {
        return GameObject.FindWithTag("BarraConcentracion").GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void MainMenuDrawsItselfAndPlayLoadsEscena1()
    {
        Load(0);
        // The menu draws exactly these five textures, in this order.
        Assert.Equal(new[] { "background", "frame", "title", "credits", "play" }, GUI.drawn.Select(d => d.what));
        Click("play");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LeapFingerMovesThePointerAndAPushClicksPlay()
    {
        Load(0);
        Vector2 play = Game.Center("play");
        Controller.handsInView.Add(Game.Pointing(play.x, play.y, false));
        Game.Frame();
        // Hovering moves the pointer to the centre, truncated to whole pixels, but does not click,
        // so the level stays at 0.
        Assert.Equal(((int)play.x, (int)play.y), (MouseCursorX.x, MouseCursorX.y));
        Assert.Equal(0, Application.loadedLevel);
        Controller.handsInView[0] = Game.Pointing(play.x, play.y, true);
        Game.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LeapPushClicksOnlyOnTheFrameItBegins()
    {
        Load(1);
        Vector2 arrow = Game.Center("arrow");
        // A push that begins off the arrow and slides onto it does not press the arrow. The hand
        // must pull back and push again.
        Controller.handsInView.Add(Game.Pointing(10, 10, true));
        Game.Frame();
        Controller.handsInView[0] = Game.Pointing(arrow.x, arrow.y, true);
        Game.Frame();
        Assert.True(InicioNivel.instrucciones);
        Controller.handsInView[0] = Game.Pointing(arrow.x, arrow.y, false);
        Game.Frame();
        Controller.handsInView[0] = Game.Pointing(arrow.x, arrow.y, true);
        Game.Frame();
        Assert.False(InicioNivel.instrucciones);
    }

    [Fact]
    public void MenuButtonAtItsPositionLoadsLevel1()
    {
        Load(5, false);
        BotonMenu boton = Add<BotonMenu>("Boton");
        boton.imagen = Game.Art("boton", 100, 50);
        boton.transform.position = new Vector3(10, 20, 0);
        // The test treats the button as the image's 100x50 at position (10,20). So x 115 is past
        // 110 and misses, while x 60 hits and loads level 1.
        Input.click = new Vector2(115, 40);
        Game.Frame();
        Assert.Equal(5, Application.loadedLevel);
        Input.click = new Vector2(60, 40);
        Game.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ArrowHidesTheInstructionsAndGivesControl()
    {
        Load(1);
        Assert.True(Shows("panel") && Shows("instructions"));
        Assert.False(Control.funciona);
        Click("arrow");
        Assert.True(Control.funciona);
        Game.Frame();
        Assert.False(Shows("arrow"));
    }

    [Fact]
    public void Level4ShowsASecondPanelAndLevelsWithoutOneStartInControl()
    {
        Load(4);
        // With segundo set, the first arrow press shows a second panel that has its own arrow, and
        // the second press hides it. Level 8 then starts with no instructions and with control on,
        // whatever Load passes in.
        GameObject.Find("Instrucciones").GetComponent<InicioNivel>().segundo = true;
        Click("arrow");
        Game.Frame();
        Assert.True(Shows("arrow"));
        Click("arrow");
        Game.Frame();
        Assert.False(Shows("arrow"));
        Load(8);
        Assert.False(InicioNivel.instrucciones);
        Assert.True(Control.funciona);
        Assert.False(Shows("arrow"));
    }

    [Fact]
    public void KeysTurnGravityAndSpaceHalvesThePlayerFromLevel3()
    {
        GameObject player = Load(3, false);
        Input.keysDown.Add(KeyCode.Period);
        Game.Frames(3);
        // These are the game's own ±9.8, not the stub's default of -9.81. The '.' key turns
        // gravity up and '-' turns it back down.
        Assert.Equal(9.8f, Game.gravity.y);
        Input.keysDown.Add(KeyCode.Minus);
        Game.Frames(3);
        Assert.Equal(-9.8f, Game.gravity.y);
        // From level 3 on, Space halves the player's x scale and mass, and a second Space restores
        // both to 1.
        Input.keysDown.Add(KeyCode.Space);
        Game.Frame();
        Assert.Equal((0.5f, 0.5f), (player.transform.localScale.x, player.rigidbody2D.mass));
        Input.keysDown.Add(KeyCode.Space);
        Game.Frame();
        Assert.Equal((1f, 1f), (player.transform.localScale.x, player.rigidbody2D.mass));
    }

    [Fact]
    public void ClosedRightHandShrinksThePlayerAndOpeningRestores()
    {
        GameObject player = Load(3, false);
        Hand hand = Game.Pointing(0, 0, false);
        Controller.handsInView.Add(hand);
        // GrabStrength 0.9 counts as a closed hand and 0.2 as an open one. The hand at pixel (0,0)
        // is there only to supply a right hand.
        hand.GrabStrength = 0.9f;
        Game.Frame();
        Assert.Equal(0.5f, player.transform.localScale.x);
        hand.GrabStrength = 0.2f;
        Game.Frame();
        Assert.Equal(1f, player.transform.localScale.x);
    }

    [Fact]
    public void NoShrinkingBeforeLevel3NorByALeftHand()
    {
        GameObject player = Load(2, false);
        Input.keysDown.Add(KeyCode.Space);
        // Level 2 ignores both Space and a closed right hand, and level 3 ignores a closed left
        // hand.
        Controller.handsInView.Add(new Hand { IsRight = true, GrabStrength = 0.9f });
        Game.Frame();
        Assert.Equal(1f, player.transform.localScale.x);
        player = Load(3, false);
        Controller.handsInView.Add(new Hand { IsRight = false, GrabStrength = 0.9f });
        Game.Frame();
        Assert.Equal(1f, player.transform.localScale.x);
    }

    [Fact]
    public void HeadsetDoubleBlinkWithAttentionTurnsGravityUp()
    {
        TGCConnectionController headset = BlinkTwiceWithAttention70(1);
        // The readings appear as labels, and signal0 is the icon shown for poor signal 10.
        Assert.True(Shows("Attention1:70") && Shows("Meditation1:40") && Shows("Blink1:90") && Shows("signal0"));
        Assert.Equal(9.8f, Game.gravity.y);
        Assert.Equal(9.8f, GameObject.Find("NeuroSkyTGCController").GetComponent<DisplayData>().getGravedad());
        // Attention 50 drops gravity back to -9.8. After DisConnect, the icon is signal1 and
        // recibe is false.
        headset.Read(10, 50, 40);
        Game.Frames(2);
        Assert.Equal(-9.8f, Game.gravity.y);
        Input.pressedButton = "DisConnect";
        Game.Frames(2);
        Assert.True(Shows("signal1"));
        Assert.False(DisplayData.recibe);
    }

    [Fact]
    public void BlinksMoreThanASecondApartDoNotCount()
    {
        BlinkTwiceWithAttention70(52);
        Assert.Equal(-9.8f, Game.gravity.y);
    }

    [Fact]
    public void SignalIconBands()
    {
        Load(1, false);
        TGCConnectionController headset = Game.Connect();
        // Poor signal 24 gives signal0, 25 gives signal4, 51 gives signal3, 78 and 106 give
        // signal2, and 107 gives signal1.
        foreach ((int poorSignal, string icon) in new[] { (24, "signal0"), (25, "signal4"), (51, "signal3"), (78, "signal2"), (106, "signal2"), (107, "signal1") })
        {
            headset.Read(poorSignal, 0, 0);
            Game.Frame();
            Assert.True(Shows(icon), poorSignal + " shows " + icon);
        }
    }

    [Fact]
    public void MeditationDrivesGravityOnIntermediateLevels()
    {
        GameObject player = Load(1, false);
        // With nivelIntermedio set, meditation 95 gives gravity -9.8 and bar nivel9, and
        // meditation 30 gives gravity 0 and nivel3. Once the player moves with velocity x 1,
        // gravity becomes 1. On level 2, which Connect's Frame builds, zero meditation leaves
        // gravity at -9.8.
        GameObject.Find("NeuroSkyTGCController").GetComponent<DisplayData>().nivelIntermedio = true;
        TGCConnectionController headset = Game.Connect();
        headset.Read(10, 0, 95);
        Game.Frames(2);
        Assert.Equal((-9.8f, "nivel9"), (Game.gravity.y, BarSprite()));
        headset.Read(10, 0, 30);
        Game.Frames(2);
        Assert.Equal((0f, "nivel3"), (Game.gravity.y, BarSprite()));
        player.rigidbody2D.velocity = new Vector2(1, 0);
        Game.Frames(2);
        Assert.Equal(1f, Game.gravity.y);
        Application.LoadLevel(2);
        Game.Connect().Read(10, 0, 0);
        Game.Frames(2);
        Assert.Equal(-9.8f, Game.gravity.y);
    }

    [Fact]
    public void ConcentrationBarFollowsAttention()
    {
        Load(1, false);
        // Attention 30 picks nivel3 even though meditation is 95, because nivelIntermedio is off
        // here.
        Game.Connect().Read(10, 30, 95);
        Game.Frame();
        Assert.Equal("nivel3", BarSprite());
    }

    [Fact]
    public void ConcentrationBarBands()
    {
        Load(1, false);
        BarraConcentracion barra = GameObject.FindWithTag("BarraConcentracion").GetComponent<BarraConcentracion>();
        // The band edges are checked directly: -5 gives nivel0, 49 gives nivel4, 54 gives nivel5,
        // 55 and 66 give nivel6, 67 gives nivel7, and 100 gives nivel9.
        foreach ((int valor, string sprite) in new[] { (-5, "nivel0"), (49, "nivel4"), (54, "nivel5"), (55, "nivel6"), (66, "nivel6"), (67, "nivel7"), (100, "nivel9") })
        {
            barra.actualizarSprite(valor);
            Assert.Equal(sprite, BarSprite());
        }
    }

    [Fact]
    public void AbdomenAlternatesEvery25Frames()
    {
        Load(9, false);
        CambioColorAbdomen abdomen = new GameObject("Arania").AddComponent<CambioColorAbdomen>();
        abdomen.gameObject.AddComponent<SpriteRenderer>();
        abdomen.ab1 = new Sprite { name = "ab1" };
        abdomen.ab2 = new Sprite { name = "ab2" };
        SpriteRenderer renderer = abdomen.GetComponent<SpriteRenderer>();
        // The object is made after Load's frame, so counting starts with the next Frame. There is
        // no sprite after 24 frames, ab1 by frame 49, ab2 at frame 50, and ab1 again at frame 75.
        Game.Frames(24);
        Assert.Null(renderer.sprite);
        Game.Frame();
        Game.Frames(24);
        Assert.Equal("ab1", renderer.sprite.name);
        Game.Frame();
        Assert.Equal("ab2", renderer.sprite.name);
        Game.Frames(25);
        Assert.Equal("ab1", renderer.sprite.name);
    }

    [Fact]
    public void PlayerAtTheExitLoadsTheNextLevelInInstructionMode()
    {
        GameObject player = Load(5, false);
        // Level 5's exit loads level 6 and sets instrucciones, so the next level opens on its
        // panel.
        GameObject.Find("Salida").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(6, Application.loadedLevel);
        Assert.True(InicioNivel.instrucciones);
    }

    [Fact]
    public void ExitDoesNothingOnLevel11OrForOtherObjects()
    {
        GameObject player = Load(11, false);
        GameObject.Find("Salida").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(11, Application.loadedLevel);
        Load(5, false);
        // The exit ignores a collider tagged Roca, since it does not belong to the player.
        GameObject.Find("Salida").SendMessage("OnTriggerEnter2D", Add<Collider2D>("Roca", "Roca"));
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void ChemicalDestroysACrystalOrSpiderAndItself()
    {
        GameObject player = Load(6, false);
        DestruccionQuimico quimico = Add<DestruccionQuimico>("Quimico");
        quimico.efecto = new AudioClip { name = "quimico" };
        // Touching the player leaves the chemical in place. Touching a Cristal destroys both and
        // plays the chemical's clip.
        quimico.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
        Assert.Contains(quimico.gameObject, GameObject.all);
        GameObject cristal = new GameObject("Cristal") { tag = "Cristal" };
        quimico.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = cristal });
        Assert.DoesNotContain(quimico.gameObject, GameObject.all);
        Assert.DoesNotContain(cristal, GameObject.all);
        Assert.Equal("quimico", AudioSource.lastPlayed.name);
    }

    [Fact]
    public void ExplosionDestroysEveryRock()
    {
        GameObject player = Load(7, false);
        new GameObject("Roca1") { tag = "Roca" };
        new GameObject("Roca2") { tag = "Roca" };
        Explosion explosion = Add<Explosion>("Explosion");
        explosion.efecto = new AudioClip { name = "explosion" };
        // When the player's collider enters the explosion's trigger, every Roca object is removed
        // and the explosion's clip plays.
        explosion.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Empty(GameObject.FindGameObjectsWithTag("Roca"));
        Assert.Equal("explosion", AudioSource.lastPlayed.name);
    }

    [Fact]
    public void LavaCountsADeathAndMovesThePlayerToItsCheckPoint()
    {
        GameObject player = Load(1, false);
        GameObject.Find("Lava").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
        Assert.Equal(1, Puntuacion.muertes);
        Assert.Equal(GameObject.FindWithTag("CheckPoint1").transform.position, player.transform.position);
        Assert.Equal("lava", AudioSource.lastPlayed.name);
        player.transform.position = new Vector3(7, 7, 0);
        // Build places only CheckPoint1, so with lavaNumber 2 the death is still counted but the
        // player stays where it was.
        GameObject.Find("Lava").GetComponent<Lava>().lavaNumber = 2;
        GameObject.Find("Lava").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
        Assert.Equal(2, Puntuacion.muertes);
        Assert.Equal(new Vector3(7, 7, 0), player.transform.position);
    }

    [Fact]
    public void QueenLosesLifeToHardHitsAndFallsAfterFour()
    {
        GameObject player = Load(11, false);
        AraniaReina reina = GameObject.FindWithTag("Reina").GetComponent<AraniaReina>();
        Assert.True(Shows("Vida: 100"));
        // Mass 2 at relative speed 5 leaves vida at 100, while at mass 3 four hits bring it to 0.
        // After the fall, the square and fin panel show, and a later hit changes nothing that is
        // shown.
        Collision2D hit = new Collision2D { gameObject = player, relativeVelocity = new Vector2(0, 5), rigidbody = player.rigidbody2D };
        player.rigidbody2D.mass = 2;
        reina.gameObject.SendMessage("OnCollisionEnter2D", hit);
        Assert.Equal(100, reina.vida);
        player.rigidbody2D.mass = 3;
        for (int i = 0; i < 4; i++)
        {
            reina.gameObject.SendMessage("OnCollisionEnter2D", hit);
        }
        Assert.Equal(0, reina.vida);
        Assert.Equal(540f, reina.transform.eulerAngles.z);
        Game.Frame();
        Assert.True(Shows("square") && Shows("fin") && Shows("Vida: 0"));
        reina.gameObject.SendMessage("OnCollisionEnter2D", hit);
        Game.Frame();
        Assert.True(Shows("fin") && Shows("Vida: 0"));
    }

    [Fact]
    public void PreservedObjectSurvivesALevelLoad()
    {
        GameObject player = Load(1, false);
        // PreserveGameObject keeps its object through LoadLevel, while the player, which is not
        // kept, is dropped.
        GameObject kept = Add<PreserveGameObject>("Musica").gameObject;
        Application.LoadLevel(2);
        Game.Frame();
        Assert.Contains(kept, GameObject.all);
        Assert.DoesNotContain(player, GameObject.all);
    }
}
