// The example's scene set-up: it does the part of the engine's editor, building each scene's objects,
// components, field values and prefabs, and registering the scenes in build order. Art and sounds
// are blank placeholders with names. Program and the tests both start the game through here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every asset field is static and built once, so each load of a scene hands the same AudioClip,
/// Sprite and Material objects to its components.
/// </summary>
public static class Scenes {
    /// <summary>The length of one frame, in seconds.</summary>
    public const float Frame = 0.02f;

    static readonly AudioClip menuMusic = Sound("Menu music"), gameoverMusic = Sound("Game over music"),
        finishedMusic = Sound("Finished level music"), shotSound = Sound("Shot"), powerupSound = Sound("Power-up"),
        deathSound = Sound("Enemy death");
    /// <summary>
    /// All five world arrays here list Forest, Fields, Castle in that order.
    /// </summary>
    static readonly AudioClip[] levelMusic = { Sound("Forest music"), Sound("Fields music"), Sound("Castle music") };
    static readonly AudioClip[] bossMusic = { Sound("Forest boss music"), Sound("Fields boss music"), Sound("Castle boss music") };
    static readonly Sprite[] worldBackgrounds = { Art("Forest"), Art("Fields"), Art("Castle") };
    static readonly Material[] worldMaterials = { new Material { name = "Forest ground" }, new Material { name = "Fields ground" }, new Material { name = "Castle ground" } };
    /// <summary>
    /// The only sprite given a size: 6 by 10, the same as the ground and each cloud tile.
    /// </summary>
    static readonly Sprite clouds = new Sprite { name = "Clouds", bounds = new Bounds { size = new Vector3(6, 10, 0) } };

    /// <summary>Empties the world, registers the scenes in build order and loads scene 0.</summary>
    public static void Start() {
        // Clears what a previous Start left, so the scenes are not registered twice when the game
        // is started again.
        SceneManager.Reset();
        // Registration order is the build index: Splash 0, Mainmenu 1, Levelselect 2, Options 3,
        // Game 4, Gameover 5, Finishedlevel 6.
        SceneManager.AddScene("Splash", Splash);
        SceneManager.AddScene("Mainmenu", Mainmenu);
        SceneManager.AddScene("Levelselect", Levelselect);
        SceneManager.AddScene("Options", Options);
        SceneManager.AddScene("Game", Game);
        SceneManager.AddScene("Gameover", Gameover);
        SceneManager.AddScene("Finishedlevel", Finishedlevel);
        SceneManager.LoadScene(0);
        // A step of zero seconds, so the loaded scene is stepped once before the first command
        // without game time passing.
        SceneManager.Step(0);
    }

    /// <summary>Runs that many seconds of frames, or until the game quits.</summary>
    public static void Wait(float seconds) {
        // The frame count is rounded and a quit is checked before every frame. Half frames round
        // to even: 0.01 is exactly half of 0.02, so "wait 0.01" runs no frame.
        for (int i = 0; i < Math.Round(seconds / Frame) && !SceneManager.quit; i++) {
            SceneManager.Step(Frame);
        }
    }

    /// <summary>
    /// Presses the active button or toggle of that name, a toggle flipping first; a disabled one does
    /// nothing. False when there is no such active object.
    /// </summary>
    public static bool Click(string name) {
        // A found object without a Selectable, such as a plain Text, counts as missing.
        Selectable selectable = GameObject.Find(name)?.GetComponent<Selectable>();
        if (selectable == null) {
            return false;
        }
        if (selectable.interactable) {
            if (selectable is Toggle toggle) {
                // Flipped before the handler runs, so the handler reads the new isOn.
                toggle.isOn = !toggle.isOn;
            }
            // With no handler set, nothing runs, yet Click still returns true.
            selectable.onClick?.Invoke();
        }
        // True for a disabled one too, so callers cannot tell a disabled press from one that ran.
        return true;
    }

    static void Splash() {
        // GameManager and the Game Music object are made in this scene and no other.
        Make("GameManager").AddComponent<GameManager>();
        GameObject music = Make("Game Music");
        music.AddComponent<GameMusic>();
        music.AddComponent<AudioSource>();
        Make("Splash screen").AddComponent<SplashScreen>();
        Image logo = Ui<Image>("Logo");
        logo.sprite = Art("Logo");
        ((RectTransform)logo.transform).sizeDelta = new Vector2(300, 300);
        ImageFade fade = logo.gameObject.AddComponent<ImageFade>();
        fade.decaySpeed = 0.2f;
        fade.minimumAlpha = 0.35f;
        logo.gameObject.AddComponent<ImageScaler>();
    }

    static void Mainmenu() {
        MenuActions menu = Menu(menuMusic);
        Button("Play", menu.LevelSelect);
        Button("Options", menu.Options);
        Button("Achievements", menu.ShowAchievements).gameObject.AddComponent<GooglePlayButtons>();
        Button("Leaderboards", menu.ShowLeaderboards).gameObject.AddComponent<GooglePlayButtons>();
        Make("Google Play").AddComponent<GooglePlayManager>();
    }

    static void Levelselect() {
        MenuActions menu = Menu(menuMusic);
        Image background = Ui<Image>("Background");
        background.sprite = worldBackgrounds[0];
        background.gameObject.AddComponent<BackgroundSwitcher>().backgrounds = worldBackgrounds;
        for (int i = 1; i <= 9; i++) {
            // A copy per pass: the loop's i is one variable, so lambdas capturing it would all see
            // its final value 10 and every button would set level 10.
            int level = i;
            Button("Level " + level, () => menu.SetLevel(level));
        }
        // Survival is level 0, beside the numbered levels 1 to 9.
        Button("Survival", () => menu.SetLevel(0));
        Button("Play", menu.StartGame);
        Button("Back", menu.MainMenu);
        Make("Level select").AddComponent<LevelSelect>();
    }

    static void Options() {
        MenuActions menu = Menu(menuMusic);
        // Toggles are made with Ui, not Button, which would add a Button; their handler is set
        // directly.
        Ui<Toggle>("Music toggle").onClick = menu.MuteMusic;
        Ui<Toggle>("Sound Effects toggle").onClick = menu.MuteSoundEffects;
        Button("Back", menu.MainMenu);
        Make("Options menu").AddComponent<OptionsMenu>();
    }

    static void Gameover() {
        MenuActions menu = Menu(gameoverMusic);
        Button("Restart", menu.RestartLevel);
        Button("Main menu", menu.MainMenu);
    }

    static void Finishedlevel() {
        MenuActions menu = Menu(finishedMusic);
        // Both texts start empty and get no component of their own here.
        Ui<Text>("YourScore");
        Ui<Text>("HighScore");
        Make("Finished level").AddComponent<FinishedLevel>();
        Button("Next level", menu.NextLevel);
        Button("Restart", menu.RestartLevel);
        Button("Main menu", menu.MainMenu);
    }

    static void Game() {
        // At z -10 with the camera's default orthographicSize of 5, the view is 10 units high,
        // from y -5 to 5, matching the 10-unit-tall ground.
        Make("Main Camera", 0, 0, -10).AddComponent<Camera>();

        GameObject ground = Make("Ground");
        ground.AddComponent<MeshRenderer>().size = new Vector2(6, 10);
        ground.AddComponent<ScrollUV>().worldMaterials = worldMaterials;
        // Two cloud tiles drift left and leapfrog each other.
        for (int i = 0; i < 2; i++) {
            // Tiles start at x 0 and 6, each 6 wide, so together they span x -3 to 9 and drift
            // left at 0.5 units a second.
            GameObject tile = Make("Clouds " + (i + 1), 6 * i);
            SpriteRenderer renderer = tile.AddComponent<SpriteRenderer>();
            renderer.sprite = clouds;
            renderer.size = new Vector2(6, 10);
            tile.AddComponent<Rigidbody2D>().velocity = new Vector2(-0.5f, 0);
            tile.AddComponent<NewBackgroundScroller>();
        }
        GameObject fireball = Make("Fireball light", 0, 4);
        // The Light goes on the same object and is handed to FireballLightning as its lt.
        fireball.AddComponent<FireballLightning>().lt = fireball.AddComponent<Light>();

        GameObject player = Make("player", 0, -4);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        PlayerBehaviour ship = player.AddComponent<PlayerBehaviour>();
        // false marks the player's own shots; enemy shot templates pass true.
        ship.bullet = Shot("Bullet", false);
        ship.bulletDamage = 1;
        ship.bulletSpeed = 10;
        ship.spreadshotDuration = 10;
        ship.bulletSound = shotSound;
        ship.powerupSound = powerupSound;
        player.AddComponent<PlayerInput>().keyboardSpeed = 5;
        LightMode lightMode = player.AddComponent<LightMode>();
        lightMode.lt = player.AddComponent<Light>();
        lightMode.decreaseRate = 5;
        lightMode.increaseMultiplier = 4;

        // The spawner at y 6 and the power-up spawner at y 5.5 both sit above the view's top edge
        // at y 5.
        SpawnerBehaviour spawner = Make("Spawner", 0, 6).AddComponent<SpawnerBehaviour>();
        spawner.spawnDelay = 3;
        spawner.enemies = Enemies();
        PowerupSpawner drops = Make("Powerup spawner", 0, 5.5f).AddComponent<PowerupSpawner>();
        drops.minSpawnDelay = 15;
        drops.maxSpawnDelay = 25;
        drops.powerup = Drop("Spread powerup", Powerup.Spread);

        Text score = Ui<Text>("Score");
        score.fontSize = 30;
        score.gameObject.AddComponent<ScoreUpdater>();
        Image lives = Ui<Image>("Lives"), torches = Ui<Image>("Torches");
        // The assignment sets the four sprites "Lives 0" to "Lives 3" and starts the image on the
        // last, index 3; torches work the same way.
        lives.sprite = (lives.gameObject.AddComponent<LivesBehaviour>().sprites = Arts("Lives", 4))[3];
        torches.sprite = (torches.gameObject.AddComponent<TorchesBehaviour>().sprites = Arts("Torches", 4))[3];
        Ui<Image>("Light buff").gameObject.AddComponent<BuffIcons>().bufftype = Powerup.Light;
        Ui<Image>("Spread buff").gameObject.AddComponent<BuffIcons>().bufftype = Powerup.Spread;

        // The Game scene gets its own MenuActions but, unlike the menus, no MusicManager;
        // LevelMusicManager gets the level and boss lists instead.
        MenuActions menu = Make("Menu actions").AddComponent<MenuActions>();
        Button("Pause", menu.PauseGame);
        Button("Resume", menu.ResumeGame);
        Button("Menu", menu.MainMenu);
        Make("Pause menu").AddComponent<PauseMenu>();
        LevelMusicManager music = Make("Level music").AddComponent<LevelMusicManager>();
        music.musicList = levelMusic;
        music.bossMusicList = bossMusic;
    }

    /// <summary>SpawnerBehaviour.enemies, in the order of the level files' numbers (1-based).</summary>
    static GameObject[] Enemies() {
        // One enemy-bullet template shared by FlyingMonster, JawBoss and Abbadon.
        GameObject bullet = Shot("Enemy bullet", true);

        GameObject tadpole = Enemy("Tadpole", 1, 10);
        tadpole.AddComponent<TadpoleBehaviour>().speed = 2;

        GameObject tilps = Enemy("Tilps", 2, 20, 1.2f);
        TilpsBehaviour split = tilps.AddComponent<TilpsBehaviour>();
        split.speed = 1;
        // A second, smaller Tadpole template (0.6 square) that is not in the returned array and
        // has affectsEnemyCount off.
        split.tadPole = Enemy("Tadpole", 1, 10, 0.6f);
        split.tadPole.GetComponent<EnemyBehaviour>().affectsEnemyCount = false;
        split.tadPole.AddComponent<TadpoleBehaviour>().speed = 2;

        GameObject smog = Enemy("Smog", 2, 20);
        SmogBehaviour toxin = smog.AddComponent<SmogBehaviour>();
        toxin.speed = 1;
        toxin.toxin = Shot("Toxin", true);

        GameObject skellter = Enemy("Skellter", 3, 30);
        SkellterBehaviour thrower = skellter.AddComponent<SkellterBehaviour>();
        thrower.speed = 0.5f;
        thrower.shotDelay = 2;
        // The bone is a bare prefab, not an enemy: 0.4 square with no EnemyBehaviour.
        thrower.bone = Prefab("Bone", 0.4f, 0.4f);
        BoneBehaviour bone = thrower.bone.AddComponent<BoneBehaviour>();
        bone.speed = 4;
        bone.damage = 1;

        GameObject sneaker = Enemy("Sneaker", 1, 30);
        // Like the bosses, Sneaker keeps destroyOnHit off.
        sneaker.GetComponent<EnemyBehaviour>().destroyOnHit = false;
        SneakerBehaviour charge = sneaker.AddComponent<SneakerBehaviour>();
        charge.chargeSpeed = 6;
        charge.defaultSpeed = 1;

        GameObject flyingMonster = Enemy("FlyingMonster", 3, 40);
        FlyingMonsterBehaviour flyer = flyingMonster.AddComponent<FlyingMonsterBehaviour>();
        flyer.minYDistance = 0.5f;
        flyer.maxYDistance = 1.5f;
        flyer.bullet = bullet;
        flyer.shotDirection = Direction.Down;
        flyer.bulletSpeed = 4;
        flyer.bulletDamage = 1;

        GameObject magmassive = Enemy("Magmassive", 8, 80, 1.5f);
        // Magmassive alone gets strength 2; the rest keep whatever EnemyBehaviour starts with.
        magmassive.GetComponent<EnemyBehaviour>().strength = 2;
        magmassive.AddComponent<MagmassiveBehaviour>().speed = 0.5f;

        GameObject elite = Enemy("Elite", 4, 50);
        // Elite reuses TadpoleBehaviour, at speed 1 against the Tadpole's 2, beside an
        // EliteBehaviour holding the Light power-up template.
        elite.AddComponent<TadpoleBehaviour>().speed = 1;
        elite.AddComponent<EliteBehaviour>().powerup = Drop("Light powerup", Powerup.Light);

        GameObject jawClaw = Enemy("JawClaw", 2, 30);
        jawClaw.AddComponent<JawClawBehaviour>().speed = 2;

        GameObject jawBoss = Boss("JawBoss", 15, 500, 2, 1.5f);
        JawBossBehaviour jaws = jawBoss.AddComponent<JawBossBehaviour>();
        jaws.bullet = bullet;
        jaws.nippleShot = Shot("Nipple shot", true);
        jaws.shootingDelay = 3;
        jaws.nippleShotDelay = 1.5f;
        jaws.bulletSpeed = 4;
        jaws.bulletDamage = 1;
        jaws.initialSpeed = 1;
        jaws.speed = 1;

        GameObject conflagrator = Boss("Conflagrator", 40, 600, 2, 2);
        // Only initialSpeed is set on the Conflagrator; its hands are separate enemies further
        // down the list.
        conflagrator.AddComponent<ConflagratorBehaviour>().initialSpeed = 1;

        GameObject abbadon = Boss("Abbadon", 50, 800, 2.5f, 1.5f);
        AbbadonBehaviour abba = abbadon.AddComponent<AbbadonBehaviour>();
        abba.bullet = bullet;
        abba.wave = Shot("Deathwave", true);
        abba.shootingDelay = 2;
        abba.waveDelay = 3;
        abba.bulletSpeed = 4;
        abba.bulletDamage = 1;
        abba.initialSpeed = 1;
        abba.speed = 1;

        // Fourteen templates: level-file number 1 is tadpole at index 0, 11 the Conflagrator, 12
        // and 13 its left and right hands, 14 Abbadon. Reordering breaks the match with the level
        // files' numbers.
        return new[] { tadpole, tilps, smog, skellter, sneaker, flyingMonster, magmassive, elite, jawClaw, jawBoss,
            conflagrator, Hand("Conflagrator left hand", Direction.Right, 3), Hand("Conflagrator right hand", Direction.Left, 4), abbadon };
    }

    /// <summary>
    /// Hands are 1-by-1 bosses of 10 health and 100 score; the left one gets Direction.Right and
    /// delay 3, the right one Direction.Left and delay 4.
    /// </summary>
    static GameObject Hand(string name, Direction attackDirection, float attackDelay) {
        GameObject hand = Boss(name, 10, 100, 1, 1);
        ConflagratorHands attack = hand.AddComponent<ConflagratorHands>();
        attack.attackDirection = attackDirection;
        attack.attackDelay = attackDelay;
        attack.holdTime = 1;
        attack.attackSpeed = 5;
        return hand;
    }

    /// <summary>
    /// Enemy with destroyOnHit turned off; width and height are always given, so a boss need not be
    /// square.
    /// </summary>
    static GameObject Boss(string name, int health, int score, float width, float height) {
        GameObject boss = Enemy(name, health, score, width, height);
        boss.GetComponent<EnemyBehaviour>().destroyOnHit = false;
        return boss;
    }

    /// <summary>
    /// A height of 0 means square: Enemy("Tadpole", 1, 10) is 0.8 by 0.8, while JawBoss passes 2 by
    /// 1.5.
    /// </summary>
    static GameObject Enemy(string name, int health, int score, float width = 0.8f, float height = 0) {
        GameObject go = Prefab(name, width, height > 0 ? height : width);
        // Every enemy's Animator reports a 0.2-second state length, and killDuration is 0.5
        // seconds for all.
        go.AddComponent<Animator>().stateLength = 0.2f;
        go.AddComponent<AudioSource>();
        EnemyBehaviour enemy = go.AddComponent<EnemyBehaviour>();
        enemy.health = health;
        enemy.scoreValue = score;
        enemy.deadSound = deathSound;
        enemy.killDuration = 0.5f;
        return go;
    }

    static GameObject Shot(string name, bool enemyShot) {
        // Every shot is 0.2 wide and 0.4 tall, with a 0.16 by 0.32 collider.
        GameObject shot = Prefab(name, 0.2f, 0.4f);
        shot.AddComponent<ShotBehaviour>().enemyShot = enemyShot;
        return shot;
    }

    static GameObject Drop(string name, Powerup type) {
        GameObject drop = Prefab(name, 0.6f, 0.6f);
        PowerupBehaviour powerup = drop.AddComponent<PowerupBehaviour>();
        powerup.speed = 2;
        powerup.powerupType = type;
        return drop;
    }

    /// <summary>A template outside the scene, as a prefab is, with a sprite, a collider and a body.</summary>
    static GameObject Prefab(string name, float width, float height) {
        GameObject go = new GameObject(name);
        // Taken back out of SceneManager.objects, which Show walks, so the template is never
        // listed there.
        SceneManager.objects.Remove(go);
        go.AddComponent<SpriteRenderer>().size = new Vector2(width, height);
        // The collider is 80 percent of the drawn size: a 0.8 enemy is hit in a 0.64 box.
        go.AddComponent<Collider2D>().size = new Vector2(width, height) * 0.8f;
        go.AddComponent<Rigidbody2D>();
        return go;
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0) {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static T Ui<T>(string name) where T : Component, new() {
        GameObject go = new GameObject(name);
        // The RectTransform goes on before T; casts of transform to RectTransform, as in Splash,
        // rely on it.
        go.AddComponent<RectTransform>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Wraps Ui and sets the handler that Click invokes.
    /// </summary>
    static Button Button(string name, Action onClick) {
        Button button = Ui<Button>(name);
        button.onClick = onClick;
        return button;
    }

    /// <summary>
    /// Each menu scene gets a Music manager holding its clip, then a Menu actions object whose
    /// methods the buttons call.
    /// </summary>
    static MenuActions Menu(AudioClip music) {
        Make("Music manager").AddComponent<MusicManager>().newMusic = music;
        return Make("Menu actions").AddComponent<MenuActions>();
    }

    /// <summary>
    /// A placeholder sprite with only a name; its bounds stay zero, unlike clouds.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    /// <summary>
    /// Arts("Lives", 4) gives "Lives 0" to "Lives 3".
    /// </summary>
    static Sprite[] Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + " " + i)).ToArray();
    static AudioClip Sound(string name) => new AudioClip { name = name };
}
