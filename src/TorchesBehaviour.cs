using UnityEngine;
using UnityEngine.UI;

public class TorchesBehaviour : MonoBehaviour
{
    public Sprite[] sprites;
    private Image image;
    /// <summary>
    /// Starts at 3, so the sprite only changes once the count differs from 3.
    /// </summary>
    private int previousTorches = 3;

    // Use this for initialization
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.GetTorches() != previousTorches)
        {
            previousTorches = GameManager.GetTorches();
            // The torch count indexes sprites directly, so it needs an entry for every value from
            // 0 up.
            image.sprite = sprites[previousTorches];
        }
    }
}
