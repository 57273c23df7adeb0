using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, through the example's scenes.</summary>
public class JobTests : GameTest {
    static PlayGamesPlatform Service => PlayGamesPlatform.Instance;

    [Fact]
    public void SplashLoadsTheMenuAfterFiveSeconds() {
        // The constructor has already run one frame, so at 4.9 s in the splash still shows and by
        // 5.1 s the menu has loaded, which pins the switch to a 0.2 s window.
        Scenes.Wait(4.9f);
        Assert.Equal("Splash", SceneManager.sceneName);
        Scenes.Wait(0.2f);
        Assert.Equal("Mainmenu", SceneManager.sceneName);
    }

    [Fact]
    public void MenuButtonsLeadOn() {
        Load("Mainmenu");
        Assert.Equal("Options", Press("Options"));
        Assert.Equal("Mainmenu", Press("Back"));
        Assert.Equal("Levelselect", Press("Play"));
        Assert.Equal("Game", Press("Play"));
        Load("Gameover");
        Assert.Equal("Game", Press("Restart"));
        // Next level from level 4 is expected to play level 5, while from level 9 it goes back to
        // level select.
        GameManager.SetLevel(4);
        Load("Finishedlevel");
        Assert.Equal("Game", Press("Next level"));
        Assert.Equal(5, GameManager.GetLevel());
        GameManager.SetLevel(9);
        Load("Finishedlevel");
        Assert.Equal("Levelselect", Press("Next level"));
    }

    [Fact]
    public void LevelSelectLocksHighlightsAndFadesToTheWorld() {
        // With a score saved only for level 1, exactly levels 1, 2, 4 and 5 are expected to be
        // pressable, and pressing the locked level 3 leaves the level at 1.
        GameManager.SaveScore(1, 100);
        Load("Levelselect");
        Assert.Equal(new[] { 1, 2, 4, 5 }, Enumerable.Range(1, 9).Where(i => Get<Button>("Level " + i).interactable));
        Press("Level 3");
        Assert.Equal(1, GameManager.GetLevel());
        Press("Level 5");
        Press("Level 4");
        Assert.Equal(4, GameManager.GetLevel());
        // Pressing a second level moves the green highlight to it and returns the first to white.
        Assert.Equal(Color.white, Get<Button>("Level 5").colors.normalColor);
        Assert.Equal(Color.green, Get<Button>("Level 4").colors.normalColor);
        // After 3.5 s the background is expected to have faded fully in on the chosen world's
        // sprite.
        Scenes.Wait(3.5f);
        Assert.Equal("Fields", Get<Image>("Background").sprite.name);
        Assert.True(Get<Image>("Background").color.a >= 1);
        Press("Survival");
        Assert.Equal(0, GameManager.GetLevel());
    }

    [Fact]
    public void SoundSettingsAreSavedAppliedAndKeptAfterARestart() {
        Load("Options");
        Press("Music toggle");
        Press("Sound Effects toggle");
        Assert.True(AudioListener.pause);
        // Restarting keeps the prefs file that the constructor chose, so the toggled-off settings
        // must be read back: audio paused and both toggles off.
        Scenes.Start();
        Scenes.Wait(Scenes.Frame);
        Assert.True(AudioListener.pause);
        Load("Options");
        Assert.False(Get<Toggle>("Music toggle").isOn);
        Assert.False(Get<Toggle>("Sound Effects toggle").isOn);
        Play(1, quiet: true);
        GameObject tadpole = Spawn(1, 0, 0);
        // A tadpole with zero speed at the ship's x dies within a second, and with effects off
        // neither it nor the player is expected to have played a one-shot.
        tadpole.GetComponent<TadpoleBehaviour>().speed = 0;
        Scenes.Wait(1);
        Assert.True(tadpole.GetComponent<EnemyBehaviour>().IsKilled());
        Assert.Null(tadpole.GetComponent<AudioSource>().lastOneShot);
        Assert.Null(Get<AudioSource>("player").lastOneShot);
    }

    [Fact]
    public void ALevelPlaysItsWavesToFinishedLevel() {
        GooglePlayManager.Authenticate();
        Play(1);
        Get<PlayerBehaviour>("player").invincible = true;
        WaitUntil(() => GameManager.GetCurrentWave() == 1, 4);
        float cleared = 0;
        WaitUntil(() => {
            if (GameManager.GetCurrentWave() == 2) {
                return true;
            }
            // cleared holds the time at which the field first became empty and drops back to 0
            // while enemies remain, so the assertion below expects the next wave 3 s after the
            // last enemy of wave 1 went.
            cleared = !GameManager.NoMoreEnemies() ? 0 : cleared > 0 ? cleared : Time.time;
            return false;
        }, 30);
        Assert.InRange(Time.time - cleared, 2.9f, 3.1f);
        // Wave 2 is expected to set three tadpoles in a V: x of -1.41, 0 and 1.41, with the middle
        // one 2 units higher.
        Assert.Equal(new[] { "(-1.41, 5.00)", "(0.00, 7.00)", "(1.41, 5.00)" },
            Named("Tadpole(Clone)").OrderBy(o => o.transform.position.x).Select(o => ((Vector2)o.transform.position).ToString()));
        WaitUntil(() => GameManager.GetCurrentWave() == 5, 90);
        // Light angle and music are sampled at wave 5 and a second later, expecting the boss music
        // and a widening spotlight.
        float angle = Get<Light>("player").spotAngle;
        Scenes.Wait(1);
        Assert.Equal("Forest boss music", Get<AudioSource>("Game Music").clip.name);
        Assert.True(Get<Light>("player").spotAngle > angle);
        WaitUntil(() => SceneManager.sceneName == "Finishedlevel", 90);
        int score = GameManager.GetScore();
        Assert.True(score > 500);
        // High scores are indexed by level, so level 1's best is at [1].
        Assert.Equal(score, GameManager.GetHighScores()[1]);
        Assert.Equal(score, Service.bestScores[GooglePlayServiceIDs.leaderboard_world_1__easy]);
    }

    [Fact]
    public void TheShipFollowsKeysAndTouchAndStaysOnScreen() {
        Play(1, quiet: true);
        Transform ship = GameObject.Find("player").transform;
        Animator animator = Get<Animator>("player");
        Input.axes["Horizontal"] = 1;
        Scenes.Wait(0.2f);
        // Holding right for 0.2 s moves the ship about one unit. After a further second it must
        // sit at 2.8125, so it stops there instead of moving on.
        Assert.InRange(ship.position.x, 0.8f, 1.05f);
        Assert.True(animator.GetBool("isTurningRight"));
        Scenes.Wait(1);
        Assert.Equal(2.8125f, ship.position.x, 0.001f);
        Input.axes["Horizontal"] = 0;
        Scenes.Wait(Scenes.Frame);
        Assert.False(animator.GetBool("isTurningRight"));
        Application.platform = RuntimePlatform.Android;
        // On Android a touch dragged 100 pixels left in one frame moves the ship from 2.8125 to
        // 0.8125, two units, and sets the left-turn flag.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-100, 0), deltaTime = Scenes.Frame } };
        SceneManager.Step(Scenes.Frame);
        Assert.Equal(0.8125f, ship.position.x, 0.001f);
        Assert.True(animator.GetBool("isTurningLeft"));
    }

    [Fact]
    public void VolleysEveryShootingDelayDamageKillAndScore() {
        Play(1, quiet: true);
        Scenes.Wait(0.6f);
        // Bullets from successive volleys are expected 2.4 to 2.8 units apart in height, which
        // ties the gap to the shooting delay and the bullet speed.
        float[] heights = Named("Bullet(Clone)").Select(b => b.transform.position.y).OrderBy(y => y).ToArray();
        Assert.True(heights.Length >= 2);
        Assert.All(heights.Zip(heights.Skip(1), (low, high) => high - low), gap => Assert.InRange(gap, 2.4f, 2.8f));
        Assert.Equal("Shot", Get<AudioSource>("player").lastOneShot.name);
        // Kind 7 held still takes bullets for a second, keeping health between 1 and 7 and scoring
        // nothing until it dies, which then gives 80 points shown in the score text.
        GameObject magmassive = Spawn(7, 0, 0);
        magmassive.GetComponent<MagmassiveBehaviour>().speed = 0;
        EnemyBehaviour enemy = magmassive.GetComponent<EnemyBehaviour>();
        Scenes.Wait(1);
        Assert.InRange(enemy.health, 1, 7);
        Assert.Equal(0, GameManager.GetScore());
        WaitUntil(enemy.IsKilled, 2);
        // The extra frame lets the score text catch up with the kill before it is read.
        Scenes.Wait(Scenes.Frame);
        Assert.Equal(80, GameManager.GetScore());
        Assert.Equal("80", Get<Text>("Score").text);
    }

    [Fact]
    public void HitsTakeTorchesThenHealthUntilGameOver() {
        Play(1, quiet: true);
        GameObject player = GameObject.Find("player");
        LightMode lightMode = player.GetComponent<LightMode>();
        // The first hit takes one of the three torches and lowers minLightRange to 80; a bullet
        // from kind 6 and a bone from kind 4 then take the last two, leaving health 3 and range
        // 40.
        Spawn(1, 0, -4);
        Scenes.Wait(0.1f);
        Assert.Equal(2, GameManager.GetTorches());
        Assert.Equal(80, lightMode.minLightRange);
        Spawn(spawner.enemies[5].GetComponent<FlyingMonsterBehaviour>().bullet, 0, -4);
        Scenes.Wait(0.1f);
        Spawn(spawner.enemies[3].GetComponent<SkellterBehaviour>().bone, 0, -4);
        Scenes.Wait(0.1f);
        Assert.Equal(0, GameManager.GetTorches());
        Assert.Equal(3, GameManager.GetHealth());
        Assert.Equal(40, lightMode.minLightRange);
        Assert.Equal("Torches 0", Get<Image>("Torches").sprite.name);
        // After 25 s with no torches the spotlight is expected to have settled at the minimum
        // range of 40.
        Scenes.Wait(25);
        Assert.Equal(40, player.GetComponent<Light>().spotAngle);
        Spawn(1, 0, -4);
        Scenes.Wait(0.1f);
        Assert.Equal(2, GameManager.GetHealth());
        Assert.Equal("Lives 2", Get<Image>("Lives").sprite.name);
        // Health 2 and two more hits end the run in Gameover.
        Spawn(1, 0, -4);
        Scenes.Wait(0.1f);
        Spawn(1, 0, -4);
        Scenes.Wait(0.1f);
        Assert.Equal("Gameover", SceneManager.sceneName);
    }

    [Fact]
    public void PowerupsFallAndGiveSpreadAndLight() {
        Play(1, quiet: true);
        float start = Time.time;
        Transform ship = GameObject.Find("player").transform;
        // The first spread powerup is expected about 10 s into the level. Moving the ship under it
        // must switch on spread shot, shown by the buff icon and by bullets with three distinct x
        // speeds.
        WaitUntil(() => Named("Spread powerup(Clone)").Length == 1, 11);
        Assert.InRange(Time.time - start, 9.9f, 10.1f);
        float first = Time.time;
        ship.position = new Vector3(Named("Spread powerup(Clone)")[0].transform.position.x, -4, 0);
        WaitUntil(() => Get<PlayerBehaviour>("player").spreadShotActive, 6);
        Scenes.Wait(0.6f);
        Assert.Equal(1, Get<Image>("Spread buff").color.a);
        Assert.Equal(3, Named("Bullet(Clone)").Select(b => Mathf.RoundToInt(b.GetComponent<Rigidbody2D>().velocity.x)).Distinct().Count());
        // With the ship inactive nothing collects the next powerup, which must fall 15 to 25 s
        // after the first.
        ship.gameObject.SetActive(false);
        WaitUntil(() => Named("Spread powerup(Clone)").Length == 1, 25);
        Assert.InRange(Time.time - first, 15, 25);

        // Replaying resets the buff icon, so the spread shot does not carry over between levels.
        Play(1, quiet: true);
        Assert.Equal(0, Get<Image>("Spread buff").color.a);
        ship = GameObject.Find("player").transform;
        GameManager.ChangeTorches(-1);
        // Kind 8 held in the ship's column gives the light powerup, which restores torches to 3
        // and range to 100 and is expected to end within 10.5 s.
        Spawn(8, ship.position.x, 0).GetComponent<TadpoleBehaviour>().speed = 0;
        WaitUntil(() => GameManager.isLightPowerupActive, 5);
        Assert.Equal(3, GameManager.GetTorches());
        Assert.Equal(100, ship.GetComponent<LightMode>().minLightRange);
        float angle = ship.GetComponent<Light>().spotAngle;
        Scenes.Wait(1);
        Assert.True(ship.GetComponent<Light>().spotAngle > angle);
        Assert.Equal(1, Get<Image>("Light buff").color.a);
        Scenes.Wait(9.5f);
        Assert.False(GameManager.isLightPowerupActive);
        Assert.Equal(0, Get<Image>("Light buff").color.a);
    }

    [Fact]
    public void EachEnemyKindMovesItsOwnWay() {
        Play(1, quiet: true);
        // A huge shooting delay and invincibility keep the ship from killing or being killed, so
        // only enemy movement is measured.
        Get<PlayerBehaviour>("player").shootingDelay = 100;
        Get<PlayerBehaviour>("player").invincible = true;
        Vector2 ship = GameObject.Find("player").transform.position;
        GameObject tadpole = Spawn(1, -2, 3), tilps = Spawn(2, 2, 3), smog = Spawn(3, -1, 3), skellter = Spawn(4, 1, 4);
        GameObject straight = Spawn(5, 0, 6);
        Spawn(4, 0, 4);
        // Kind 5 is spawned twice: one is expected to fall straight at x 0, while the other turns
        // and reaches the ship's starting point.
        GameObject sneaker = Spawn(5, -1, 6), flyer = Spawn(6, -1.5f, 4), magmassive = Spawn(7, -2, 0), jawClaw = Spawn(9, 2, 0);
        Scenes.Wait(1);
        // Tadpole and kind 9 are each expected to fall 2 units in one second.
        Assert.Equal(3 - 2, tadpole.transform.position.y, 1);
        Assert.Equal(0 - 2, jawClaw.transform.position.y, 1);
        // A velocity forced on kind 7 is expected to be back to (0, -0.5) after one frame.
        magmassive.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 1);
        Scenes.Wait(Scenes.Frame);
        Assert.Equal(new Vector2(0, -0.5f), magmassive.GetComponent<Rigidbody2D>().velocity);
        Assert.NotEqual(0, sneaker.transform.rotation.z);
        WaitUntil(() => ((Vector2)sneaker.transform.position - ship).magnitude < 0.1f, 2);
        WaitUntil(() => straight.transform.position.y < -5.4f, 2);
        Assert.Equal(0, straight.transform.position.x);
        WaitUntil(() => Named("Enemy bullet(Clone)").Length > 0, 4);
        Assert.InRange(flyer.transform.position.x, 0.5f, 2.3f);
        Assert.InRange(flyer.transform.position.y, 2.4f, 3.6f);

        // Only kind 2 sat near x 2, so the two tadpoles expected there come from its destruction,
        // and destroying kind 3 must leave exactly one Toxin.
        UnityEngine.Object.Destroy(tilps);
        UnityEngine.Object.Destroy(smog);
        Scenes.Wait(Scenes.Frame);
        Assert.Equal(2, Named("Tadpole(Clone)").Count(t => Mathf.Abs(t.transform.position.x - 2) < 0.5f));
        Assert.Single(Named("Toxin(Clone)"));

        WaitUntil(() => Named("Bone(Clone)").Length == 2, 2);
        // The kind 4 at x 0 throws a bone straight down, and the one at x 1 throws its bone off
        // that line.
        GameObject bone = Named("Bone(Clone)").Single(b => b.transform.position.x != 0);
        GameObject downward = Named("Bone(Clone)").Single(b => b.transform.position.x == 0);
        // The player moves away, but nearest is measured to the ship's old position, so the aimed
        // bone must still pass within 0.6 of where the ship was.
        GameObject.Find("player").transform.position = new Vector3(-2.5f, -4, 0);
        float nearest = float.MaxValue, lowest = 0;
        WaitUntil(() => {
            nearest = System.Math.Min(nearest, ((Vector2)bone.transform.position - ship).magnitude);
            lowest = System.Math.Min(lowest, downward.transform.position.y);
            return !SceneManager.objects.Contains(bone) && !SceneManager.objects.Contains(downward);
        }, 4);
        Assert.True(nearest < 0.6f);
        Assert.True(lowest < -5.2f);
        Assert.Equal(0, downward.transform.position.x);
    }

    [Fact]
    public void BossesComeIntoViewAndAttack() {
        Play(1, quiet: true);
        // With the player inactive nothing shoots the bosses, so their own movement and attacks
        // are what the waits measure.
        GameObject.Find("player").SetActive(false);
        GameObject jawBoss = Spawn(10, 0, 6);
        // Kind 10 must fire two nipple shots, sit below y 5 by its half height, drift past x 1.66
        // and then fire three enemy bullets.
        WaitUntil(() => Named("Nipple shot(Clone)").Length == 2, 3);
        Assert.True(jawBoss.transform.position.y + 0.75f < 5);
        WaitUntil(() => jawBoss.transform.position.x > 1.66f, 3);
        WaitUntil(() => Named("Enemy bullet(Clone)").Length == 3, 2);
        UnityEngine.Object.Destroy(jawBoss);

        GameObject body = Spawn(11, 0, 6);
        Transform left = Spawn(12, -1.4f, 5).transform, right = Spawn(13, 1.4f, 5).transform;
        Vector2 home = left.position;
        bool rightWithdrew = false;
        // Watch records whether the right arm ever passes x 5.5 while each wait for the left arm
        // runs.
        bool Watch(bool done) {
            rightWithdrew |= right.position.x > 5.5f;
            return done;
        }
        // The left arm of kind 11 is expected to drop to y -1 while the body stops below 4, sweep
        // out past -5.5, return to the middle and go home.
        WaitUntil(() => Watch(Mathf.Abs(left.position.y + 1) < 0.05f), 7);
        Assert.Equal(new Vector2(0, 0), body.GetComponent<Rigidbody2D>().velocity);
        Assert.True(body.transform.position.y < 4);
        WaitUntil(() => Watch(left.position.x < -5.5f), 4);
        WaitUntil(() => Watch(Mathf.Abs(left.position.x) < 0.1f), 3);
        WaitUntil(() => Watch(((Vector2)left.position - home).magnitude < 0.05f), 6);
        Assert.True(rightWithdrew);
        UnityEngine.Object.Destroy(body);

        GameObject abbadon = Spawn(14, 0, 6);
        // Kind 14 is expected to fire a downward deathwave and downward enemy bullets once it is
        // below y 5 by its half height.
        WaitUntil(() => Named("Deathwave(Clone)").Length == 1, 8);
        Scenes.Wait(2 * Scenes.Frame);
        Assert.True(abbadon.transform.position.y + 0.75f < 5);
        Assert.True(Named("Deathwave(Clone)")[0].GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.Contains(Named("Enemy bullet(Clone)"), b => b.GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void SurvivalPlaysRandomWavesWithoutBossesAndEndsAsAWin() {
        GooglePlayManager.Authenticate();
        Play(0);
        PlayerBehaviour player = Get<PlayerBehaviour>("player");
        player.invincible = true;
        // Survival reports 9999 waves, and the loop clears every enemy so each next wave comes
        // within 4 s with no boss among the objects.
        Assert.Equal(9999, GameManager.GetTotalWaves());
        string[] bosses = { "JawBoss(Clone)", "Conflagrator(Clone)", "Abbadon(Clone)" };
        for (int wave = 1; wave <= 41; wave++) {
            // Checked before each wave is awaited, so the survivor achievement must stay locked
            // until wave 41 has come.
            Assert.DoesNotContain("ACHIEVEMENT_ID_SURVIVOR", Service.unlocked);
            WaitUntil(() => GameManager.GetCurrentWave() == wave, 4);
            Assert.DoesNotContain(SceneManager.objects, o => bosses.Contains(o.name));
            foreach (GameObject enemy in SceneManager.objects.Where(o => o.GetComponent<EnemyBehaviour>() != null)) {
                UnityEngine.Object.Destroy(enemy);
            }
        }
        Assert.Contains("ACHIEVEMENT_ID_SURVIVOR", Service.unlocked);
        player.invincible = false;
        // With no torches and one health, a single tadpole hit ends survival in Finishedlevel
        // rather than Gameover, saving the score at index 0 and on the survival board.
        GameManager.ChangeTorches(-3);
        GameManager.SetHealth(1);
        GameManager.ChangeScore(150);
        int score = GameManager.GetScore();
        Spawn(1, 0, -4);
        WaitUntil(() => SceneManager.sceneName == "Finishedlevel", 1);
        Assert.Equal(score, GameManager.GetHighScores()[0]);
        Assert.Equal(score, Service.bestScores["LEADERBOARD_ID_SURVIVAL"]);
    }

    [Fact]
    public void FinishedLevelShowsTheScoresAndUnlocksByLevelKind() {
        GooglePlayManager.Authenticate();
        // A saved 500 beats this run's 300, so the high score text stays 500.
        GameManager.SaveScore(8, 500);
        GameManager.SetLevel(8);
        GameManager.Reset();
        GameManager.ChangeScore(300);
        GameManager.WinGame();
        Scenes.Wait(2 * Scenes.Frame);
        Assert.Equal("Finishedlevel", SceneManager.sceneName);
        Assert.Equal("300", Get<Text>("YourScore").text);
        Assert.Equal("500", Get<Text>("HighScore").text);
        // Winning level 8 is expected to unlock placeholders 1 and 4, and winning level 4 adds
        // placeholder 2.
        Assert.Equal(new[] { "ACHIEVEMENT_ID_PLACEHOLDER_1", "ACHIEVEMENT_ID_PLACEHOLDER_4" }, Service.unlocked.OrderBy(a => a));
        GameManager.SetLevel(4);
        Assert.Equal("Game", Press("Restart"));
        GameManager.WinGame();
        Scenes.Wait(2 * Scenes.Frame);
        Assert.Contains("ACHIEVEMENT_ID_PLACEHOLDER_2", Service.unlocked);
    }

    [Fact]
    public void PauseStopsTimeAndResumeOrMenuRestartIt() {
        // isPaused is a static flag, so it is cleared here before playing.
        GameManager.isPaused = false;
        Play(1, quiet: true);
        Assert.Null(GameObject.Find("Resume"));
        Press("Pause");
        float time = Time.time;
        // While paused, a whole second of frames leaves Time.time unchanged.
        Scenes.Wait(1);
        Assert.Equal(time, Time.time);
        Assert.NotNull(GameObject.Find("Menu"));
        Press("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("Resume"));
        Press("Pause");
        // Going to the menu from pause must leave timeScale at 1 and the pause flag cleared.
        Assert.Equal("Mainmenu", Press("Menu"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameManager.isPaused);
    }

    [Fact]
    public void GooglePlaySignsInAtTheMenuAndReportsOnlyWhenSignedIn() {
        // With sign-in refused, none of these calls reaches the service and the button stays
        // white.
        Service.signInRefused = true;
        GooglePlayManager.Authenticate();
        Load("Mainmenu");
        Press("Achievements");
        GooglePlayManager.UnlockAchievement("ACHIEVEMENT_ID_SURVIVOR");
        GooglePlayManager.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_3");
        GooglePlayManager.SetLevelScore(5, 120);
        Assert.Empty(Service.shown);
        Assert.Empty(Service.unlocked);
        Assert.Empty(Service.steps);
        Assert.Empty(Service.bestScores);
        Assert.Equal(Color.white, Get<Button>("Achievements").colors.normalColor);

        Service.signInRefused = false;
        // Reloading the menu signs in again, and once signed in both buttons turn green and
        // reports go through.
        Load("Mainmenu");
        Assert.Equal(Color.green, Get<Button>("Achievements").colors.normalColor);
        Assert.Equal(Color.green, Get<Button>("Leaderboards").colors.normalColor);
        Press("Achievements");
        Press("Leaderboards");
        Assert.Equal(new[] { "achievements", "leaderboards" }, Service.shown);
        GooglePlayManager.SetLevelScore(5, 120);
        Assert.Equal(120, Service.bestScores[GooglePlayServiceIDs.leaderboard_world_2__medium]);
    }

    [Fact]
    public void GameMusicLivesAcrossScenesAndChangesOnlyForANewClip() {
        GameObject music = GameObject.Find("Game Music");
        AudioSource source = music.GetComponent<AudioSource>();
        Load("Mainmenu");
        Assert.Equal("Menu music", source.clip.name);
        Assert.True(source.isPlaying);
        // Time 7 survives the move to Options, so the music is not restarted for the same clip.
        // The new clip for level 4 restarts it at 0 on the same kept object.
        source.time = 7;
        Load("Options");
        Assert.Equal(7, source.time);
        Play(4, quiet: true);
        Assert.Same(music, GameObject.Find("Game Music"));
        Assert.Equal("Fields music", source.clip.name);
        Assert.Equal(0, source.time);
    }

    [Fact]
    public void BackgroundsAndEffectsMove() {
        Image logo = Get<Image>("Logo");
        Scenes.Wait(4);
        // About 4 s in, the logo is expected at alpha 0.35 and width 500 to 502.
        Assert.Equal(0.35f, logo.color.a, 3);
        Assert.InRange(((RectTransform)logo.transform).rect.width, 500, 502);
        Play(7, quiet: true);
        Assert.Equal(LightType.Spot, Get<Light>("player").type);
        Material ground = Get<MeshRenderer>("Ground").material;
        Assert.Equal("Castle ground", ground.name);
        float offset = ground.mainTextureOffset.y;
        Transform clouds = GameObject.Find("Clouds 1").transform;
        Scenes.Wait(13);
        // The ground texture is expected to scroll 1/15 a second, so 13 s adds 13/15, about 0.87.
        Assert.Equal(offset + 13 / 15f, ground.mainTextureOffset.y, 2);
        Assert.InRange(clouds.position.x, 5, 6);
        Light fireball = Get<Light>("Fireball light");
        Assert.InRange(fireball.intensity, 0.6f, 1);
        Assert.InRange(fireball.range, 4, 10);
    }

    [Fact]
    public void EscapeQuits() {
        Load("Mainmenu");
        Input.keysDown.Add(KeyCode.Escape);
        // Escape quits within the frame, and quitting destroys every object, leaving the list
        // empty.
        SceneManager.Step(Scenes.Frame);
        Assert.True(SceneManager.quit);
        Assert.Empty(SceneManager.objects);
    }
}
