/*
 * Checks the mine-sweeping scene on its 10 by 10 board through the scene objects alone. Each cell
 * n from 1 to 100 has a Bloc object holding its tag, text and renderer, and a clickable Cube named
 * with n - 1. The helpers rebuild the expected game from the tags: they count the mines around a
 * cell and work out, by breadth-first search, which cells a click on a blank should open. Each
 * test compares that with the cells whose renderer has been switched on, reading the layout from
 * the scene it has just started.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MinesweeperTests : SceneTest
{
    private static GameObject Bloc(int cell)
    {
        return GameObject.Find("Bloc" + cell);
    }

    /// <summary>The cells around cell 1..100, numbered row by row.</summary>
    private static IEnumerable<int> Neighbours(int cell)
    {
        // Cell 11 gives row 1, column 0. The bounds check then drops every position off the board
        // and the cell itself, which leaves 1, 2, 12, 21 and 22.
        int row = (cell - 1) / 10, column = (cell - 1) % 10;
        for (int r = row - 1; r <= row + 1; r++)
            for (int c = column - 1; c <= column + 1; c++)
                if (r >= 0 && r < 10 && c >= 0 && c < 10 && (r != row || c != column))
                    yield return r * 10 + c + 1;
    }

    private static bool Mine(int cell)
    {
        return Bloc(cell).tag == "Bomb";
    }

    private static int Count(int cell)
    {
        return Neighbours(cell).Count(Mine);
    }

    private static List<int> Opened()
    {
        // A cell counts as opened once its Bloc renderer is on. The list comes out in ascending
        // cell order, which the tests rely on when they compare it with sorted sets.
        return Enumerable.Range(1, 100).Where(c => Bloc(c).GetComponent<Renderer>().enabled).ToList();
    }

    /// <summary>What a click on the blank cell opens: its blank area and the area's border.</summary>
    private static HashSet<int> Area(int blank)
    {
        HashSet<int> area = new HashSet<int> { blank };
        Queue<int> next = new Queue<int>(area);
        // The order of the conditions matters. Mines are never added, and area.Add puts in every
        // new safe neighbour, numbered ones included, so the border joins the set. Only cells with
        // a count of 0 are queued to spread further. A cell already in the set fails Add and is
        // neither counted nor queued again.
        while (next.Count > 0)
            foreach (int cell in Neighbours(next.Dequeue()).Where(c => !Mine(c) && area.Add(c) && Count(c) == 0))
                next.Enqueue(cell);
        return area;
    }

    private static string Click(int cell)
    {
        // Cube objects are numbered from 0, so cell 1 is clicked as Cube (0).
        return Run("click Cube (" + (cell - 1) + ")");
    }

    [Fact]
    public void BoardHasTenMinesAndEveryOtherCellItsCount()
    {
        Program.Start("demineur");
        // There are exactly 10 mines. Every safe cell's tag then carries its count, and its text
        // shows that count, left empty for 0.
        Assert.Equal(10, Enumerable.Range(1, 100).Count(Mine));
        foreach (int cell in Enumerable.Range(1, 100).Where(c => !Mine(c)))
        {
            Assert.Equal("flag" + Count(cell), Bloc(cell).tag);
            Assert.Equal(Count(cell) == 0 ? string.Empty : Count(cell).ToString(), Bloc(cell).GetComponent<TextMesh>().text);
        }
        Assert.Empty(Opened());
    }

    [Fact]
    public void NumberedCellOpensAloneAndBlankCellOpensItsAreaAndBorder()
    {
        Program.Start("demineur");
        int blank = Enumerable.Range(1, 100).First(c => !Mine(c) && Count(c) == 0);
        HashSet<int> area = Area(blank);
        Click(blank);
        // The click opens exactly the computed area, and every cube in it except the clicked one's
        // is gone.
        Assert.Equal(area.OrderBy(c => c), Opened());
        Assert.All(area.Where(c => c != blank), c => Assert.Null(GameObject.Find("Cube (" + (c - 1) + ")")));

        // FirstOrDefault gives 0 when every numbered cell lies in the area. Cells start at 1, so 0
        // only means none, and the rest of the test is skipped.
        int numbered = Enumerable.Range(1, 100).FirstOrDefault(c => !Mine(c) && Count(c) > 0 && !area.Contains(c));
        if (numbered == 0)
            return;
        Click(numbered);
        Assert.Equal(area.Append(numbered).OrderBy(c => c), Opened());
    }

    [Fact]
    public void MineEndsTheRoundAndOpensTheBoard()
    {
        Program.Start("demineur");
        int mine = Enumerable.Range(1, 100).First(Mine);
        Click(mine);
        // Only the mine itself opens at once. The end screen appears between 1.9 s and 2.1 s after
        // the click, with every cell opened and the mines coloured red.
        Assert.Equal(new[] { mine }, Opened());
        Assert.DoesNotContain("GAME OVER", Run("wait 1.9"));
        string view = Run("wait 0.2");
        Assert.Contains("GameOver: GAME OVER", view);
        Assert.Contains("click: TryAgain_Button, Menu_Button", view);
        Assert.Equal(100, Opened().Count);
        Assert.All(Enumerable.Range(1, 100).Where(Mine), c => Assert.Equal(new Color(1f, 0f, 0f, 1f), Bloc(c).GetComponent<TextMesh>().color));
        Assert.Equal(0, PlayerPrefs.GetInt("PartiWin_minesweep"));
        // No win is recorded, and trying again gives a board with nothing opened.
        Assert.DoesNotContain("GAME OVER", Run("click TryAgain_Button"));
        Assert.Empty(Opened());
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(9, 2)]
    [InlineData(49, 3)]
    public void OpeningTheLastSafeCellByAClickWinsAndCountsTowardsTheTrophyTier(int storedWins, int tier)
    {
        PlayerPrefs.SetInt("PartiWin_minesweep", storedWins);
        // Needs a board where the last cell can be left for a click: a numbered cell with no blank
        // neighbour, which no opening area reaches.
        int last = 0;
        while (last == 0)
        {
            Program.Start("demineur");
            // A numbered safe cell whose neighbours are all mines or numbered cannot border a
            // blank, so no opening area adds it. Boards without such a cell are replaced by
            // starting the scene again.
            last = Enumerable.Range(1, 100).FirstOrDefault(c => !Mine(c) && Count(c) > 0 && Neighbours(c).All(n => Mine(n) || Count(n) > 0));
        }
        // Opening an area removes its cubes, so cells already opened that way are not clicked
        // again.
        foreach (int cell in Enumerable.Range(1, 100).Where(c => !Mine(c) && c != last))
            if (GameObject.Find("Cube (" + (cell - 1) + ")") != null)
                Click(cell);
        // WinTouch stays 0 while one safe cell is still closed.
        Assert.Equal(0, PlayerPrefs.GetInt("WinTouch"));
        Click(last);
        Assert.Contains("GameOver: BIEN        \t   \t\t     JOUÉ", Run("wait 2"));
        Assert.Equal(storedWins + 1, PlayerPrefs.GetInt("PartiWin_minesweep"));
        // Stored wins of 0, 9 and 49 become 1, 10 and 50 and give tiers 1, 2 and 3.
        Assert.Equal(tier, PlayerPrefs.GetInt("Trophee1to3_ms"));
        Assert.StartsWith("== Menu ==", Run("click Menu_Button"));
    }

    [Fact]
    public void OpeningTheLastSafeCellsByABlankCellsAreaWins()
    {
        Program.Start("demineur");
        int blank = Enumerable.Range(1, 100).First(c => !Mine(c) && Count(c) == 0);
        HashSet<int> area = Area(blank);
        foreach (int cell in Enumerable.Range(1, 100).Where(c => !Mine(c) && !area.Contains(c)))
            if (GameObject.Find("Cube (" + (cell - 1) + ")") != null)
                Click(cell);
        // Every safe cell outside the area is opened first, so this click finishes the board
        // through the blank's area.
        Click(blank);
        Assert.Contains("GameOver: BIEN        \t   \t\t     JOUÉ", Run("wait 2"));
        Assert.Equal(1, PlayerPrefs.GetInt("PartiWin_minesweep"));
    }
}
