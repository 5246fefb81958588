/*
 * Fills one review panel from a graded test and sets viewed when its next button is clicked, which
 * GameManager waits for before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class StudentReviewLoader : MonoBehaviour
{

    public GameObject review;
    public Review reviewInfo;
    public bool viewed;
    public TextMeshProUGUI reviewName;
    public TextMeshProUGUI reviewText;
    public TextMeshProUGUI ratingText;

    public double testScore;

    public Button nextButton;

    void OnEnable() {
        this.viewed = false;
        nextButton.onClick.AddListener(NextReview);
    }
    public void Initialize(string studentName, double score) {
        reviewInfo.StudentName = studentName;
        reviewInfo.Score = score;
        
        reviewName.text = "Name: " + studentName;
        reviewInfo.CalculateRating();
        reviewText.text = reviewInfo.GenerateReview();
        // Truncates rather than rounds to two decimals: 3.14159 becomes 314.159, then 314, then
        // 3.14.
        ratingText.text = (Math.Truncate(100*reviewInfo.Rating)/100).ToString();
    }

    void NextReview() {
        this.viewed = true;
    }
}
