/*
 * Registers three scene layouts with SceneManager by name. Each layout builds its objects with
 * make and trigger, adds their components and wires fields between them. SceneManager.load runs a
 * layout after removing the old scene's non-persistent objects. Only then does it send Awake and
 * OnEnable to the new active behaviours, so every field set here is in place before those run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as their scene files would hold them: names, tags, hierarchy,
/// components and inspector fields.
/// </summary>
public static class Layouts
{
    /// <summary>
    /// Host.Start calls this before Engine.Start looks up the first layout by name. AddScene
    /// overwrites by name, so registering on every start still keeps one layout per scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", mainMenu);
        SceneManager.AddScene("FINAL", final);
        SceneManager.AddScene("Variants", variants);
    }

    /// <summary>
    /// The parent is attached before localPosition is set, so x and y are offsets from the parent:
    /// the Shield made at (1, 0) under a Character at the origin sits at world (1, 0).
    /// </summary>
    private static GameObject make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The trigger flag makes listed contacts with this object send OnTrigger messages instead of
    /// OnCollision ones; the clip's name is what AudioSource.Play logs.
    /// </summary>
    private static GameObject trigger(string name, float x, string clip)
    {
        GameObject go = make(name, x);
        go.AddComponent<Collider2D>().isTrigger = true;
        go.AddComponent<AudioSource>().clip = new AudioClip(clip);
        return go;
    }

    private static void mainMenu()
    {
        GameObject input = make("InputListener", tag: "InputListener");
        input.AddComponent<InputListener>();
        make("GameManager", tag: "GameManager").AddComponent<GameManager>().InputManager = input;
        make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        GameObject menu = make("MainMenu");
        menu.AddComponent<MainMenu>();
        GameObject canvas = make("Canvas", parent: menu);
        GameObject panels = make("Panels", parent: canvas);
        make("Start Panel", parent: panels).AddComponent<Image>();
        make("Credits Panel", parent: panels).AddComponent<Image>();
        GameObject credits = make("Credits", parent: canvas);
        credits.AddComponent<Credits>();
        // Credits is inactive while the scene loads, so load skips its Awake and OnEnable. They
        // run through activeChanged when it is first shown, and GameObject.Find misses it until
        // then.
        credits.SetActive(false);
    }

    private static void final()
    {
        // Floor and Character both have non-trigger colliders, so a listed Character~Floor contact
        // sends OnCollision messages to both.
        make("Floor", 0, -1, tag: "Plane").AddComponent<Collider2D>();
        GameObject character = make("Character", tag: "Player");
        character.AddComponent<Rigidbody2D>();
        character.AddComponent<SpriteRenderer>();
        character.AddComponent<Animator>();
        character.AddComponent<AudioSource>();
        character.AddComponent<Collider2D>();
        character.AddComponent<Character>().jumpClip = new AudioClip("jump");
        GameObject shieldObject = make("Shield", 1, 0, character, "Shield");
        shieldObject.AddComponent<SpriteRenderer>();
        shieldObject.AddComponent<Collider2D>();
        shieldObject.AddComponent<shield>();

        GameObject camera = make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Rigidbody2D>();
        CameraPhyicalMovement cameraMovement = camera.AddComponent<CameraPhyicalMovement>();

        Checkpoint_Manager manager = make("Checkpoint_Manager").AddComponent<Checkpoint_Manager>();
        manager.character = character;
        for (int id = 1; id <= 2; id++) {
            // Checkpoints stand at x 10 and 20 with IDs 1 and 2, sharing one manager.
            GameObject checkpoint = trigger("Checkpoint" + id, 10 * id, "checkpoint");
            checkpoint.AddComponent<Animator>();
            checkPoint point = checkpoint.AddComponent<checkPoint>();
            point.checkPoint_ID = id;
            point.manager = manager;
        }
        Respawn hazard = trigger("Hazard", 15, "hazard").AddComponent<Respawn>();
        hazard.manager = manager;
        hazard.character = character.GetComponent<Character>();
        Wave wave = trigger("Wave", 3, "wave").AddComponent<Wave>();
        wave.character = character.GetComponent<Character>();
        wave.shield = shieldObject;
        wave.waveSound = new AudioClip("wave");
        wave.surfWaveSound = new AudioClip("surf");
        foreach (string name in new[] { "Switch", "Switch2" }) {
            // Switch stands at x 30 and Switch2 at 32; both drive the same camera movement
            // component, which is also given the Door at x 35.
            GameObject switchObject = trigger(name, name == "Switch" ? 30 : 32, "switch");
            switchObject.AddComponent<Animator>();
            switchObject.AddComponent<Switch>().mainCamera = cameraMovement;
        }
        GameObject door = make("Door", 35);
        door.AddComponent<Collider2D>();
        door.AddComponent<Door>();
        cameraMovement.door = door;
        GameObject elevator = make("Elevator", 40);
        elevator.AddComponent<Collider2D>();
        elevator.AddComponent<Elevator>();

        GameObject pauseMenu = make("PauseMenuManager");
        pauseMenu.AddComponent<PauseMenu>();
        foreach (string name in new[] { "Restart Panel", "Main Menu Panel", "Quit Panel" }) {
            make(name, parent: pauseMenu).AddComponent<Image>();
        }
    }

    // The two variants, which no scene of the game names.
    private static void variants()
    {
        // Unlike the Character in FINAL, this one has no tag or collider and starts 3.2 right of
        // and 1.2 above the camera.
        GameObject character = make("Character", 3.2f, 1.2f);
        character.AddComponent<Rigidbody2D>();
        GameObject shieldObject = make("Shield", 1, 0, character);
        shieldObject.AddComponent<SpriteRenderer>();
        character.AddComponent<Character2>().shield = shieldObject;
        GameObject camera = make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        CameraController controller = camera.AddComponent<CameraController>();
        controller.moveBufferX = 0.1f;
        controller.maxSpeedMoveX = 0.5f;
        controller.moveBufferY = 0.1f;
        controller.maxSpeedMoveY = 0.5f;
    }
}
