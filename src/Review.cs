/*
 * Turns a graded score into a rating between 0 and 5 and a canned review text for one student.
 * Callers set Score, call CalculateRating, then GenerateReview, and read Rating last, because
 * GenerateReview may reset it to 0. One Random is shared by all instances.
 */
using UnityEngine;
using System;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Review", order = 1)]
public class Review : ScriptableObject
{
    public string StudentName {get; set;}
    public string ReviewText{get; set;}
    public double Rating {get; set;}
    public double Score {get; set;}
    static System.Random rand = new System.Random();

    /// <summary>
    /// Rating depends on Score, so Score must be set first. Bands: 10 gives exactly 5, 9 to under
    /// 10 gives 4 to 5, 8 gives 3 to 4.5, 7 gives 2.75 to 4, 5 gives 2 to 5, below 5 gives 0 to
    /// 1.5.
    /// </summary>
    public double CalculateRating() {
        if (Score == 10) {
            Rating = 5;
        } else if (Score >= 9) {
            Rating = 4 + rand.NextDouble();
        } else if (Score >= 8) {
            Rating = rand.NextDouble() * 1.5 + 3;
        } else if (Score >= 7) {
            Rating = rand.NextDouble() * 1.25 + 2.75;
        } else if (Score >= 5) {
            Rating = rand.NextDouble() * 3 + 2;
        } else {
            Rating = rand.NextDouble() * 1.5 + 0.0;
        }

        // About one rating in five at or below 4 is bumped up by one, so it stays at most 5.
        // Example: Score 8 with a draw of 0.4 gives 3.6, and a second draw of 0.9 lifts it to 4.6.
        if (Rating <= 4 && rand.NextDouble() > 0.8) {
            Rating += 1;
        }

        return this.Rating;
    }

    /// <summary>
    /// Reads the Rating already stored, so CalculateRating must run first for the current Score.
    /// </summary>
    public string GenerateReview() {
        // The two fixed names return before the random draw, so their Rating is never reset to 0.
        if (StudentName == "Garou") {
            return "I will become a monster and change this broken world.";
        } else if (StudentName == "Iwaizumi") {
            return "I am truly glad I learned the art of the receive.";
        }

        // About one call in ten drops the comment and zeroes Rating, overriding what
        // CalculateRating produced.
        if (rand.NextDouble() > 0.9) {
            this.Rating = 0;
            return "This student has left no comment";
        } else if (this.Rating > 4) {
            return "Overall, the professor is very fair. The assignments and tests were creative, and really felt like I could express myself freely. I would definitely take a class with this professor again.";
        } else if (this.Rating > 3) {
            return "The workload can get hard sometimes, and some of the assignemnts haven't been exactly fair. However, a majority of the work is very decent. You are a good professor.";
        } else if (this.Rating > 2) {
            return "Honestly one of my more harder classes. It feels as if the work can be a bit unfair at times, since the open endedness of the work can cause us to completely miss the markand fail the assignment. You should be a bit easier on the grading.";
        } else if (this.Rating > 0) {
            return "Very difficult. The tests felt very unfair. Despite being open ended, with emphasis on \"freedom,\" it really seemed like there was only one right answer. There freedom of expression didn't really feel free at all. In the end, it was basically a \"How much can I suck up to the professor class.\"";
        } else {
            // Reached when Rating is exactly 0, for instance a below-5 score whose draw was 0 and
            // got no bonus.
            return "This student has left no comment";
        }
    }
}
