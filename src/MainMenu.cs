using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Null reference exception error: don't forget to assign inspector elements

/* Main Menu handles:
 * Asking the user for the number of students
 * Loading the ID game scene (Scene 1)
*/
public class MainMenu : MonoBehaviour
{
    public TMP_InputField numStudentInput;
    public int numStudents = 4;
    public Button button, exit;


    /// <summary>
    /// Parses the field at start so a value is stored even before the button is pressed;
    /// non-numeric text throws.
    /// </summary>
    void Start()
    {
        /* Handle Input Student Number */
        numStudents = int.Parse(numStudentInput.text);
        PlayerPrefs.SetInt("numStudents", numStudents);

        button.onClick.AddListener(StartGame);
        exit.onClick.AddListener(QuitGame);
    }

    private void StartGame() {
        numStudents = int.Parse(numStudentInput.text);
        PlayerPrefs.SetInt("numStudents", numStudents);
        // Scene 1 is the grading scene that reads numStudents.
        SceneManager.LoadScene(1);
    }

    private void QuitGame() {
        Application.Quit();
    }

}
