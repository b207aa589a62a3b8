/*
 * Turns headset readings into gravity: TGCConnectionController events store signal, attention,
 * meditation and blink values, and FixedUpdate maps them to the static gravedad, applying it to
 * Physics2D while recibe is set. OnGUI offers connect and disconnect buttons, shows the readings
 * and, on level 11, the boss's health. Two blink changes within a second arm attention-driven
 * upward gravity.
 */
using UnityEngine;

public class DisplayData : MonoBehaviour
{
    public static float LIMITE_GRAVEDAD = 5;
    public Texture2D[] signalIcons;

    /// <summary>
    /// Static and public, so it is shared across instances; FixedUpdate rewrites it each step.
    /// </summary>
    public static float gravedad = -9.8f;

    TGCConnectionController controller;
    /// <summary>
    /// Set only by the GUI buttons; Control also reads it.
    /// </summary>
    public static bool recibe;
    int poorSignal1 = 0;
    int attention1 = 0;
    int meditation1 = 0;
    int blink = 0;
    int prevBlink = 0;
    float delta;

    private bool confirmacion;
    private int conteoParpadeos;
    private float tiempoUltimoParpadeo;
    int indexSignalIcons = 1;

    private BarraConcentracion barra;
    GameObject player;

    public bool nivelIntermedio;

    // Use this for initialization
    void Start()
    {
        confirmacion = false;
        controller = GameObject.Find("NeuroSkyTGCController").GetComponent<TGCConnectionController>();

        controller.UpdatePoorSignalEvent += new TGCConnectionController.UpdateIntValueDelegate(OnUpdatePoorSignal);
        controller.UpdateAttentionEvent += new TGCConnectionController.UpdateIntValueDelegate(OnUpdateAttention);
        controller.UpdateMeditationEvent += new TGCConnectionController.UpdateIntValueDelegate(OnUpdateMeditation);
        controller.UpdateMeditationEvent += new TGCConnectionController.UpdateIntValueDelegate(OnUpdateMeditation);
        controller.UpdateBlinkEvent += new TGCConnectionController.UpdateIntValueDelegate(OnUpdateBlink);

        if(GameObject.FindGameObjectWithTag("BarraConcentracion") != null)
        {
            barra = GameObject.FindGameObjectWithTag("BarraConcentracion").GetComponent<BarraConcentracion>();
        }

        // Dereferenced only on intermediate levels when meditation is 50 or below, to test whether
        // the player has stopped.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnUpdatePoorSignal(int value)
    {
        poorSignal1 = value;

        // Maps signal quality to an icon index; e.g. 60 falls in 51–77 and picks icon 3, and 200
        // picks icon 1, the same icon shown after disconnecting.
        if (value < 25)
        {
            indexSignalIcons = 0;
        }
        else if (value >= 25 && value < 51)
        {
            indexSignalIcons = 4;
        }
        else if (value >= 51 && value < 78)
        {
            indexSignalIcons = 3;
        }
        else if (value >= 78 && value < 107)
        {
            indexSignalIcons = 2;
        }
        else if (value >= 107)
        {
            indexSignalIcons = 1;
        }
    }

    void OnUpdateAttention(int value)
    {
        attention1 = value;
    }

    void OnUpdateMeditation(int value)
    {
        meditation1 = value;
    }

    void OnUpdateDelta(float value)
    {
        delta = value;
    }

    void OnUpdateBlink(int value)
    {
        blink = value;
    }

    void OnGUI()
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Connect"))
        {
            controller.Connect();
            recibe = true;
        }
        if (GUILayout.Button("DisConnect"))
        {
            controller.Disconnect();
            indexSignalIcons = 1;
            recibe = false;
        }
        // Pushes the signal icon toward the right edge, leaving 250 pixels.
        GUILayout.Space(Screen.width - 250);
        GUILayout.Label(signalIcons[indexSignalIcons]);
        GUILayout.EndHorizontal();
        GUILayout.Label("Attention1:" + attention1);
        GUILayout.Label("Meditation1:" + meditation1);
        GUILayout.Label("Blink1:" + blink);

        if (Application.loadedLevel == 11)
        {
            GUILayout.Label("Vida: " + GameObject.FindGameObjectWithTag("Reina").GetComponent<AraniaReina>().vida);
        }
    }

    void FixedUpdate()
    {
        // Any change in the blink value counts as one blink and restarts the one-second window
        // timed by tiempoUltimoParpadeo.
        if (prevBlink != blink)
        {
            conteoParpadeos++;
            tiempoUltimoParpadeo = 0;
        }
        if (tiempoUltimoParpadeo > 1f)
        {
            conteoParpadeos = 0;
        }

        // confirmacion stays set until attention drops to 55 or below, which clears it in the
        // branch below.
        if (conteoParpadeos >= 2)
        {
            confirmacion = true;
        }

        if (recibe)
        {
            Physics2D.gravity = new Vector2(0, gravedad);
        }

        if (barra != null)
        {
            if (!nivelIntermedio)
            {
                barra.actualizarSprite(attention1);
            }
            else
            {
                barra.actualizarSprite(meditation1);
            }
        }

        // Normal levels: attention above 55 with a confirmed double blink gives +9.8, otherwise
        // −9.8. Intermediate levels: meditation above 50 gives −9.8, a stopped player gets zero,
        // and a moving one a weak +1.
        if (!nivelIntermedio)
        {
            if (attention1 > 55 && confirmacion)
            {
                Debug.Log("Gravedad: " + gravedad);
                gravedad = 9.8f;
            }
            else
            {
                confirmacion = false;
                Debug.Log("Gravedad: " + gravedad);
                gravedad = -9.8f;
            }
        }
        else
        {
            if (meditation1 > 50)
            {
                gravedad = -9.8f;
            }
            else if (player.rigidbody2D.velocity.magnitude == 0)
            {
                gravedad = 0;
            }
            else
            {
                gravedad = 1f;
            }
        }

        // Stored after the checks above so the next step sees only new blink changes; the timer
        // advances by one physics step.
        prevBlink = blink;
        tiempoUltimoParpadeo += Time.fixedDeltaTime;
    }

    public float getGravedad()
    {
        Debug.Log("getGravedad");
        return gravedad;
    }
}
