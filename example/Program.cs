// The console host: plays the Unity engine's part. It builds the menu (scene 0) and the grading scene
// (scene 1) in code, as their scene files would, runs the frames, shows the screen as text and types
// each line read into the field on screen.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static MainMenu menu;
    static GameManager game;

    public static void Main() {
        SceneManager.scenes[0] = Menu;
        SceneManager.scenes[1] = Grading;
        Application.isPlaying = true;
        SceneManager.LoadScene(0);
        while (Application.isPlaying) {
            SceneManager.RunFrame();
            TMP_InputField field = null;
            Button button;
            if (menu != null) {
                Console.WriteLine("Number of students (q to quit):");
                field = menu.numStudentInput;
                button = menu.button;
            } else if (game.tests.Count > 0 && game.tests[0].test.activeSelf && !game.tests[0].submitted) {
                TestLoader paper = game.tests[0];
                Console.WriteLine(paper.testName.text);
                Console.WriteLine("Picture: " + paper.testPicture.sprite.name);
                Console.WriteLine("Score (0-10):");
                field = paper.scoreField;
                button = paper.submitButton;
            } else if (game.reviews.Count > 0 && game.reviews[0].review.activeSelf && !game.reviews[0].viewed) {
                StudentReviewLoader review = game.reviews[0];
                Console.WriteLine(review.reviewName.text);
                Console.WriteLine(review.reviewText.text);
                Console.WriteLine("Rating: " + review.ratingText.text);
                Console.WriteLine("(Enter for next)");
                button = review.nextButton;
            } else {
                continue;
            }
            string line = Console.ReadLine();
            if (line == null) {
                return;
            }
            if (menu != null && line == "q") {
                button = menu.exit;
            } else if (field != null) {
                field.text = line;
            }
            Press(button);
        }
    }

    /// <summary>
    /// As the engine does, an exception in a button's code is logged and play goes on.
    /// </summary>
    static void Press(Button button) {
        try {
            button.onClick.Invoke();
        } catch (Exception e) {
            Console.WriteLine(e.Message);
        }
    }

    static GameObject[] Menu() {
        game = null;
        var gameObject = new GameObject();
        menu = gameObject.AddComponent<MainMenu>();
        menu.numStudentInput = gameObject.AddComponent<TMP_InputField>();
        menu.numStudentInput.text = "4";
        menu.button = gameObject.AddComponent<Button>();
        menu.exit = gameObject.AddComponent<Button>();
        return new[] { gameObject };
    }

    /// <summary>
    /// The GameManager with its two prefabs, each one GameObject that holds its script and its UI.
    /// </summary>
    static GameObject[] Grading() {
        menu = null;
        var paper = new GameObject();
        TestLoader test = paper.AddComponent<TestLoader>();
        test.test = paper;
        test.studentNames = ScriptableObject.CreateInstance<StudentInfo>();
        test.testInfo = ScriptableObject.CreateInstance<Test>();
        test.testName = paper.AddComponent<TextMeshProUGUI>();
        test.testPicture = paper.AddComponent<Image>();
        test.submitButton = paper.AddComponent<Button>();
        test.scoreField = paper.AddComponent<TMP_InputField>();

        var card = new GameObject();
        StudentReviewLoader review = card.AddComponent<StudentReviewLoader>();
        review.review = card;
        review.reviewInfo = ScriptableObject.CreateInstance<Review>();
        review.reviewName = card.AddComponent<TextMeshProUGUI>();
        review.reviewText = card.AddComponent<TextMeshProUGUI>();
        review.ratingText = card.AddComponent<TextMeshProUGUI>();
        review.nextButton = card.AddComponent<Button>();

        var gameObject = new GameObject();
        game = gameObject.AddComponent<GameManager>();
        game.testPrefab = test;
        game.reviewPrefab = review;
        return new[] { gameObject };
    }
}
