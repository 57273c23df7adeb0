/*
 * Handlers for menu buttons: scene loads, level choice, audio toggles, Play Games screens and
 * pause. Pause keeps GameManager.isPaused and Time.timeScale in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuActions : MonoBehaviour {

    public void SetLevel(int lvl) {
        int oldLvl = GameManager.GetLevel();
        GameManager.SetLevel(lvl);

        // Find gives null when no active object has that name, and that recolour is then skipped.
        // The old button goes white and the new one green.
        GameObject go = GameObject.Find("Level " + oldLvl);
        if (go != null) {
            ColorBlock cb = go.GetComponent<Button>().colors;
            cb.normalColor = Color.white;
            go.GetComponent<Button>().colors = cb;
        }
        GameObject go2 = GameObject.Find("Level " + lvl);
        if (go2 != null) {
            ColorBlock cb = go2.GetComponent<Button>().colors;
            cb.normalColor = Color.green;
            go2.GetComponent<Button>().colors = cb;
        }

    }

    public void StartGame() {
        Application.LoadLevel("Game");
    }

    public void LevelSelect() {
        Application.LoadLevel("Levelselect");

    }

    public void Options() {
        Application.LoadLevel("Options");
    }

    public void MainMenu() {
		// Time.timeScale is global and survives the scene load, so a zero scale would otherwise
		// carry into the menu.
		if (GameManager.isPaused) {
			ResumeGame();
		}
        Application.LoadLevel("Mainmenu");
    }

    public void RestartLevel() {
        Application.LoadLevel("Game");
    }

    public void NextLevel() {
        // At the last level the player returns to level select instead of going past maxLevel.
        if (GameManager.GetLevel() >= GameManager.GetMaxLevel()) {
            Application.LoadLevel("Levelselect");
        } else {
            GameManager.SetLevel(GameManager.GetLevel()+1);
            Application.LoadLevel("Game");
        }
    }

    public void MuteMusic() {
        // The toggle shows sound being on, so muted is the inverse of isOn.
        GameManager.MuteMusic(!GameObject.Find("Music toggle").GetComponent<Toggle>().isOn);
    }

    public void MuteSoundEffects() {
        GameManager.MuteSoundEffects(!GameObject.Find("Sound Effects toggle").GetComponent<Toggle>().isOn);
    }

    public void ShowAchievements() {
        GooglePlayManager.ShowAchievements();
    }

    public void ShowLeaderboards() {
        GooglePlayManager.ShowLeaderboards();
    }

    public void PauseGame() {
		if (GameManager.isPaused) {
			return;
		}
        // A zero time scale halts Time.time and deltaTime-driven gameplay, and the isPaused guard
        // makes a second call do nothing.
        Time.timeScale = 0;
        GameManager.isPaused = true;
    }

    public void ResumeGame() {
        if (!GameManager.isPaused) {
            return;    
        }
        Time.timeScale = 1;
        GameManager.isPaused = false;
    }
}
