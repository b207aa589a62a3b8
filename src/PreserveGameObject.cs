/*
 * Keeps this object alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class PreserveGameObject : MonoBehaviour
{
   void Awake()
   {
      Object.DontDestroyOnLoad(gameObject);
   }
}
