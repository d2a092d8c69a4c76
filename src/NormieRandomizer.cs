/*
 * Switches the Animator to a random controller different from the index stored in local integer 8,
 * then stores the new index there.
 */
using UnityEngine;

public class NormieRandomizer : MonoBehaviour
{
    public RuntimeAnimatorController[] animators;
   

    public void RandomizeNormie()
    {
        int curAnimId = AC.LocalVariables.GetIntegerValue(8);
        int randAnimId = UnityEngine.Random.Range(0, animators.Length);

        // Redraws until the index differs, so animators needs at least two entries whenever local
        // integer 8 holds a valid index.
        while(randAnimId == curAnimId)
        {
            randAnimId = UnityEngine.Random.Range(0, animators.Length);
        }

        transform.GetComponent<Animator>().runtimeAnimatorController = animators[randAnimId];

        AC.LocalVariables.SetIntegerValue(8, randAnimId);
    }
}
