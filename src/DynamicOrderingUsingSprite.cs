using UnityEngine;

/// <summary>
/// Orders this sprite against RelativeSprite every frame: in front of it when standing lower on
/// screen, behind it otherwise.
/// </summary>
public class DynamicOrderingUsingSprite : MonoBehaviour
{
    public GameObject RelativeSprite;

    private void Update()
    {
        int relativeOrder = RelativeSprite.GetComponent<SpriteRenderer>().sortingOrder;

        if (transform.position.y < RelativeSprite.transform.position.y)
        {
            GetComponent<SpriteRenderer>().sortingOrder = relativeOrder + 1;
        }
        else
        {
            GetComponent<SpriteRenderer>().sortingOrder = relativeOrder - 1;
        }
    }
}
