/*
 * Tests the maze puzzle through local and global variables: riddle answers are recomputed from the
 * number words the riddles write, doors are chosen among the active ones, and code-page letters
 * orbit, move and scale under stepped time. Riddles fills 200 dialogue lines whose text is n
 * followed by the number, so Word can turn any word local back into its number and the test can
 * redo the riddle's sum. The door and letter tests create objects named Guy and the Marker2D
 * markers before the step or call that looks them up by name.
 */
using System.Linq;
using AC;
using UnityEngine;
using Xunit;

/// <summary>The maze: riddles, their numbers as words, the doors and the orbiting symbols.</summary>
public class MazeTests : SceneTest
{
    private static MazeRiddleController Riddles()
    {
        // Line i reads n plus i, giving each of the numbers 0 to 199 a word that Word turns back
        // into the number.
        for (int i = 0; i < 200; i++) Line("IcelandRandomNumberDialogueOption (" + i + ")", "n" + i);
        return Obj("Riddles", typeof(MazeRiddleNumbers), typeof(MazeRiddleController)).GetComponent<MazeRiddleController>();
    }

    /// <summary>
    /// Drops the leading n and parses the rest; an empty local makes Substring(1) throw, so it only
    /// works after a riddle has written that local.
    /// </summary>
    private static int Word(int local) => int.Parse(LocalVariables.GetStringValue(local).Substring(1));

    [Fact]
    public void ARiddleWritesItsNumbersAsWordsAndItsAnswer()
    {
        MazeRiddleController riddles = Riddles();
        riddles.gameObject.SendMessage("InitVars");
        // InitVars writes the word for 0 into locals 5 to 14.
        Assert.All(Enumerable.Range(5, 10), local => Assert.Equal("n0", LocalVariables.GetStringValue(local)));
        riddles.gameObject.SendMessage("CalcRiddleLevel1Riddle0");
        // Level 1 riddle 0 adds the first two numbers, and the first lies between 25 and 29.
        Assert.Equal(Word(5) + Word(6), LocalVariables.GetIntegerValue(15));
        Assert.InRange(Word(5), 25, 29);
    }

    /// <summary>
    /// Each row gives the answer as the constant plus each sign times the word in locals 5, 6 and
    /// on; Level2Riddle0 expects w5 + w6 + w7 + w8 - w9, and the level 3 rows have no signs, so
    /// their answer is the constant alone.
    /// </summary>
    [Theory]
    [InlineData("Level1Riddle1", 0, 1, 1)]
    [InlineData("Level1Riddle2", 1, 1)]
    [InlineData("Level1Riddle3", 1, 1)]
    [InlineData("Level2Riddle0", 0, 1, 1, 1, 1, -1)]
    [InlineData("Level2Riddle1", 1, 1, -1, 1)]
    [InlineData("Level2Riddle2", 0, 1, -1)]
    [InlineData("Level2Riddle3", 1, 1, 1, -1)]
    [InlineData("Level3Riddle0", 7)]
    [InlineData("Level3Riddle1", 32)]
    public void EachAnswerAgreesWithTheWordsAndLocal21KeepsTheRiddle(string riddle, int constant, params int[] signs)
    {
        MazeRiddleController riddles = Riddles();
        riddles.gameObject.SendMessage("CalcRiddle" + riddle);
        int answer = LocalVariables.GetIntegerValue(15);
        Assert.Equal(constant + signs.Select((sign, i) => sign * Word(5 + i)).Sum(), answer);
        // With local 21 set the second call must leave the planted -5 in local 15, so the riddle
        // keeps its answer instead of recalculating it.
        LocalVariables.SetBooleanValue(21, true);
        LocalVariables.SetIntegerValue(15, -5);
        riddles.gameObject.SendMessage("CalcRiddle" + riddle);
        Assert.Equal(-5, LocalVariables.GetIntegerValue(15));
    }

    [Fact]
    public void ANumberReadsAsItsDialogueOptionsWordCapitalised()
    {
        Line("IcelandRandomNumberDialogueOption (12)", "twelve");
        // Option 12 holds the word for twelve; passing true capitalises its first letter.
        Assert.Equal("Twelve", Add<MazeRiddleNumbers>("Numbers").GetNumberString(12, true));
    }

    [Fact]
    public void AMissingNumberIsEmptyAndALanguageOtherThan0IsTranslated()
    {
        // The line is stored under id 77; option 4 has no line, so its result is empty, and
        // language 2 makes the lookup use the translation keyed by id 77 and language 2.
        Line("IcelandRandomNumberDialogueOption (3)", "three", 77);
        MazeRiddleNumbers numbers = Add<MazeRiddleNumbers>("Numbers");
        Assert.Equal("", numbers.GetNumberString(4, true));
        KickStarter.runtimeLanguages.translations[(77, 2)] = "drei";
        Options.SetLanguage(2);
        Assert.Equal("drei", numbers.GetNumberString(3));
    }

    [Fact]
    public void ADoorStoresWhetherItIsCorrect()
    {
        MazeDoor door = Add<MazeDoor>("Door");
        door.Correct = true;
        // ValidateDoor copies Correct into global 183.
        door.ValidateDoor();
        Assert.True(GlobalVariables.GetBooleanValue(183));
    }

    private static MazeRandomDoors Doors()
    {
        MazeRandomDoors doors = Add<MazeRandomDoors>("RandomDoors");
        doors.Doors = Enumerable.Range(0, 3).Select(i => Obj("Door" + i, typeof(MazeDoor))).ToArray();
        for (int i = 0; i < 3; i++)
        {
            doors.Doors[i].GetComponent<MazeDoor>().DoorID = 10 + i;
            doors.Doors[i].GetComponent<MazeDoor>().DoorMarker = Obj("Marker" + i);
            doors.Doors[i].GetComponent<MazeDoor>().DoorMarker.transform.position = new Vector3(i, 5f);
        }
        // Door 0 is deactivated and local 17 preset to 9 before the first step, so the step shows
        // that only active doors count and that local 17 is reset to 0; IDs 10 to 12 and markers
        // at x 0 to 2, y 5 let later checks tell the doors apart.
        doors.Doors[0].SetActive(false);
        LocalVariables.SetIntegerValue(17, 9);
        Host.Step();
        return doors;
    }

    [Fact]
    public void TheSecondActiveDoorIsCorrectAndTheFirstWrong()
    {
        MazeRandomDoors doors = Doors();
        // EnabledDoorsId holds array indices, not DoorID values: 1 and 2 for the two active doors.
        Assert.Equal(new[] { 1, 2 }, doors.EnabledDoorsId);
        Assert.Equal(0, LocalVariables.GetIntegerValue(17));
        // Asking for the correct exit marks door 2 Correct and writes its DoorID, 12, into local
        // 17; the wrong exit is the other active door.
        Assert.Same(doors.Doors[2], doors.GetCorrectExit());
        Assert.True(doors.Doors[2].GetComponent<MazeDoor>().Correct);
        Assert.Equal(12, LocalVariables.GetIntegerValue(17));
        Assert.Same(doors.Doors[1], doors.GetWrongExit());
    }

    [Fact]
    public void ALetterOrbitsThePlayerOnWholePixelsWalksToItsTargetAndShrinksAndGrows()
    {
        // The orbit centre is the object named Guy; after three steps x must be a multiple of 0.01
        // and must have moved off Guy's 0.5.
        Obj("Guy").transform.position = new Vector3(0.5f, 0.25f);
        MazeCodePageLetter letter = Add<MazeCodePageLetter>("Letter");
        letter.a = letter.b = letter.Radius = 1f;
        letter.IsRotating = letter.isMoving = true;
        Host.Step(3);
        Vector3 position = letter.transform.position;
        Assert.Equal(System.Math.Round(position.x * 100), position.x * 100, 3);
        Assert.NotEqual(0.5f, position.x);
        // At WalkSpeed 100 a single step covers the whole distance to (2, 1).
        letter.WalkSpeed = 100f;
        letter.MoveToPoint(new Vector3(2f, 1f));
        Host.Step();
        Assert.Equal(new Vector3(2f, 1f), letter.transform.position);
        // With ShrinkAmount 0.25 the test expects scale 0.25 after Shrink and 1.25 after Grow,
        // five steps each.
        letter.ShrinkAmount = 0.25f;
        letter.StartCoroutine(letter.Shrink());
        Host.Step(5);
        Assert.Equal(0.25f, letter.transform.localScale.x);
        letter.StartCoroutine(letter.Grow());
        Host.Step(5);
        Assert.Equal(1.25f, letter.transform.localScale.x);
    }

    [Fact]
    public void SymbolsOrbitGuyAndGoToTheDoorsShrinkGrowShowAndHide()
    {
        // Guy has a SpriteRenderer here and Doors supplies the markers at y 5; local 15 = 65 is
        // the answer, expected as the sprite codepage_chars_065 and in global 186.
        Obj("Guy", typeof(SpriteRenderer));
        Doors();
        GameObject prefab = Host.Prefab("Letter", typeof(SpriteRenderer), typeof(MazeCodePageLetter), typeof(DynamicOrderingUsingSprite), typeof(Hotspot), typeof(PolygonCollider2D));
        prefab.tag = "AvrLetter";
        prefab.GetComponent<Hotspot>().useButtons.Add(new HotspotButton());
        prefab.GetComponent<MazeCodePageLetter>().a = prefab.GetComponent<MazeCodePageLetter>().b = 1f;
        prefab.GetComponent<MazeCodePageLetter>().ShrinkAmount = 0.5f;
        prefab.GetComponent<MazeCodePageLetter>().WalkSpeed = 100f;
        MazeCharCircleController circle = WithActionLists(Add<MazeCharCircleController>("Circle"));
        circle.LetterPrefab = prefab;
        circle.LettersNumber = 4;
        circle.SetClickedSymbolIDInteractions = Enumerable.Range(0, 4).Select(i => Add<Interaction>("Clicked" + i)).ToArray();
        LocalVariables.SetIntegerValue(15, 65);
        Host.Step();
        circle.StartCircle();
        Host.Step(3);
        // CorrectSymbolId indexes Letters; the correct letter's hotspot uses CorrectInteraction,
        // the others one of the four SetClickedSymbolIDInteractions.
        GameObject answer = circle.Letters[circle.CorrectSymbolId];
        Assert.Equal("codepage_chars_065", answer.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Same(circle.CorrectInteraction, answer.GetComponent<Hotspot>().useButtons[0].interaction);
        Assert.Equal(65, GlobalVariables.GetIntegerValue(186));
        GameObject other = circle.Letters.First(l => l != answer);
        Assert.Equal(other.GetComponent<SpriteRenderer>().sprite.name, other.GetComponent<MazeCodePageLetter>().letterSpriteName);
        Assert.Contains(other.GetComponent<Hotspot>().useButtons[0].interaction, circle.SetClickedSymbolIDInteractions);
        Assert.NotEqual(new Vector3(0f, 0f), other.transform.position);
        // Orbiting letters are expected at scale 1.5 with the prefab's ShrinkAmount of 0.5.
        Assert.Equal(1.5f, other.transform.localScale.x);
        // With local 16 set, MoveCorrectSymbol takes the answer to door 2's marker (2, 5); after
        // Disappear it keeps scale 1.5 with its collider and hotspot off, while the other letters
        // shrink to 0.5.
        LocalVariables.SetBooleanValue(16, true);
        circle.MoveCorrectSymbol();
        circle.Disappear();
        Host.Step(3);
        Assert.Equal(new Vector3(2f, 5f), answer.transform.position);
        Assert.False(answer.GetComponent<PolygonCollider2D>().enabled || answer.GetComponent<Hotspot>().IsOn());
        Assert.Equal((1.5f, 0.5f), (answer.transform.localScale.x, other.transform.localScale.x));
        // Local 3 = 1 sends Letters[1] to door 1's marker at (1, 5).
        LocalVariables.SetIntegerValue(3, 1);
        circle.MoveWrongSymbol();
        Host.Step(3);
        Assert.Equal(new Vector3(1f, 5f), circle.Letters[1].transform.position);
        circle.SetSymbolsInvisible();
        Assert.False(other.GetComponent<SpriteRenderer>().enabled);
        circle.SetSymbolsVisible();
        Assert.True(other.GetComponent<SpriteRenderer>().enabled && other.GetComponent<Hotspot>().IsOn());
        // AppearSingle finds these markers by name, so they are created just before the call;
        // letter 0 takes the answer's sprite, starts at the appear marker and targets the
        // disappear marker.
        Obj("Marker2D: SymbolAppear").transform.position = new Vector3(3f, 3f);
        Obj("Marker2D: SymbolDisappear").transform.position = new Vector3(3f, 4f);
        circle.AppearSingle();
        Assert.Equal("codepage_chars_065", circle.Letters[0].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(3f, 3f), circle.Letters[0].transform.position);
        Assert.Equal(new Vector3(3f, 4f), circle.Letters[0].GetComponent<MazeCodePageLetter>().TargetDestination);
    }
}
