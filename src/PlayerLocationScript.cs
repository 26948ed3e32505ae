using UnityEngine;

/// <summary>
/// Picks an index into PlayerLocation in Awake, before any Start runs, and puts the Player there.
/// </summary>
public class PlayerLocationScript : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] PlayerLocation;
    private int random;

    void Awake()
    {
        random = Random.Range(0, PlayerLocation.Length);
        Player.transform.position = PlayerLocation[random].transform.position;
    }

}
