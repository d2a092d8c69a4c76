/*
 * Saves the player's x and y into AC local float variables 0 and 1, and restores by moving this
 * object, not the player, to that point at z 0.
 */
using UnityEngine;
using AC;

public class BoatSavePosition : MonoBehaviour {

    public GameObject ThePlayer;
    public GameObject ThePlayerSprite;
    
    private void RestorePosition()
    {
        transform.position = new Vector3(LocalVariables.GetFloatValue(0), LocalVariables.GetFloatValue(1), 0.0f);
        
    }

    private void SavePosition()
    {
        LocalVariables.SetFloatValue(0, ThePlayer.transform.position.x);
        LocalVariables.SetFloatValue(1, ThePlayer.transform.position.y);
    }
}
