using UnityEngine;

/// <summary>
/// Picks an index into PlayerLocation in Awake, before any Start runs.
/// </summary>
public class PlayerLocationScript : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] PlayerLocation;
    private int random;

    void Awake()
    {
        random = Random.Range(0, PlayerLocation.Length - 1);
    }

}
