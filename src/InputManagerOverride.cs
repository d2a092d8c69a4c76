using UnityEngine;

/// <summary>
/// Holds the key bound to each input name: keys[i] is bound to inputNames[i].
/// </summary>
public class InputManagerOverride : MonoBehaviour
{
    public string[] inputNames;
    public string[] keys;

    public string GetKey(string inputName)
    {
        return keys[System.Array.IndexOf(inputNames, inputName)];
    }
}
