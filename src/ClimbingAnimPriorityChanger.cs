/*
 * Switches this object's SpriteRenderer sorting order between two configured values, so it draws
 * in front of or behind other sprites.
 */
using UnityEngine;
using AC;

public class ClimbingAnimPriorityChanger : MonoBehaviour {

    public int HighPriority;
    public int LowPriority;

    public void SetHighPriority(){
        GetComponent<SpriteRenderer>().sortingOrder = HighPriority;
    }

    public void SetLowPriority(){
        GetComponent<SpriteRenderer>().sortingOrder = LowPriority;
    }

}
