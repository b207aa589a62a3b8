/*
 * When a Player-tagged collider enters this trigger, destroys every object tagged Roca present at
 * that moment and plays the effect at this position at full volume.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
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
        if (info.tag == "Player")
        {
            GameObject[] objetos = GameObject.FindGameObjectsWithTag("Roca");
            foreach (GameObject obj in objetos)
            {
                Destroy(obj);
            }
            AudioSource.PlayClipAtPoint(efecto, transform.position, 1.0f);
        }
    }
}
