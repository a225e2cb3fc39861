using UnityEngine;

/// <summary>
/// The player's controller, on the Player-tagged object. LevelManager's Update sends it "Die" when the
/// player's health reaches zero, and that stops it.
/// </summary>
public class PlayerController : MonoBehaviour {
    void Die()
    {
        enabled = false;
    }
}
