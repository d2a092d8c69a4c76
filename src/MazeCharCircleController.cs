/*
 * Builds a ring of clickable symbol sprites that orbit the player, hides the riddle's answer
 * sprite in one random slot, and later sends chosen symbols towards maze doors. Sprites load in
 * Start from the codepage_chars resource folder, so StartCircle must run after Start. StartCircle
 * instantiates and configures the letters, then SetSolution reads the answer from local integer 15
 * and saves it in global integer 186 for AppearSingle. MoveCorrectSymbol, MoveWrongSymbol and
 * Disappear use CorrectSymbolId and local integer 3 to decide which letter moves or stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class MazeCharCircleController : MonoBehaviour
{
    public GameObject[] Letters;
    private Sprite[] charSprites;

    public int LettersNumber;
    public GameObject LetterPrefab;
    public float AngleOffset;

    public Color[] colors;

    public bool enableColors;

    public string correctLetterId;
    public int correctColorId;

    public AC.Interaction CorrectInteraction;
    /// <summary>
    /// Index in Letters of the slot holding the answer; it is set by SetSolution and read when
    /// symbols are moved or hidden.
    /// </summary>
    public int CorrectSymbolId;

    /// <summary>
    /// Holds one interaction per slot, indexed like Letters; SetSolution replaces the answer slot's
    /// interaction with CorrectInteraction.
    /// </summary>
    public AC.Interaction[] SetClickedSymbolIDInteractions;

    void Start()
    {
        LoadSprites();
    }

    public void StartCircle()
    {
        // Preconditions: charSprites and SetClickedSymbolIDInteractions need at least
        // LettersNumber entries, and colors must not be empty when enableColors is set.
        Letters = new GameObject[LettersNumber];

        // find player
        GameObject thePlayer = GameObject.Find("Guy");

        // shuffle symbols list
        Sprite[] shuffledSprites = ShuffleSymbols(charSprites);

        // prepare the symbols offsets around the circle
        float angleOffsetCumulative = 0f;

        for (int i = 0; i < LettersNumber; i++)
        {
            // Create the symbol
            Letters[i] = Instantiate(LetterPrefab);

            // Offsets add to the prefab's own angleOffset, so with AngleOffset 0.5 the letters get
            // +0, +0.5, +1.0 and so on, spacing them in radians around the orbit.
            Letters[i].transform.GetComponent<MazeCodePageLetter>().angleOffset += angleOffsetCumulative;
            Letters[i].transform.GetComponent<DynamicOrderingUsingSprite>().RelativeSprite = thePlayer;
            Letters[i].transform.GetComponent<SpriteRenderer>().sprite = shuffledSprites[i];
            Letters[i].transform.GetComponent<MazeCodePageLetter>().letterSpriteName = shuffledSprites[i].name;
            Letters[i].transform.GetComponent<MazeCodePageLetter>().symbolId = i;
            Letters[i].transform.GetComponent<MazeCodePageLetter>().IsRotating = true;
            Letters[i].transform.GetComponent<MazeCodePageLetter>().isMoving = true;

            if (enableColors)
            {
                // Integer Random.Range excludes its upper bound, so randomColor runs from 0 to
                // colors.Length - 1, and colorId records which colour was used.
                int randomColor = Random.Range(0, colors.Length);
                Letters[i].transform.GetComponent<SpriteRenderer>().color = colors[randomColor];
                Letters[i].transform.GetComponent<MazeCodePageLetter>().colorId = randomColor;
            }

            // Assign the click event to set the current active symbol id on mouse click
            Letters[i].transform.GetComponent<AC.Hotspot>().useButtons[0].interaction = SetClickedSymbolIDInteractions[i];

            angleOffsetCumulative += AngleOffset;
        }

        // SetSolution must follow the loop because it overwrites one letter that is already
        // configured; Appear then starts the grow animations.
        SetSolution();   // choose a random symbol and assign it as correct one
        Appear();        // Show the symbols around !
    }

    /// <summary>
    /// Local integer 15 is the solution written by MazeRiddleController and is used directly as an
    /// index into charSprites, so it must be below charSprites.Length; a solution of 31 selects
    /// charSprites[31]. The answer can land in any slot, and that slot's shuffled sprite is
    /// replaced rather than swapped.
    /// </summary>
    public void SetSolution()
    {
        // set the solution symbol
        int correctSpriteId = AC.LocalVariables.GetIntegerValue(15);

        // choose a random symbol location / run pool index
        int correctLocationId = Random.Range(0, Letters.Length);

        // apply interaction / + change sprite to the one in the riddle / + color it if required
        Letters[correctLocationId].transform.GetComponent<AC.Hotspot>().useButtons[0].interaction = CorrectInteraction;
        Letters[correctLocationId].transform.GetComponent<SpriteRenderer>().sprite = charSprites[correctSpriteId];

        // When local boolean 20 is set, the answer is tinted with colors[1] whatever enableColors
        // says, so colors then needs at least two entries.
        if (AC.LocalVariables.GetBooleanValue(20))
        {
            Letters[correctLocationId].transform.GetComponent<SpriteRenderer>().color = colors[1];
        }

        // Saved globally so AppearSingle can show the same sprite later, after Letters has been
        // rebuilt.
        AC.GlobalVariables.SetIntegerValue(186, correctSpriteId);

        CorrectSymbolId = correctLocationId;    // store this on the controller
    }

    // Load the sprites from the Resources folder
    private void LoadSprites()
    {
        string ResourcePath = "codepage_chars";
        charSprites = Resources.LoadAll<Sprite>(ResourcePath);
    }

    /// <summary>
    /// Fisher–Yates shuffle on a copy, which leaves source in its original order. At step t, r is
    /// drawn from t up to the last index, so an element can stay in place and every ordering is
    /// equally likely.
    /// </summary>
    public Sprite[] ShuffleSymbols(Sprite[] source)
    {
        Sprite[] clonedSprites = new Sprite[source.Length];

        for (int i = 0; i < source.Length; i++)
        {
            clonedSprites[i] = source[i];
        }

        for (int t = 0; t < clonedSprites.Length; t++)
        {
            Sprite tmp = clonedSprites[t];
            int r = Random.Range(t, clonedSprites.Length);
            clonedSprites[t] = clonedSprites[r];
            clonedSprites[r] = tmp;
        }

        return clonedSprites;
    }

    /// <summary>
    /// Asks the MazeRandomDoors on the RandomDoors object for its correct or wrong exit and returns
    /// that door's marker; the first request for the correct exit also fixes it and flags it there.
    /// </summary>
    public GameObject GetDoorMarker(bool correctDoor = false)
    {
        GameObject pool = GameObject.Find("RandomDoors");
        GameObject door;

        if (correctDoor)
        {
            door = pool.transform.GetComponent<MazeRandomDoors>().GetCorrectExit();
        }
        else
        {
            door = pool.transform.GetComponent<MazeRandomDoors>().GetWrongExit();
        }

        GameObject marker = door.GetComponent<MazeDoor>().DoorMarker;

        return marker;
    }

    public void MoveCorrectSymbol()
    {
        GameObject marker = GetDoorMarker(true);

        // Disabling the collider stops the symbol from being clicked while it travels, and
        // MoveToPoint switches it from orbiting to straight-line motion.
        Letters[CorrectSymbolId].transform.GetComponent<PolygonCollider2D>().enabled = false;
        Letters[CorrectSymbolId].transform.GetComponent<MazeCodePageLetter>().MoveToPoint(marker.transform.position);
    }

    public void MoveWrongSymbol()
    {
        GameObject marker = GetDoorMarker(false);

        // Local integer 3 serves as an index into Letters, so it must be a valid symbol id.
        int wrongSymbol = AC.LocalVariables.GetIntegerValue(3);
        Letters[wrongSymbol].transform.GetComponent<PolygonCollider2D>().enabled = false;
        Letters[wrongSymbol].transform.GetComponent<MazeCodePageLetter>().MoveToPoint(marker.transform.position);
    }

    public void Disappear()
    {
        bool ans = AC.LocalVariables.GetBooleanValue(16);
        int wrongSymbol = AC.LocalVariables.GetIntegerValue(3);

        for (int i = 0; i < LettersNumber; i++)
        {
            // Local boolean 16 picks which letter survives: CorrectSymbolId when true, the letter
            // at local integer 3 when false. Because && binds tighter than ||, every other letter
            // shrinks, and afterwards every hotspot, the survivor's included, is turned off.
            if (ans && i != CorrectSymbolId || (ans == false && i != wrongSymbol))
            {
                // The coroutines run on this controller, not on the letter, so disabling or
                // destroying the controller stops them.
                StartCoroutine(Letters[i].transform.GetComponent<MazeCodePageLetter>().Shrink());
            }

            // Turn off their corresponding hotspot
            Letters[i].transform.GetComponent<AC.Hotspot>().TurnOff();
        }
    }

    public void Appear()
    {
        for (int i = 0; i < LettersNumber; i++)
        {
            // Each letter grows until its x scale passes 1, but its hotspot turns on at once,
            // before the growth finishes.
            StartCoroutine(Letters[i].transform.GetComponent<MazeCodePageLetter>().Grow());
            Letters[i].transform.GetComponent<AC.Hotspot>().TurnOn();
        }
    }

    public void AppearSingle()
    {
        GameObject thePlayer = GameObject.Find("Guy");

        // Replaces the previous array; earlier letters stay in the scene but can no longer be
        // reached through Letters.
        Letters = new GameObject[1];
        Letters[0] = Instantiate(LetterPrefab);

        // Orbiting is turned off first; MoveToPoint below then sets isMoving back to true and aims
        // the letter at the disappear marker.
        Letters[0].transform.GetComponent<MazeCodePageLetter>().isMoving = false;
        Letters[0].transform.GetComponent<MazeCodePageLetter>().IsRotating = false;

        Vector3 growthValue = new Vector3(1f, 1f, 1f);
        Letters[0].transform.localScale = growthValue;
        // Global integer 186 is the answer sprite index saved by SetSolution, so SetSolution must
        // have run first.
        Letters[0].transform.GetComponent<SpriteRenderer>().sprite = charSprites[AC.GlobalVariables.GetIntegerValue(186)];

        // give initial position
        Letters[0].transform.position = GameObject.Find("Marker2D: SymbolAppear").transform.position;
        Letters[0].transform.GetComponent<DynamicOrderingUsingSprite>().RelativeSprite = thePlayer;

        Letters[0].transform.GetComponent<MazeCodePageLetter>().MoveToPoint(GameObject.Find("Marker2D: SymbolDisappear").transform.position);
    }

    public void SetSymbolsVisible()
    {
        Debug.Log("setting symbols VISIBLE");

        // FindGameObjectsWithTag returns only active objects, which is why these methods toggle
        // the renderer and hotspot rather than the GameObject itself; they affect every tagged
        // object, not just Letters.
        GameObject[] letters = GameObject.FindGameObjectsWithTag("AvrLetter");

        foreach(GameObject letter in letters)
        {
            letter.transform.GetComponent<SpriteRenderer>().enabled = true;
            letter.transform.GetComponent<AC.Hotspot>().TurnOn();
        }
    }

    public void SetSymbolsInvisible()
    {
        Debug.Log("setting symbols INVISIBLE");
        GameObject[] letters = GameObject.FindGameObjectsWithTag("AvrLetter");

        foreach (GameObject letter in letters)
        {
            letter.transform.GetComponent<SpriteRenderer>().enabled = false;
            letter.transform.GetComponent<AC.Hotspot>().TurnOff();
        }
    }
}
