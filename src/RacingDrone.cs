/*
 * Holds a drone's speed, in pixels per tick of DroneRaceController.
 */
using UnityEngine;

public class RacingDrone : MonoBehaviour {

    public int speed;

    void Start() {

    }

    void Update() {

    }
}
