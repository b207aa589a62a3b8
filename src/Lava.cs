/*
 * On contact with the Player tag it increments Puntuacion.muertes, moves the player to a
 * checkpoint and plays a sound.
 */
using UnityEngine;

public class Lava : MonoBehaviour {

	public int lavaNumber;
	public AudioClip efecto;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D (Collision2D info) {

		if (info.gameObject.tag == "Player") {
			Puntuacion.muertes++;
			Debug.Log ("Enter " + lavaNumber);
			// lavaNumber 2 looks up CheckPoint2; with no match the player is not moved.
			GameObject checkpoint = GameObject.FindWithTag("CheckPoint" + lavaNumber);
			if(checkpoint != null){
				
				info.gameObject.transform.position = checkpoint.transform.position;
				
			}
			AudioSource.PlayClipAtPoint(efecto, transform.position, 0.8f);
		}

	}
}
