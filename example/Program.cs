// The start: does the engine's part. Builds the scenes, loads scene 0 and reads commands, one a line,
// from the script named on the command line or from standard input (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Set before Scenes.Start, so even the first scene is built and stepped with the platform reading
// as Android.
if (args.Contains("--android")) {
    Application.platform = RuntimePlatform.Android;
}
// The first argument other than the flag names the script; without one, commands come from
// standard input.
string script = args.FirstOrDefault(a => a != "--android");
TextReader input = script == null ? Console.In : new StreamReader(script);
SceneManager.sceneLoaded += name => Console.WriteLine("scene " + name);
Scenes.Start();

string line;
// Ends at the end of the input or once the game has quit; after a quit the remaining lines are not
// read.
while (!SceneManager.quit && (line = input.ReadLine()) != null) {
    // Splits off only the first word, so a name with spaces stays whole: "click Main menu" gives
    // the command click and the name "Main menu". A blank line gives no words at all.
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string rest = words.Length > 1 ? words[1] : "";
    try {
        switch (words.FirstOrDefault()) {
            case null:
                break;
            case "wait":
                Scenes.Wait(Number(rest));
                break;
            case "click":
                if (!Scenes.Click(rest)) {
                    Console.WriteLine("no active button or toggle named " + rest);
                }
                break;
            case "axis":
                // No frame runs here. A missing second number throws after Horizontal is already
                // set, so "axis 1" sets Horizontal to 1 and then reports the line as unreadable.
                Input.axes["Horizontal"] = Number(rest.Split(' ')[0]);
                Input.axes["Vertical"] = Number(rest.Split(' ')[1]);
                break;
            case "touch":
                Vector2 move = new Vector2(Number(rest.Split(' ')[0]), Number(rest.Split(' ')[1]));
                // One Moved touch lasting one frame, then exactly one 0.02-second step.
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = move, deltaTime = Scenes.Frame } };
                SceneManager.Step(Scenes.Frame);
                break;
            case "key":
                // Enum.Parse matches names case-sensitively; an unknown key name throws
                // ArgumentException, which is reported below.
                Input.keysDown.Add(Enum.Parse<KeyCode>(rest));
                SceneManager.Step(Scenes.Frame);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    } catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
        Console.WriteLine("cannot read: " + line);
    }
}
if (SceneManager.quit) {
    Console.WriteLine("quit");
}

// Invariant culture, so "0.5" reads the same under any system locale.
static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Show() {
    Console.WriteLine($"scene {SceneManager.sceneName}: level {GameManager.GetLevel()}, score {GameManager.GetScore()}, health {GameManager.GetHealth()}, torches {GameManager.GetTorches()}, wave {GameManager.GetCurrentWave()}/{GameManager.GetTotalWaves()}");
    // Templates made by Scenes.Prefab are taken out of this list, so they never show here.
    foreach (GameObject o in SceneManager.objects.Where(o => o.activeSelf)) {
        string state = string.Concat(
            o.GetComponent<Text>() is Text t ? $" text \"{t.text}\"" : "",
            o.GetComponent<Image>() is Image i ? $" image {i.sprite?.name} alpha {i.color.a:F2}" : "",
            o.GetComponent<Selectable>() is Selectable s ? $" {(s.interactable ? "enabled" : "disabled")} colour {s.colors.normalColor}" : "",
            o.GetComponent<Toggle>() is Toggle g ? (g.isOn ? " on" : " off") : "",
            o.GetComponent<AudioSource>()?.clip is AudioClip c ? " clip " + c.name : "",
            o.GetComponent<AudioSource>()?.lastOneShot is AudioClip shot ? " sound " + shot.name : "",
            o.GetComponent<Light>() is Light l ? $" spot angle {l.spotAngle:F1}" : "");
        // The cast drops z; Vector2 prints two decimals, so the player as first placed shows as
        // "(0.00, -4.00)".
        Console.WriteLine($"  {o.name} {(Vector2)o.transform.position}{state}");
    }
    // "Game Music" is made only in the Splash scene; when Find gives null, "none" is printed.
    AudioSource music = GameObject.Find("Game Music")?.GetComponent<AudioSource>();
    Console.WriteLine($"music {music?.clip?.name ?? "none"}{(AudioListener.pause ? " (AudioListener paused)" : "")}");
    PlayGamesPlatform play = PlayGamesPlatform.Instance;
    Console.WriteLine($"google play: signed in {GooglePlayManager.IsAuthenticated()}; unlocked [{string.Join(", ", play.unlocked)}]; " +
        $"steps [{string.Join(", ", play.steps)}]; best scores [{string.Join(", ", play.bestScores)}]; shown [{string.Join(", ", play.shown)}]");
}
