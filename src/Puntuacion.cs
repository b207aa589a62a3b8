using UnityEngine;

/// <summary>
/// The score kept across levels: the deaths that Lava counts.
/// </summary>
public class Puntuacion : MonoBehaviour
{
    public static int muertes;
}
