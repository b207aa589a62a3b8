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
        Vector3 posicion = transform.position;
        // GUI rects use screen pixels, so the world position is read directly as pixel
        // coordinates.
        if (GUI.Button(new Rect(posicion.x, transform.position.y, imagen.width, imagen.height), imagen))
        {
            Application.LoadLevel(1);
        }
    }
}
