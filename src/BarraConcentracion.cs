/*
 * Shows a value as one of ten sprites on this object's SpriteRenderer; DisplayData calls
 * actualizarSprite each physics step with attention or meditation.
 */
using UnityEngine;

public class BarraConcentracion : MonoBehaviour
{
    public Sprite nivel0, nivel1, nivel2, nivel3, nivel4, nivel5, nivel6, nivel7, nivel8, nivel9;
    private SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Picks the first band whose upper bound exceeds valor: tens up to 50, then 50–54, 55–66,
    /// 67–79, 80–89 and 90 or more; e.g. 60 fails below 55 and lands on nivel6. Negative values get
    /// nivel0, and Start must have cached spriteRenderer first.
    /// </summary>
    public void actualizarSprite(int valor)
    {
        if (valor < 10)
        {
            spriteRenderer.sprite = nivel0;
        }
        else if (valor < 20)
        {
            spriteRenderer.sprite = nivel1;
        }
        else if (valor < 30)
        {
            spriteRenderer.sprite = nivel2;
        }
        else if (valor < 40)
        {
            spriteRenderer.sprite = nivel3;
        }
        else if (valor < 50)
        {
            spriteRenderer.sprite = nivel4;
        }
        else if (valor < 55)
        {
            spriteRenderer.sprite = nivel5;
        }
        else if (valor < 67)
        {
            spriteRenderer.sprite = nivel6;
        }
        else if (valor < 80)
        {
            spriteRenderer.sprite = nivel7;
        }
        else if (valor < 90)
        {
            spriteRenderer.sprite = nivel8;
        }
        else
        {
            spriteRenderer.sprite = nivel9;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
