/*
 * Generates random arithmetic riddles. Each CalcRiddle method draws operands, writes their result
 * to local integer 15, and stores the operands as number words in local string variables 5 to 14
 * through MazeRiddleNumbers. While local boolean 21 is true, nothing is redrawn and the current
 * riddle is kept. MazeCharCircleController later reads local integer 15 to choose the answer
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MazeRiddleController : MonoBehaviour
{
    // Variables
    private int RiddleVar0 = 5;
    private int RiddleVar1 = 6;
    private int RiddleVar2 = 7;
    private int RiddleVar3 = 8;
    private int RiddleVar4 = 9;
    private int RiddleVar5 = 10;
    private int RiddleVar6 = 11;
    private int RiddleVar7 = 12;
    private int RiddleVar8 = 13;
    private int RiddleVar9 = 14;

    /// <summary>
    /// Shared with MazeCharCircleController.SetSolution, which uses this value as a sprite index.
    /// </summary>
    private int RiddleSolutionVar = 15;

    // Methods
    private bool MustRandomizeRiddle()
    {
        return !AC.LocalVariables.GetBooleanValue(21);
    }

    private void CalcRiddleLevel1Riddle0()
    {
        if (!MustRandomizeRiddle()) return;

        // Randomize the vars and the solution
        int value0 = Random.Range(25, 30);
        // Integer Random.Range excludes its maximum: value0 is 25 to 29 and value1 is 2 to 5, so
        // the solution ranges from 27 to 34.
        int value1 = Random.Range(2, 6);

        int solution = value0 + value1;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value0);
        AssignVar(RiddleVar1, value1);
    }

    private void CalcRiddleLevel1Riddle1()
    {
        if (!MustRandomizeRiddle()) return;

        // The constant 7 is still written out as text; only the second operand's word is
        // capitalised.
        int value0 = 7;
        int value1 = Random.Range(2, 6);

        int solution = value0 + value1;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value0);
        AssignVar(RiddleVar1, value1, true);
    }

    private void CalcRiddleLevel1Riddle2()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = Random.Range(4, 8);
        // The 1 is never written out; only value0 is stored, capitalised, which gives solutions
        // from 5 to 8.
        int value1 = 1;

        int solution = value1 + value0;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value0, true);
    }

    private void CalcRiddleLevel1Riddle3()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = 1;
        // Nested ranges skew value1 low: the inner draw is 3 to 19 and the outer one goes from 2
        // up to one below it, so an inner 3 forces value1 = 2 and solution = 3. Only value1 is
        // written out.
        int value1 = Random.Range(2, Random.Range(3, 20));

        int solution = value0 + value1;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value1);
    }

    private void CalcRiddleLevel2Riddle0()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = Random.Range(3, 50);
        int value1 = Random.Range(11, 20);
        int value2 = Random.Range(2, 40);
        // value3 stays below value0, and value4 stays below value1 - 10; when value1 is 11, this
        // is Random.Range(1, 1), which returns 1.
        int value3 = Random.Range(2, value0);
        int value4 = Random.Range(1, value1 - 10);

        // The smallest possible result is 3 + 11 + 2 + 2 - 1 = 17; for example, 20 + 15 + 10 + 5 -
        // 3 gives 47.
        int solution = value0 + value1 + value2 + value3 - value4;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value0, true);
        AssignVar(RiddleVar1, value1);
        AssignVar(RiddleVar2, value2);
        AssignVar(RiddleVar3, value3);
        AssignVar(RiddleVar4, value4);
    }

    private void CalcRiddleLevel2Riddle1()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = 1;
        int value1 = Random.Range(5, 120);
        // value2 is at most value1 - 3. With value1 = 5 the draws can only yield 2, so the
        // solution is at least 1 + 5 - 2 + 2 = 6; the leading 1 is not written out.
        int value2 = Random.Range(2, Random.Range(2, value1 - 1));
        int value3 = Random.Range(2, 5);

        int solution = value0 + value1 - value2 + value3;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value1);
        AssignVar(RiddleVar1, value2, true);
        AssignVar(RiddleVar2, value3);
    }

    private void CalcRiddleLevel2Riddle2()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = Random.Range(10, 70);
        // value1 is at most value0 - 6, so the solution is at least 6; for example, 40 - 12 = 28.
        int value1 = Random.Range(2, Random.Range(2, value0 - 4));

        int solution = value0 - value1;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value0);
        AssignVar(RiddleVar1, value1);
    }

    private void CalcRiddleLevel2Riddle3()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = 1;
        int value1 = Random.Range(6, 12);
        int value2 = Random.Range(5, 12);
        // value3 is at most value1 - 3, which keeps the solution at least 1 + 6 + 5 - 3 = 9.
        int value3 = Random.Range(2, Random.Range(2, value1 - 1));

        int solution = value0 + value1 + value2 - value3;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);

        // Assign values for output
        AssignVar(RiddleVar0, value1);
        AssignVar(RiddleVar1, value2, true);
        AssignVar(RiddleVar2, value3);
    }

    private void CalcRiddleLevel3Riddle0()
    {
        if (!MustRandomizeRiddle()) return;

        // Level 3 riddles have fixed answers and write no operand text.
        int value0 = 7;
        int solution = value0;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);
    }

    private void CalcRiddleLevel3Riddle1()
    {
        if (!MustRandomizeRiddle()) return;

        int value0 = 32;
        int solution = value0;

        AC.LocalVariables.SetIntegerValue(RiddleSolutionVar, solution);
    }

    // Transform the given number in its textual representation, taking the value from the MazeRiddleNumbers
    // And refreshing the appropriate variable for output
    private void AssignVar(int varId, int value, bool ucFirst = false)
    {
        // Relies on a MazeRiddleNumbers on the same GameObject; a missing number word becomes an
        // empty string, and that empty string is stored.
        string text = transform.GetComponent<MazeRiddleNumbers>().GetNumberString(value, ucFirst);
        AC.LocalVariables.SetStringValue(varId, text);

        return;
    }

    private void InitVars()
    {
        // Trick to make first riddle works
        AssignVar(RiddleVar0, 0);
        // Seeds every operand variable with the word for 0, so no variable is unset before the
        // first riddle fills in its own.
        AssignVar(RiddleVar1, 0);
        AssignVar(RiddleVar2, 0);
        AssignVar(RiddleVar3, 0);
        AssignVar(RiddleVar4, 0);
        AssignVar(RiddleVar5, 0);
        AssignVar(RiddleVar6, 0);
        AssignVar(RiddleVar7, 0);
        AssignVar(RiddleVar8, 0);
        AssignVar(RiddleVar9, 0);
    }
}
