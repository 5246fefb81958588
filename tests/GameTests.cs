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
    static string[] Play(string input) {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n');
    }

    [Fact]
    public void RoundGradesEachPaperThenShowsItsReview() {
        string[] lines = Play("2\n\n11\n8\n10\n\n\nq\n");
        string[] names = lines.Where(line => line.StartsWith("Name: ")).ToArray();
        Assert.Equal(6, names.Length);
        Assert.Equal(new[] { names[0], names[0], names[0], names[3] }, names.Take(4));
        Assert.Equal(new[] { names[0], names[3] }, names.Skip(4));
        Assert.Equal("Rating: 5", lines.Last(line => line.StartsWith("Rating: ")));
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
    public void LowScoreReviewNeverTakesTheHighRatingText() {
        string[] lines = Play("10\n" + string.Concat(Enumerable.Repeat("10\n1\n", 5)) + new string('\n', 10));
        string[] texts = lines.Where((line, i) => i + 1 < lines.Length && lines[i + 1].StartsWith("Rating: ")).ToArray();
        Assert.Equal(10, texts.Length);
        for (int i = 1; i < texts.Length; i += 2) {
            Assert.DoesNotContain("very fair", texts[i]);
        }
    }
}
