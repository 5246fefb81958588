/*
 * Each test feeds a whole session to the console host as text and checks what it printed. A blank
 * line goes to an empty score field or presses a review's next button, and "q" at the menu presses
 * exit. The checks read only the "Name: ", "Rating: " and "Number of students" lines, and
 * Application.isPlaying after the run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through example/'s host; one class, since the engine stand-in's state is static.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Main returns once Quit clears isPlaying or ReadLine hits the end of the input. Console is
    /// not restored afterwards.
    /// </summary>
    static string[] Play(string input) {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n');
    }

    [Fact]
    public void RoundGradesEachPaperThenShowsItsReview() {
        // Two students, then scores "", "11", "8" for the first paper and "10" for the second, two
        // Enters for the reviews, then "q" back at the menu.
        string[] lines = Play("2\n\n11\n8\n10\n\n\nq\n");
        string[] names = lines.Where(line => line.StartsWith("Name: ")).ToArray();
        Assert.Equal(6, names.Length);
        // The empty and out-of-range scores leave the first paper showing, so its name prints
        // three times before the second paper's name.
        Assert.Equal(new[] { names[0], names[0], names[0], names[3] }, names.Take(4));
        Assert.Equal(new[] { names[0], names[3] }, names.Skip(4));
        int last = Array.FindLastIndex(lines, line => line.StartsWith("Rating: "));
        // The last review is the paper scored 10; it must show Rating 5 unless its text is "no
        // comment".
        Assert.Equal(lines[last - 1].Contains("no comment") ? "Rating: 0" : "Rating: 5", lines[last]);
        Assert.Equal(2, lines.Count(line => line.StartsWith("Number of students")));
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void ExitAtTheMenuQuits() {
        string[] lines = Play("q\n");
        Assert.Single(lines, line => line.StartsWith("Number of students"));
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void ReviewTextMatchesTheRatingShown() {
        // Sixty papers scored 10 and 1 in turn, then one Enter per review.
        string[] lines = Play("60\n" + string.Concat(Enumerable.Repeat("10\n1\n", 30)) + new string('\n', 60));
        // Indexes of the lines just above each "Rating: " line, which are the review texts.
        int[] texts = Enumerable.Range(0, lines.Length - 1).Where(i => lines[i + 1].StartsWith("Rating: ")).ToArray();
        Assert.Equal(60, texts.Length);
        // Odd positions are the papers scored 1.
        for (int i = 1; i < texts.Length; i += 2) {
            Assert.DoesNotContain("very fair", lines[texts[i]]);
        }
        Assert.All(texts.Where(i => lines[i].Contains("no comment")), i => Assert.Equal("Rating: 0", lines[i + 1]));
    }
}
