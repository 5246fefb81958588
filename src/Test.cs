/*
 * Data asset for one test: student name, graded score and picture; Initialize is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[CreateAssetMenu(fileName = "Test", menuName = "ScriptableObjects/Test", order = 1)]
public class Test : ScriptableObject
{
    public string studentName;
    public double score;
    public Sprite house;

    public void Initialize(TestLoader loader) {

    }
}
