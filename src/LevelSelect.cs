/*
 * Locks level buttons whose prerequisite levels have no score, then selects level 1.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
    private int[] levelRequirements = new int[] {-1, -1, 1, 0, 0, 4, 3, 3, 7};
    // Use this for initialization
    void Start () {
        int[] highScores = GameManager.GetHighScores();
        List<int> tempList = highScores.ToList();
        // Dropping the survival entry at index 0 makes index i hold level i + 1.
        tempList.RemoveAt(0);
        highScores = tempList.ToArray();
        for (int i=0; i<highScores.Length; i++) {
            if (levelRequirements[i] >= 0) {
                // The first two levels of a world open if either of two earlier levels scored; a
                // world's third level needs one. Example: level 4 (requirement 0) opens if level 1
                // or 2 scored, and level 6 needs level 5.
                if ((i + 1) % 3 > 0 && highScores[levelRequirements[i]] <= 0 &&
                                highScores[levelRequirements[i]+1] <= 0) {
                    GameObject go = GameObject.Find("Level " + (i+1));
                    go.GetComponent<Button>().interactable = false;
                } else if	((i + 1) % 3 == 0 && highScores[levelRequirements[i]] <= 0) {
                    GameObject go = GameObject.Find("Level " + (i+1));
                    go.GetComponent<Button>().interactable = false;
                }
            }
        }
        GameManager.SetLevel(1);
    }

    // Update is called once per frame
    void Update () {

    }
}
