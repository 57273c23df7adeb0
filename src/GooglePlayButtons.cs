/*
 * Turns the attached button's normal colour green once Play Games sign-in succeeds, then stops
 * checking.
 */
using UnityEngine;
using UnityEngine.UI;

public class GooglePlayButtons : MonoBehaviour {
    
    private bool authenticated = false;
    void Update () {
        if (!authenticated) {
            if (GooglePlayManager.IsAuthenticated() ) {
                ColorBlock cb = GetComponent<Button>().colors;
                cb.normalColor = Color.green;
                GetComponent<Button>().colors = cb;
                authenticated = true;
            }
        }
    }
}
