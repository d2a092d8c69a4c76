/*
 * Temporarily overrides the AC Player's walk and run speed scales. SetSpeed saves the current
 * values before applying the configured ones, and RestoreSpeed writes the saved values back.
 */
using UnityEngine;
using AC;

public class PlayerSpeedSelector : MonoBehaviour {

    public float walkSpeedScale;
    public float runSpeedScale;

    public float originalWalkSpeedScale;
    public float originalRunSpeedScale;

    public GameObject thePlayer;
	
    private void RestoreSpeed()
    {
        thePlayer.GetComponent<Player>().walkSpeedScale = originalWalkSpeedScale;
        thePlayer.GetComponent<Player>().runSpeedScale = originalRunSpeedScale;
    }

    /// <summary>
    /// Calling SetSpeed twice without RestoreSpeed in between saves the override itself as the
    /// original.
    /// </summary>
    private void SetSpeed()
    {
        originalWalkSpeedScale = thePlayer.GetComponent<Player>().walkSpeedScale;
        originalRunSpeedScale = thePlayer.GetComponent<Player>().runSpeedScale;

        thePlayer.GetComponent<Player>().walkSpeedScale = walkSpeedScale;
        thePlayer.GetComponent<Player>().runSpeedScale = runSpeedScale;

    }
}
