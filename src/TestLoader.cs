/*
 * Drives one test panel: on enable it draws a random student name and shows it, Initialize binds a
 * Test asset and its matching sprite by index, and the submit button stores a valid score and sets
 * submitted, which GameManager polls.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;


// Make sure entities exist in the inspector
public class TestLoader : MonoBehaviour
{
    public GameObject test;
    public StudentInfo studentNames;
    public Test testInfo;
    public bool submitted;

    /*UI Elements*/
    public TextMeshProUGUI testName;
    public string studentName;
    public double testScore;
    public Image testPicture;

    public Button submitButton;
    public TMP_InputField scoreField;

    void OnEnable() {
        this.submitted = false;
        string name = studentNames.GetRandomName();
        this.testName.text = "Name: " + name; 
        this.testInfo.studentName = name;
        this.studentName = name;

        submitButton.onClick.AddListener(SaveScore);
    }

    public void Initialize(int index) {

        Test[] allTests = Resources.LoadAll<Test>("Tests");
        this.testInfo = allTests[index];

        Sprite[] houseSprites = Resources.LoadAll<Sprite>("Sprites");
        this.testPicture.sprite = houseSprites[index];
    }

    /// <summary>
    /// Rejects empty, unparsable or out-of-range text by keeping submitted false; for example 7.5
    /// is accepted, while 11 or -1 leaves the panel waiting.
    /// </summary>
    void SaveScore() {
        // Input Score Validation (0 - 10)
        if (scoreField.text == "") {
            this.submitted = false;
            return;
        }
        double result;
        if (!double.TryParse(scoreField.text, out result) || result < 0 || result > 10) {
            this.submitted = false;
            return;
        }

        this.submitted = true;
        this.testScore = result;
        this.testInfo.score = result;
    }

}
