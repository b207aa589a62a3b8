using UnityEngine;

public class BotonMenu : MonoBehaviour
{
    public Texture2D imagen;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        // GUI rects use screen pixels, so the world position is read directly as pixel
        // coordinates.
        if (GUI.Button(new Rect(transform.position.x, transform.position.y, imagen.width, imagen.height), imagen))
        {
            Application.LoadLevel(1);
        }
    }
}
