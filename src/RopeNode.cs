using UnityEngine;

/// <summary>
/// Holds no behaviour; the joints are set up by RopeController.
/// </summary>
public class RopeNode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
