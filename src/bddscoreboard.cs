/*
 * Downloads the scoreboard when its Start runs and parses each row into a name and a time. It then
 * writes the five fastest times, with ranked names, into the Scores and Name_Ladder texts. Names
 * and times are kept in parallel arrays. A sorted copy of the times is matched back to the names
 * so that arr_tri_Pseudo lines up with arr_tri_score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class bddscoreboard : MonoBehaviour
{
    public UnityScript.Lang.Array arr_Pseudo = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array arr_tri_Pseudo = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array arr_Score = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array arr_tri_score = new UnityScript.Lang.Array();

    public virtual IEnumerator Start()
    {
        WWW scoreboardRequest = new WWW("http://scores.example/php_files/Unity_MGC/scoreboard.php");
        yield return scoreboardRequest;
        string responseBody = scoreboardRequest.text;
        char[] delimiterChars = {';'};
        // Rows are separated by ';'. A trailing separator yields an empty string, which the loop
        // skips.
        string[] rows = responseBody.Split(delimiterChars);
        int idStart;
        int pseudoStart;
        int scoreStart;
        string idValue;
        string pseudoValue;
        string scoreValue;
        int sortIndex;
        int innerIndex;
        int topIndex;
        for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
        {
            string rawRow = rows[rowIndex];
            if (rawRow == string.Empty)
                continue;
            idStart = rawRow.IndexOf("ID:");
            pseudoStart = rawRow.IndexOf("|Pseudo!");
            scoreStart = rawRow.IndexOf("*Scoreù");
            // The added offsets 3, 8 and 7 are the lengths of the markers, so each value is the
            // text between one marker and the next, and the score runs to the end of the row.
            idValue = rawRow.Substring(idStart + 3, pseudoStart - idStart - 3);
            pseudoValue = rawRow.Substring(pseudoStart + 8, scoreStart - pseudoStart - 8);
            scoreValue = rawRow.Substring(scoreStart + 7, rawRow.Length - scoreStart - 7);
            Debug.Log(scoreValue);
            // Rows with an empty score add neither a name nor a time, which keeps the parallel
            // arrays the same length.
            if (scoreValue != string.Empty)
            {
                arr_Pseudo.Push(pseudoValue);
                arr_Score.Push(UnityBuiltins.parseInt(scoreValue));
                arr_tri_score.Push(UnityBuiltins.parseInt(scoreValue));
            }
        }
        // For each sorted time that differs from the one before it, every name with that time is
        // appended, so tied names are added once, in their original row order. For example, rows
        // with times 300, 250 and 250 give sorted times 250, 250, 300, and names from the two 250
        // rows followed by the 300 row.
        arr_tri_score.sort();
        sortIndex = 0;
        if (sortIndex < arr_Score.length)
        {
            do
            {
                innerIndex = 0;
                if (innerIndex < arr_Score.length && (sortIndex == 0 || !RuntimeServices.EqualityOperator(arr_tri_score[sortIndex], arr_tri_score[sortIndex - 1])))
                {
                    do
                    {
                        if (RuntimeServices.EqualityOperator(arr_Score[innerIndex], arr_tri_score[sortIndex]))
                        {
                            arr_tri_Pseudo.Push(arr_Pseudo[innerIndex]);
                        }
                        innerIndex++;
                    }
                    while (innerIndex < arr_Score.length);
                }
                sortIndex++;
            }
            while (sortIndex < arr_Score.length);
        }
        topIndex = 0;
        // Shows at most five entries, or fewer if fewer rows had scores. Text is appended to
        // whatever the targets already hold, with ranks starting at 1.
        if (topIndex < arr_tri_score.length && topIndex < 5)
        {
            do
            {
                ((GUIText)GameObject.Find("Scores").GetComponent(typeof(GUIText))).text += arr_tri_score[topIndex] + "ms\n";
                ((GUIText)GameObject.Find("Name_Ladder").GetComponent(typeof(GUIText))).text += topIndex + 1 + ". " + arr_tri_Pseudo[topIndex] + "\n";
                topIndex++;
            }
            while (topIndex < arr_tri_score.length && topIndex < 5);
        }
    }

    public virtual void Main()
    {
    }
}
