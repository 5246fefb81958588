/*
 * Supplies random student names from a fixed list of sixteen that OnEnable rebuilds each time the
 * asset is enabled; GetReview ignores its score and only special-cases one name.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[CreateAssetMenu(fileName = "StudentInfo", menuName = "ScriptableObjects/StudentInfo", order = 1)]
public class StudentInfo : ScriptableObject
{
    List<string> names;
    List<string> reviews;
    static System.Random rand = new System.Random();

    void OnEnable() {
        names = new List<string>();
        names.Add("Iwaizumi");
        names.Add("Garou");
        names.Add("Kevin");
        names.Add("Veronica");
        names.Add("Joe");
        names.Add("Britney");
        names.Add("Mike");
        names.Add("Peter");
        names.Add("Jessie");
        names.Add("James");
        names.Add("Jacklyn");
        names.Add("Roselyn");
        names.Add("Jack");
        names.Add("Zack");
        names.Add("Morgan");
        names.Add("April");
        
        reviews = new List<string>();
    }

    /// <summary>
    /// One Random is shared by all calls, so calls close together still get different draws.
    /// Throws if names is empty.
    /// </summary>
    public string GetRandomName() {
        // Next excludes its upper bound, so index ranges from 0 to names.Count minus 1, here 0 to
        // 15.
        int index = rand.Next(names.Count);
        return names[index];
    }

    public string GetReview(int score, string name = "") {
        // Any other name, and any score, gets the same fixed text.
        if (name == "Garou") {
            return "I will become a monster";
        }
        return "bad";
    }
}
