using UnityEngine;

public class CambioNivel : MonoBehaviour
{
    public AudioClip efecto;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D info)
    {
        Debug.Log("Loaded Level: " + Application.loadedLevel);
        // Scene 11 is the last level, so no advance happens from it.
        if (info.tag == "Player" && Application.loadedLevel < 11)
        {
            // Set before loading so the next level opens in instruction mode.
            InicioNivel.instrucciones = true;
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
}
