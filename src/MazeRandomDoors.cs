/*
 * Records which of the configured doors are active and picks fixed exits from them: the second
 * active door is the correct exit and the first is the wrong one. Start clears the destination id
 * and the correct-door flag before collecting the doors.
 */
using System.Collections.Generic;
using UnityEngine;

public class MazeRandomDoors : MonoBehaviour
{
    public GameObject[] Doors;
    public GameObject[] EnabledDoors;
    public AC.Interaction[] ReachDoorInteractions;

    public GameObject correctDoor;
    private bool correctDoorChosen;

    public List<int> EnabledDoorsId = new List<int>();

    public void Start()
    {
        EnabledDoors = new GameObject[Doors.Length];

        AC.LocalVariables.SetIntegerValue(17, 0);    // clear destination id

        // clear static variables
        AC.GlobalVariables.SetBooleanValue(183, false); // reset the marker of correct door chosen 

        RandomizeDoors();
    }

    private void RandomizeDoors()
    {
        int i = 0;
        int eDoor = 0;

        foreach (GameObject door in Doors)
        {
            if (door.activeInHierarchy)
            {
                // For example, with four doors and door 1 inactive, EnabledDoorsId becomes [0, 2,
                // 3] and EnabledDoors becomes [d0, d2, d3, null].
                EnabledDoorsId.Add(i);
                EnabledDoors[eDoor] = door;

                eDoor++;
            }

            i++;
        }
    }

    public GameObject GetCorrectExit()
    {
        if (correctDoorChosen == false)
        {
            // Needs at least two active doors. The choice is cached, so later calls return the
            // same door, and its DoorID is written to local integer 17.
            int i = 1;
            correctDoor  = Doors[EnabledDoorsId[i]];
            correctDoor.transform.GetComponent<MazeDoor>().Correct = true;
            correctDoorChosen = true;
            AC.LocalVariables.SetIntegerValue(17, correctDoor.transform.GetComponent<MazeDoor>().DoorID);
        }

        return correctDoor;
    }

    public GameObject GetWrongExit()
    {
        int i = 0;
        GameObject wrongDoor = Doors[EnabledDoorsId[i]];
        return wrongDoor;
    }
}
