/*
 * Alternates the sprite between ab1 and ab2 on a 50-frame cycle counted in Update, so its pace
 * depends on frame rate.
 */
using UnityEngine;

public class CambioColorAbdomen : MonoBehaviour
{
    public Sprite ab1, ab2;
    private SpriteRenderer spriteRenderer;
    private int contador;

    // Use this for initialization
    void Start()
    {
        contador = 0;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        contador++;
        // Only frame 25 matches, setting ab1; past 49 sets ab2 and restarts the count.
        if (contador > 24 && contador < 26)
        {
            spriteRenderer.sprite = ab1;
        }
        else if(contador > 49)
        {
            spriteRenderer.sprite = ab2;
            contador = 0;
        }
    }
}
