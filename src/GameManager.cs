/*
 * Runs one grading session: builds one hidden test per student from the saved count, has the
 * player grade each in turn, then shows each resulting review, and finally loads scene 0. Both
 * lists act as queues consumed from the front.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Events;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public int numStudents;
    StudentInfo studentNames;
    string[] pictureNames;

    /* Prefabs */
    public TestLoader testPrefab;
    public List<TestLoader> tests;

    public StudentReviewLoader reviewPrefab;
    public List<StudentReviewLoader> reviews;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, in which case both loops are skipped and scene 0
        // loads at once.
        numStudents = PlayerPrefs.GetInt("numStudents");
        tests = new List<TestLoader>();
        reviews = new List<StudentReviewLoader>();

        System.Random rand = new System.Random();
        for (int i = 0; i < numStudents; i++) {
            TestLoader test = Instantiate(testPrefab);
            Test[] allTests = Resources.LoadAll<Test>("Tests");
            // This index picks both the Test asset and the sprite in TestLoader.Initialize, so
            // Sprites needs at least as many entries as Tests.
            int randomIndex = rand.Next(allTests.Length);
            test.Initialize(randomIndex);
            test.test.SetActive(false);
            tests.Add(test);
        }

        StartCoroutine(GameLoop());

    }

    IEnumerator GameLoop() {
        for (int i = 0; i < numStudents; i++) {
            yield return StartCoroutine(DuringGrading());
        }

        for (int i = 0; i < numStudents; i++) {
            yield return StartCoroutine(ShowReview());
        }

        SceneManager.LoadScene(0);

        yield return new WaitForSeconds(2);

    }

    IEnumerator DuringGrading() {
        var test = tests[0];
        test.test.SetActive(true);
        // Polls each frame until the loader's SaveScore accepts a score.
        while (!test.submitted) {
            yield return null;
        }

        StudentReviewLoader review = Instantiate(reviewPrefab);
        review.Initialize(test.studentName, test.testScore);
        review.review.SetActive(false);

        // Reviews are appended in grading order, so ShowReview later presents them in that same
        // order.
        reviews.Add(review);

        test.test.SetActive(false);
        tests.RemoveAt(0);
        
        yield return null;

    }

    IEnumerator ShowReview() {
        var review = reviews[0];
        review.review.SetActive(true);
        while (!review.viewed) {
            yield return null;
        }

        review.review.SetActive(false);
        reviews.RemoveAt(0);

        yield return null;

    }
}
