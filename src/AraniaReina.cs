/*
 * Tracks the boss's health, takes 25 off it for each hard enough hit from a Player-tagged object,
 * and draws two centred textures once health reaches zero.
 */
using UnityEngine;

public class AraniaReina : MonoBehaviour
{
    public int vida;
    public int resistencia;
    public Texture squareTexture;
    public Texture text;

    void Start()
    {
        vida = 100;
    }

    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D info)
    {
        if (info.gameObject.tag == "Player")
        {
            // Impact is relative speed times the player's mass; e.g. speed 4 with mass 2 gives 8,
            // which counts only if resistencia is below 8.
            if (vida > 0 && info.relativeVelocity.magnitude * info.rigidbody.mass > resistencia)
            {
                vida -= 25;
                transform.RotateAround(transform.position, Vector3.forward, 135);
            }
        }
    }

    void OnGUI()
    {
        // Equality works because four 25-point hits take vida from 100 to exactly 0.
        if (vida == 0)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.5f - squareTexture.width * 0.5f, Screen.height * 0.5f - squareTexture.height * 0.5f, squareTexture.width, squareTexture.height), squareTexture);
            GUI.DrawTexture(new Rect(Screen.width * 0.5f - text.width * 0.38f, Screen.height * 0.5f - text.height * 0.4f, text.width * 0.8f, text.height * 0.8f), text);
        }
    }
}
