/*
 * Lets the player flip gravity with keys and shrink or grow the object with Space or a Leap Motion
 * hand grab; FixedUpdate polls the Leap frame that Update then reuses. While
 * InicioNivel.instrucciones is set, frames with hands go to LeapListener instead of driving play.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    private Leap.Controller controller;
    private LeapListener listener;
    private Leap.Frame frame;
    private Leap.Hand rightHand;
    private bool openHand;
    private float gravedad;
    /// <summary>
    /// Alternates between 0.5 and 2 after each resize, so successive toggles halve then restore
    /// scale and mass.
    /// </summary>
    private float escala = 0.5f;
    public static bool funciona;

    // Use this for initialization
    void Start()
    {
        funciona = false;
        gravedad = -9.8f;
        controller = new Leap.Controller();
        listener = new LeapListener();
        openHand = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (InicioNivel.instrucciones)
        {
            if (frame != null && frame.Hands.Count > 0)
            {
                controller.AddListener(listener);
                listener.OnFrame(controller);
                controller.RemoveListener(listener);
            }
        }
        else
        {
            if (DisplayData.recibe)
            {
            }

            // DisplayData also writes Physics2D.gravity in FixedUpdate while recibe is true, so
            // both scripts set the same global value.
            Physics2D.gravity = new Vector2(0, gravedad);
            Debug.Log(gravedad);

            if (Input.GetKeyDown(KeyCode.Minus))
            {
                gravedad = -Mathf.Abs(gravedad);
            }
            if (Input.GetKeyDown(KeyCode.Period))
            {
                gravedad = Mathf.Abs(gravedad);
            }
            gravedad = Mathf.Clamp(gravedad, -9.8f, 9.8f);

            if (Application.loadedLevel > 2 && Input.GetKeyDown(KeyCode.Space))
            {
                gameObject.transform.localScale *= escala;
                gameObject.rigidbody2D.mass *= escala;
                escala = 1 / escala;
            }
        }
    }

    void FixedUpdate()
    {
        //Leemos la leap
        frame = controller.Frame();
        if (!InicioNivel.instrucciones)
        {
            if (frame.Hands.Count > 0)
            {
                rightHand = frame.Hands.Rightmost;
                if (rightHand.IsRight)
                {
                    // Toggles only on a change of hand state: a grab above 0.5 from open shrinks,
                    // only past level 2, and reopening restores; openHand stops repeated frames
                    // from toggling again.
                    if ((Application.loadedLevel > 2 && rightHand.GrabStrength > 0.5 && openHand) ||
                         rightHand.GrabStrength <= 0.5 && !openHand)
                    {
                        openHand = !openHand;
                        gameObject.transform.localScale *= escala;
                        gameObject.rigidbody2D.mass *= escala;
                        escala = 1 / escala;
                    }
                }
            }
        }
    }
}
