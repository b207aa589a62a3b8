using UnityEngine;

public class DestruccionQuimico : MonoBehaviour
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

    void OnCollisionEnter2D(Collision2D info)
    {
        // Touching a crystal or spider removes both objects. PlayClipAtPoint plays on a temporary
        // source, so the sound outlives this object.
        if (info.gameObject.tag == "Cristal" || info.gameObject.tag == "Arania")
        {
            AudioSource.PlayClipAtPoint(efecto, transform.position, 0.8f);
            Destroy(gameObject);
            Destroy(info.gameObject);
        }
    }
}
