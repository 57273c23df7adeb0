/*
 * Shows GameManager's score in the attached Text and rewrites it only when the value changes. The
 * font size is scaled once at start by Screen.width / 540, so a 1080-wide screen doubles it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUpdater : MonoBehaviour
{
    private int lastScore;

    private float originalWidth = 540;

    // Use this for initialization
    void Start()
    {
        GetComponent<Text>().text = lastScore.ToString();

        GetComponent<Text>().fontSize = Mathf.RoundToInt(GetComponent<Text>().fontSize * (Screen.width / originalWidth));
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.GetScore() != lastScore)
        {
            lastScore = GameManager.GetScore();
            GetComponent<Text>().text = lastScore.ToString();
        }
    }
}
