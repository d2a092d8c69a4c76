/*
 * Sets up and runs a sideways drone race. ArrangeOnStartLine reads the board result from global
 * integer 92, copying it to global 107. It gives rival drones random speeds and the player drone a
 * speed derived from them, then shuffles all drones across the start markers. StartRace and
 * StartScrollCity launch endless coroutines that step the drones left and the city background
 * right. The first drone past checkpoint1 disables it and plays one outcome cutscene.
 * ArrangeOnStartLine must run before StartRace, because the race reads willStart, isOverclocked
 * and isCoolantPresent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AC;

public class DroneRaceController : MonoBehaviour {

    public GameObject[] drones;
    public GameObject[] startMarkers;
    private IEnumerator dronesCoroutine;
	private IEnumerator cityScrollCoroutine;
    public float SpeedRefresh;

	public GameObject CityBg;
	public float CitySpeed;

    public GameObject checkpoint1;

    private bool willStart = true;
    private bool isCoolantPresent;
    private int droneJumperConfiguration;
    private bool isOverclocked;

	public AC.Cutscene willNotStartCutscene;
	public AC.Cutscene notOverclockCutscene;
	public AC.Cutscene overheatingCutscene;
	public AC.Cutscene correctOverclockCutscene;
	

  
    public void ArrangeOnStartLine() {
        isCoolantPresent = GlobalVariables.GetBooleanValue(91);
        droneJumperConfiguration = GlobalVariables.GetIntegerValue(92);
        GlobalVariables.SetIntegerValue(107, GlobalVariables.GetIntegerValue(92));


        // A value of -1 means no reference layout matched, so the player drone will not move; a
        // value of 5 marks the overclocked layout.
        if (droneJumperConfiguration == -1) {
            willStart = false;
        } else {
            willStart = true;
        }

        if (droneJumperConfiguration == 5) {
            isOverclocked = true;
        }

        int topSpeed = 0;
        // Every drone except the last array entry gets 2 × a random 1–4, so 2, 4, 6 or 8, and
        // topSpeed tracks the highest. drones[3] is overwritten below, before the shuffle.
        for (int i = 0; i < drones.Length-1; i++) {
            drones[i].transform.GetComponent<RacingDrone>().speed = (2 * Random.Range(1, 5));
            
            if (drones[i].transform.GetComponent<RacingDrone>().speed > topSpeed) {
                topSpeed = drones[i].transform.GetComponent<RacingDrone>().speed;
            }
            
        }

        
        // The player drone at index 3 gets one of three speeds. It gets 0 when it will not start.
        // Normally it gets topSpeed − 2 with a floor of 1, so rivals at 4, 8 and 2 give it 6.
        // Otherwise it gets 2 × the configuration index.
        if (!willStart) {
            drones[3].transform.GetComponent<RacingDrone>().speed = 0;
        //wont't start
        } else if (!isOverclocked) {
            //default behavior
            drones[3].transform.GetComponent<RacingDrone>().speed = topSpeed - 2;
            if (drones[3].transform.GetComponent<RacingDrone>().speed < 1) {
                drones[3].transform.GetComponent<RacingDrone>().speed = 1;
            }
        } else {
            //woah! turbo boost
            drones[3].transform.GetComponent<RacingDrone>().speed = (2 * droneJumperConfiguration);
        }

        // Speeds were set first, so they travel with their drones. After the shuffle, drone i
        // stands on startMarkers[i] and draws at sorting order 3 + i, so later slots draw in
        // front.
        drones = Shuffle(drones);
        for (int i = 0; i < drones.Length; i++) {
            drones[i].transform.position = startMarkers[i].transform.position;
            drones[i].GetComponent<SpriteRenderer>().sortingOrder = 3 + i;
        }
    }

	public void StartScrollCity(){
		
		cityScrollCoroutine = CityScrollCoroutine(CitySpeed);
		StartCoroutine(cityScrollCoroutine);
		
	}
    

    public void StartRace () {
        dronesCoroutine = MoveDrones(SpeedRefresh);
        StartCoroutine(dronesCoroutine);
    }


	/// <summary>
	/// Moves the background one pixel to the right every waitTime seconds, in a loop without end.
	/// </summary>
	private IEnumerator CityScrollCoroutine (float waitTime) {
        while (true) {
            CityBg.transform.position = new Vector3(CityBg.transform.position.x + PixelTools.PIXEL_SIZE, CityBg.transform.position.y, CityBg.transform.position.z);

            yield return new WaitForSeconds(waitTime);
        }
    }
    
    /// <summary>
    /// Each tick moves every drone left by speed pixels and checks the checkpoint after each move.
    /// The drone named player_drone is skipped while willStart is false.
    /// </summary>
    private IEnumerator MoveDrones (float waitTime) { 
        while (true) {
            for (int i = 0; i < drones.Length; i++) {
                if (drones[i].name != "player_drone" || (drones[i].name == "player_drone" && willStart)) {
                    drones[i].transform.position -= new Vector3(drones[i].transform.GetComponent<RacingDrone>().speed * PixelTools.PIXEL_SIZE, 0f, 0f);
                }

                Checkpoints(drones[i]);
            }

            yield return new WaitForSeconds(waitTime);
        }
    }

    /// <summary>
    /// Deactivating checkpoint1 makes this fire once, for whichever drone crosses first, rival or
    /// player. The outcomes are no start, a plain run, overclocked with coolant (global boolean
    /// 91), or overclocked without coolant, which also stops the player drone.
    /// </summary>
    private void Checkpoints(GameObject drone) {
        if (checkpoint1.activeSelf) {
            if (drone.transform.position.x <= checkpoint1.transform.position.x) {
                checkpoint1.SetActive(false);
				
				if (!willStart) {
                    willNotStartCutscene.Interact();
					return;
                }

                if (willStart && !isOverclocked) {
                    notOverclockCutscene.Interact();
					return;
                }

                if (willStart && isOverclocked) {
                    if (isCoolantPresent) {
                        correctOverclockCutscene.Interact();
                    } else {
                        overheatingCutscene.Interact();
                        GameObject.Find("player_drone").transform.GetComponent<RacingDrone>().speed = 0;
                    }
					return;
                }
            }
        }
    }

    /// <summary>
    /// Fisher–Yates shuffle done in place; the returned array is the same one that was passed in.
    /// </summary>
    private GameObject[] Shuffle(GameObject[] a) {
        for (int i = a.Length - 1; i > 0; i--) {
            int r = Random.Range(0, i + 1);
            GameObject t = a[i];
            a[i] = a[r];
            a[r] = t;
        }
        return a;
    }
}
