/*
 * Moves a robot between random markers on the floor held in local integer 2, counting its moves
 * and handing each step to AC cutscenes. MoveToNextMarker picks a new marker and counts the move
 * unless the harpoon flag in local boolean 15 is set. It then either places RobotNextMoveMarker
 * and plays moveCutscene, or plays moveFromFloor0To1Cutscene.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using AC;



public class CleaningRobotController : MonoBehaviour {


    public GameObject[] floor0Markers;
    public GameObject[] floor1Markers;
    public GameObject currentMarker;

    public Cutscene moveCutscene;

    public int currentMoves;
    public int[] maxMovesPerFloor;
    public Cutscene moveFromFloor0To1Cutscene;

    public bool isMoving;
    public bool isBroken;

    public float MarkerYOffset;

    public GameObject RobotNextMoveMarker;
    public GameObject[] cutsceneMarkers;

    

    private GameObject randomMarker;


    

    private void Update()
    {
        
        
    }
    
    private bool playerIsSpinningHarpoon(){
        return LocalVariables.GetBooleanValue(15);
    }

    private void MoveToNextMarker(){
        GameObject nextMarker = currentMarker;
        // Redraws until the name differs from the current marker's, so markers that share a name
        // count as the same spot.
        while (nextMarker.name == currentMarker.name) {
            nextMarker = GetRandomMarker(GetCurrentFloor());
        }

        currentMarker = nextMarker;

        // While the harpoon spins, the move is not counted and local boolean 16 is set, which
        // sends the else branch below to the floor-change cutscene instead of moveCutscene.
        if(playerIsSpinningHarpoon()){
            LocalVariables.SetBooleanValue(16, true);

        } else {
            currentMoves++;
        }

        // The limit trips only after max + 1 counted moves (max 3 means the fourth move), and
        // local booleans 1 and 14 must both be clear. The count then resets, and only floor 0
        // plays a cutscene here.
        if(currentMoves > maxMovesPerFloor[GetCurrentFloor()] && !LocalVariables.GetBooleanValue(1) && !LocalVariables.GetBooleanValue(14)){
            currentMoves = 0;

            int currentFloor = GetCurrentFloor();
            int nextFloor = SetNextFloor();


            if(currentFloor == 0){
                moveFromFloor0To1Cutscene.Interact();
            
            }
        } else {
            RobotNextMoveMarker.transform.position = currentMarker.transform.position;

            if(!LocalVariables.GetBooleanValue(16)){
                moveCutscene.Interact();
            } else {

                moveFromFloor0To1Cutscene.Interact();
            }
            
        }
    }


    private void InitToRandomPoint(){
        currentMarker = GetRandomMarker(0);
        transform.position = currentMarker.transform.position;
    }

    /// <summary>
    /// Floors other than 0 and 1 return the last marker picked, which is still held in
    /// randomMarker.
    /// </summary>
    private GameObject GetRandomMarker(int floor){

        if(floor == 0){
            randomMarker = floor0Markers[UnityEngine.Random.Range(0, floor0Markers.Length)];

        } else if(floor == 1) {
            randomMarker = floor1Markers[UnityEngine.Random.Range(0, floor1Markers.Length)];

        }

        return randomMarker;

        
    }

    public int GetCurrentFloor()
    {
        return LocalVariables.GetIntegerValue(2);
          
    }

    public void SetCurrentFloor(int floor){
        LocalVariables.SetIntegerValue(2, floor);
    }

    public int SetNextFloor(){
        return GetCurrentFloor();
    }

   

    
}
