/*
 * Models a drone board whose jumpers are stored in AC variables: local booleans 0–5 are two-state
 * jumpers, and the pairs 7/8, 9/10 and 11/12 are three-position jumpers. ToggleSwitch acts on the
 * jumper chosen in local integer 6 and moves jumpers between the board and the player's hand,
 * which is global integer 90; local integer 13 counts the opposite way. ValidateConfiguration then
 * matches the board against six reference layouts and writes the match index, or -1, to global
 * integer 92. InitSwitches copies that index into local integer 15. While global boolean 111 is
 * set, no toggling happens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using AC;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class DroneJumpers : MonoBehaviour {

    public GameObject[] droneJumpers;

    public ActionList initSwitches;
    public ActionList noMoreJumpersLeft;
    public ActionList addJumperToInventoryCutscene;
    public ActionList removeJumperFromInventoryCutscene;
	public Cutscene warnAboutOverheatCutscene;
    public Cutscene playPlaceSoundCutscene;
    public Cutscene playRemoveSoundCutscene;

    public int maxJumpers;
    

    public void InitSwitches()
    {
        Debug.Log("init switches");
        ValidateConfiguration();
        LocalVariables.SetIntegerValue(15, GlobalVariables.GetIntegerValue(92));
    }

    public void ToggleSwitch(){
		
		// While global boolean 111 is set, only the overheat warning plays and no variable
		// changes.
		if(GlobalVariables.GetBooleanValue(111)){
			
			warnAboutOverheatCutscene.Interact();
			
		} else {
			int jumperToToggle = LocalVariables.GetIntegerValue(6);
			bool jumperToggled = true;
			bool hasJumpers = true;

			// Selections 0–5 are two-state jumpers. Anything higher goes to the three-position
			// branch, where only 7, 8 and 9 are handled; any other value leaves jumperToggled
			// false.
			if(jumperToToggle >5) {
				hasJumpers = false;
			}
			
			if(hasJumpers){
				// A jumper can be pulled when it is placed, or placed when it is absent and the
				// hand holds at least one. An absent jumper with an empty hand falls to the else
				// and plays noMoreJumpersLeft.
				if( !LocalVariables.GetBooleanValue(jumperToToggle) && IsCarryingJumper() || LocalVariables.GetBooleanValue(jumperToToggle)){
					LocalVariables.SetBooleanValue(jumperToToggle, !LocalVariables.GetBooleanValue(jumperToToggle));

					// The flag was just flipped, so false here means the jumper came off the board
					// and goes back to the hand.
					if(!LocalVariables.GetBooleanValue(jumperToToggle)){
						AddJumperToInventory();
						playRemoveSoundCutscene.Interact();
					} else {
						RemoveJumperFromInventory();
						playPlaceSoundCutscene.Interact();
					}
				} else {
					jumperToggled = false;
				}
			} else {
				
				jumperToggled = false;
				// Selections 7, 8 and 9 map to the variable pairs 7/8, 9/10 and 11/12.
				if(jumperToToggle == 7) {
					jumperToggled = ToggleTriStateJumper(7,8);
				} 
				if(jumperToToggle == 8){
					jumperToggled = ToggleTriStateJumper(9,10);
				}
				if(jumperToToggle == 9) {
					jumperToggled = ToggleTriStateJumper(11,12);
				}
			}
			

			// Only a successful toggle revalidates the board and reruns initSwitches; every
			// refused move plays noMoreJumpersLeft instead.
			if (jumperToggled)
			{
				
				ValidateConfiguration();
				initSwitches.Interact();
				
			}
			else
			{
				noMoreJumpersLeft.Interact();
			}
		}
		
    }

    /// <summary>
    /// Cycles a three-position jumper off → A → B → off. Placing it in A takes a jumper from the
    /// hand, moving it from A to B costs nothing, and clearing B returns one to the hand. Returns
    /// false only when the jumper is off and the hand is empty.
    /// </summary>
    private bool ToggleTriStateJumper(int jumperVarA, int jumperVarB) {
        bool hasJumperToggled = false;

        if( !LocalVariables.GetBooleanValue(jumperVarA) && !LocalVariables.GetBooleanValue(jumperVarB)  && !IsCarryingJumper()){
            return false;
        }

        if( !LocalVariables.GetBooleanValue(jumperVarA) && !LocalVariables.GetBooleanValue(jumperVarB)){
            playPlaceSoundCutscene.Interact();
            LocalVariables.SetBooleanValue(jumperVarA, true);
            RemoveJumperFromInventory();
            hasJumperToggled = true;
            return hasJumperToggled;
        }

        if(LocalVariables.GetBooleanValue(jumperVarA)){
            playPlaceSoundCutscene.Interact();
            LocalVariables.SetBooleanValue(jumperVarA, false);
            LocalVariables.SetBooleanValue(jumperVarB, true);
            hasJumperToggled = true;
            return hasJumperToggled;
        }
        
        playRemoveSoundCutscene.Interact();
        LocalVariables.SetBooleanValue(jumperVarA, false);
        LocalVariables.SetBooleanValue(jumperVarB, false);
        AddJumperToInventory();
        hasJumperToggled = true;
        
        return hasJumperToggled;
    }

    /// <summary>
    /// Moves one jumper from the board to the hand: local integer 13 goes down, global integer 90
    /// goes up, then the pick-up cutscene plays. RemoveJumperFromInventory does the reverse.
    /// </summary>
    private void AddJumperToInventory(){
        LocalVariables.SetIntegerValue(13, LocalVariables.GetIntegerValue(13) -1);
        GlobalVariables.SetIntegerValue(90, GlobalVariables.GetIntegerValue(90) +1); //jumpers in hand = +1
        addJumperToInventoryCutscene.Interact();
    }

    private void RemoveJumperFromInventory(){
        LocalVariables.SetIntegerValue(13, LocalVariables.GetIntegerValue(13) +1);
        GlobalVariables.SetIntegerValue(90, GlobalVariables.GetIntegerValue(90) -1); //jumpers in hand = -1
        removeJumperFromInventoryCutscene.Interact();
    }

    private bool IsCarryingJumper(){
        return GlobalVariables.GetIntegerValue(90) > 0;
    }

    /// <summary>
    /// Builds a nine-value snapshot of the board and compares it with each reference layout element
    /// by element. The last full match wins, and its enumeration position goes to global integer
    /// 92; when nothing matches, -1 is stored.
    /// </summary>
    public void ValidateConfiguration () {
        Dictionary<string, int[] > driveConfigurations = new Dictionary<string, int[]>();
        int[] config75 = { 1, 1, 0, 0, 0, 1, 2, 1 ,0};
        driveConfigurations.Add("75mhz",  config75);
        int[] config90 = { 1, 0, 1, 0, 1, 0, 2, 0 ,2};
        driveConfigurations.Add("90mhz",  config90);
        int[] config120 = { 1, 1, 0, 1, 1, 0, 0, 0, 1 };
        driveConfigurations.Add("120mhz",  config120);
        int[] config160 = { 0, 1, 1, 0, 0, 1, 0, 1, 1 };
        driveConfigurations.Add("160mhz", config160);
        int[] config190 = { 1, 0, 1, 0, 1, 0, 1, 0, 2 };
        driveConfigurations.Add("190mhz", config190);
        int[] config200 = { 1, 1, 0, 0, 1, 1, 1, 2, 0 };
        driveConfigurations.Add("200mhz", config200);
        
        // Slots 0–5 hold 0 or 1 from local booleans 0–5. Slots 6–8 hold 0 when a three-position
        // jumper is off, 1 when its A variable is set and 2 when its B variable is set; A wins if
        // both are set.
        int[] currentConfiguration = new int[9];
        for (int i = 0; i <= 5; i++)
        {
            if (LocalVariables.GetBooleanValue(i) ) {
                currentConfiguration[i] = 1;
            } else {
                currentConfiguration[i] = 0;
            }

            
            currentConfiguration[6] = 0;
            if (LocalVariables.GetBooleanValue(7)) {
                currentConfiguration[6] = 1;
            } else if (LocalVariables.GetBooleanValue(8))  {
                currentConfiguration[6] = 2;
            }

            currentConfiguration[7] = 0;
            if (LocalVariables.GetBooleanValue(9))
            {
                currentConfiguration[7] = 1;
            }
            else if (LocalVariables.GetBooleanValue(10))
            {
                currentConfiguration[7] = 2;
            }

            currentConfiguration[8] = 0;
            if (LocalVariables.GetBooleanValue(11))
            {
                currentConfiguration[8] = 1;
            }
            else if (LocalVariables.GetBooleanValue(12))
            {
                currentConfiguration[8] = 2;
            }

            // For example, booleans 0, 1, 5, 8 and 9 set, with 11 and 12 clear, give
            // {1,1,0,0,0,1,2,1,0}, which matches config75.
            int currentConfigIndex = -1;
            int index = 0;
            foreach (var entry in driveConfigurations)
            {
                bool match = true; //we use this to check which of the configurations match the current configuration based on jumpers and switches
                for (int j = 0; j < entry.Value.Length; j++)
                {
                    
                    if (entry.Value[j] != currentConfiguration[j])
                    {
                        match = false;
                    }
                }
                if (match)
                {
                    currentConfigIndex = index;

                    Debug.Log(entry.Key);
                }
                index++;
            }
            GlobalVariables.SetIntegerValue(92, currentConfigIndex);
        }

    }
   
}
