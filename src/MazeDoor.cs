/*
 * Copies this door's Correct flag into global boolean 183 when the door is validated.
 */
using UnityEngine;

public class MazeDoor : MonoBehaviour
{
    public GameObject DoorMarker;
    public int DoorID;
    public bool Correct;

    public void ValidateDoor()
    {
        AC.GlobalVariables.SetBooleanValue(183, Correct);

        return;
    }
}
