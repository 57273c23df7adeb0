// Replacement for the third-party PlayerPrefsX helper: an int array is kept through PlayerPrefs as
// its length under the key and one value a slot under "key_index", so it lasts as PlayerPrefs does.
using UnityEngine;

public static class PlayerPrefsX {
    /// <summary>An empty array when the key is missing.</summary>
    public static int[] GetIntArray(string key) {
        int[] values = new int[PlayerPrefs.GetInt(key)];
        for (int i = 0; i < values.Length; i++) {
            values[i] = PlayerPrefs.GetInt(key + "_" + i);
        }
        return values;
    }

    public static void SetIntArray(string key, int[] values) {
        PlayerPrefs.SetInt(key, values.Length);
        for (int i = 0; i < values.Length; i++) {
            PlayerPrefs.SetInt(key + "_" + i, values[i]);
        }
    }
}
