/*
 * These tests call Review and StudentInfo directly, outside the host, after CreateInstance has
 * sent OnEnable. They pin the rating range for each score and the review text for each name. One
 * test reads StudentInfo's private name list through reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ReviewTests
{
    [Fact]
    public void RatingFollowsTheScoreBands() {
        var review = ScriptableObject.CreateInstance<Review>();
        review.Score = 10;
        Assert.Equal(5, review.CalculateRating());
        review.Score = 4;
        // The check runs 50 times, so any single result outside 0 to 2.5 fails the test.
        for (int i = 0; i < 50; i++) {
            Assert.InRange(review.CalculateRating(), 0, 2.5);
        }
        foreach (double score in new[] { 8.0, 7.0 }) {
            review.Score = score;
            for (int i = 0; i < 50; i++) {
                Assert.InRange(review.CalculateRating(), 2.75, 5);
            }
        }
    }

    [Fact]
    public void ReviewTextFollowsTheNameThenTheRating() {
        var review = ScriptableObject.CreateInstance<Review>();
        review.StudentName = "Garou";
        // For these two names the text is fixed, with no rating set.
        Assert.Equal("I will become a monster and change this broken world.", review.GenerateReview());
        review.StudentName = "Iwaizumi";
        Assert.Equal("I am truly glad I learned the art of the receive.", review.GenerateReview());
        review.StudentName = "Kevin";
        review.Rating = 5;
        // With rating 5, this name may get either of two texts.
        Assert.Matches("very fair|no comment", review.GenerateReview());
    }

    [Fact]
    public void RandomNameIsOneOfTheStudents() {
        var info = ScriptableObject.CreateInstance<StudentInfo>();
        // The private "names" list is read directly so the test needs no public accessor.
        var names = (List<string>)typeof(StudentInfo).GetField("names", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(info);
        Assert.Contains(info.GetRandomName(), names);
    }
}
