/*
 * A console host that plays the game's scenes without graphics. Main registers the scene builders,
 * loads scene 0 and runs one frame so that scene's behaviours start, then passes each input line
 * to Command until input ends or Application.quitting fires. Command turns a line into a click, a
 * key press, an axis value, a trigger message or a wait. It then advances one 1/60 s frame unless
 * the line was blank, unknown, show or failed. Menu, Level and End build each scene from named
 * objects and wire the scripts' fields, some of them by reflection through Set, and all state
 * lives in Engine's statics.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Layer of the ground. Level builds the player's ground mask from it as 1 &lt;&lt; 8 = 256, so
    /// the two must change together.
    /// </summary>
    const int groundLayer = 8;

    public static void Main()
    {
        // Checked before each read, so the loop stops right after the command that makes the game
        // quit, without waiting for more input.
        var quit = false;
        Application.quitting += () =>
        {
            Console.WriteLine("Application.Quit: the game ends");
            quit = true;
        };
        Register();
        SceneManager.LoadScene(0);
        Engine.Frame(1 / 60f);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Register()
    {
        // Keys are the build indices that LoadScene looks up, so this must run before any scene
        // loads.
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Level;
        Engine.scenes[2] = End;
    }

    public static GameObject Find(string name)
    {
        // Gives the first object with exactly that name, active or not, or null if there is none.
        // An object destroyed this frame is still found until the frame ends.
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    public static void Command(string line)
    {
        // A blank line gives no words, so the null case returns without running a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "show":
                    Show(words.ElementAtOrDefault(1));
                    return;
                case "click":
                    // A missing object or button throws NullReferenceException, which the catch
                    // below turns into a message.
                    Find(words[1]).GetComponent<Button>().onClick.Invoke();
                    break;
                case "key":
                    foreach (var key in words.Skip(1))
                    {
                        // Keys stay pressed only for the frame run after this command, because
                        // Engine.Frame clears them. Names parse case-sensitively.
                        Engine.keys.Add(Enum.Parse<KeyCode>(key));
                    }
                    break;
                case "axis":
                    // The words between the command and the last word form the axis name: "axis
                    // Mouse Y 100" sets axes["Mouse Y"] = 100. Unlike keys, that value stays for
                    // later frames until it is set again.
                    Engine.axes[string.Join(" ", words[1..^1])] = float.Parse(words.Last(), CultureInfo.InvariantCulture);
                    break;
                case "enter":
                case "exit":
                    // A throwaway object, named and tagged as the third word, plays the other
                    // collider. It is marked destroyed at once and dropped when the next frame
                    // ends. "enter Plate1 Robot" calls OnTriggerEnter, with a Robot-tagged
                    // collider, on each behaviour of Plate1.
                    var other = new GameObject(words[2]) { tag = words[2] }.AddComponent<BoxCollider>();
                    UnityEngine.Object.Destroy(other.gameObject);
                    Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
                    break;
                case "wait":
                    // Runs one frame fewer than the total, because the step after the switch adds
                    // the last one. "wait 1" gives ceil(59.999) = 60, so 59 frames here plus 1;
                    // "wait 0" still runs one. The 0.001 keeps a product a hair over a whole
                    // number from adding a frame.
                    for (var i = 1; i < Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) * 60 - 0.001); i++)
                    {
                        Engine.Frame(1 / 60f);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return;
            }
        }
        catch (Exception e)
        {
            // Bad numbers, unknown key names and missing objects or words all end here and advance
            // no time.
            Console.WriteLine($"cannot run '{line}': {e.Message}");
            return;
        }
        Engine.Frame(1 / 60f);
    }

    static void Show(string name)
    {
        if (name == null)
        {
            Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex} timeScale {Time.timeScale.ToString(CultureInfo.InvariantCulture)} cursor {Cursor.lockState}");
            return;
        }
        var o = Find(name);
        if (o == null)
        {
            Console.WriteLine(name + " not found");
            return;
        }
        var text = o.GetComponent<TextMeshProUGUI>()?.text;
        var camera = o.GetComponent<Camera>();
        Console.WriteLine($"{name} active {o.activeInHierarchy} position {o.transform.position} euler {o.transform.rotation.eulerAngles}"
            + (text == null ? "" : " text " + text) + (camera == null ? "" : " fov " + camera.fieldOfView.ToString("F2", CultureInfo.InvariantCulture)));
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        // Position is set first and SetParent keeps world position, so x, y and z are world
        // coordinates. PlayerCam at y 1.6 under Player at y 1 ends up with local y 0.6.
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    static void Set(object component, string field, object value)
    {
        // Writes a field by name, whether public or not. A name the type lacks makes GetField
        // return null and SetValue throw.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }

    static void Menu()
    {
        var menu = Make("Menu").AddComponent<MenuScript>();
        menu.beginButton = Make("Begin").AddComponent<Button>();
        menu.quitButton = Make("Quit").AddComponent<Button>();
        Make("Help").AddComponent<Button>().onClick.AddListener(menu.openInstructions);
        menu.instructions = Make("Instructions", active: false);
    }

    static void End()
    {
        Back(null);
    }

    static void Back(GameObject parent)
    {
        var back = Make("Back", parent: parent);
        // Clicking Back calls the menu method of a Pause component on the same object. Level puts
        // that object under the pause menu, and End puts it at the root.
        back.AddComponent<Button>().onClick.AddListener(back.AddComponent<Pause>().menu);
    }

    static GameObject Ball(string name, GameObject parent)
    {
        // Tagged Robot, with collider and renderer off. The prefab copy sits under the inactive
        // Prefabs object, so behaviours added to it never start and its collider stays out of
        // physics queries. Instantiate's copy goes to the root.
        var ball = Make(name, parent: parent, tag: "Robot");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<SphereCollider>().enabled = false;
        ball.AddComponent<SpriteRenderer>().enabled = false;
        return ball;
    }

    static void Talk(string name, bool isShip, params string[] sentences)
    {
        var trigger = Make(name).AddComponent<DialougeTrigger>();
        trigger.gameObject.AddComponent<AudioSource>();
        trigger.dialouge = new Dialouge { charName = name, sentences = sentences };
        trigger.isShip = isShip;
    }

    static void Level()
    {
        // A 60 × 1 × 60 box centred at y -0.5 has its top at y 0 across x and z from -30 to 30.
        var ground = Make("Ground", y: -0.5f);
        ground.layer = groundLayer;
        ground.transform.localScale = new Vector3(60, 1, 60);
        ground.AddComponent<BoxCollider>();

        var pauseMenu = Make("PauseMenu", active: false);
        Back(pauseMenu);
        var prefabs = Make("Prefabs", active: false);

        var player = Make("Player", y: 1, tag: "Player");
        var playerCam = Make("PlayerCam", y: 1.6f, parent: player, tag: "PlayerCam");
        var robotCam = Make("RobotCam", 5, 1, 5, tag: "RobotCam", active: false);
        playerCam.AddComponent<playerLook>().playerBody = player.transform;
        var move = player.AddComponent<playerMove>();
        move.controller = player.AddComponent<CharacterController>();
        move.pauseMenu = pauseMenu;
        move.groundCheck = Make("GroundCheck", parent: player).transform;
        move.groundMask = 1 << groundLayer;

        player.AddComponent<AudioSource>();
        var thrower = player.AddComponent<ThrowHandler>();
        thrower.playerCamera = playerCam;
        thrower.playerHands = Make("Hands");
        thrower.ball = Ball("HeldBall", playerCam);
        thrower.prefabBall = Ball("Ball", prefabs);
        Set(thrower.prefabBall.AddComponent<Bilboard>(), "robot", true);

        var sprite = Make("PlayerSprite", active: false);
        Set(sprite.AddComponent<Bilboard>(), "player", true);
        var npc = Make("Npc", y: 1, z: 5).AddComponent<Bilboard>();
        Set(npc, "npc", true);
        Set(npc, "playerCam", playerCam.AddComponent<Camera>());
        Set(npc, "robotCam", robotCam.AddComponent<Camera>());

        var change = player.AddComponent<CameraChange>();
        change.playerCam = playerCam;
        change.robotCam = robotCam;
        change.playerBody = sprite;
        change.playerUI1 = Make("PlayerUI1");
        change.PlayerUI2 = Make("PlayerUI2");
        change.robotUI = Make("RobotUI", active: false);
        change.throwHandler = thrower;

        var manager = Make("Manager");
        var dialogue = manager.AddComponent<DialougeManager>();
        dialogue.box = Make("DialogueBox", active: false);
        dialogue.nameText = Make("Name", parent: dialogue.box).AddComponent<TextMeshProUGUI>();
        dialogue.dialougeText = Make("Text", parent: dialogue.box).AddComponent<TextMeshProUGUI>();
        Set(manager.AddComponent<Ineractions>(), "dialougeManager", dialogue);
        var win = manager.AddComponent<WinHandler>();
        Talk("Sign", false, "Left click throws the robot.", "Right click calls it back, middle click looks through it.");
        Talk("Ship", true, "Three parts of the ship are lost.", "Bring them back and it flies again.");

        Make("Plate1").AddComponent<Puzzle1>().bridge = Make("Bridge1", active: false);
        Make("Plate2").AddComponent<Puzzle2>().bridge = Make("Bridge2", active: false);
        Make("Plate3").AddComponent<Puzzle3>().bridge = Make("Bridge3");
        Make("Reset").AddComponent<ResetCol>();
        Make("Block1", tag: "Puzzle1");
        Make("Block2", tag: "Puzzle1");
        Make("Respawn").AddComponent<PlayerTriggerHandeler>().start = Make("Start", parent: prefabs);
        Make("Drone", y: 3).AddComponent<Destination>();
        // For each i from 1 to 3, the name "part" + i is both a GameObject field on WinHandler and
        // a bool field on WinCondition. Both types must keep matching names, or Set throws.
        for (var i = 1; i <= 3; i++)
        {
            Set(win, "part" + i, Make("Part" + i, active: false));
            var pickup = Make("Pickup" + i);
            pickup.AddComponent<AudioSource>();
            var condition = pickup.AddComponent<WinCondition>();
            Set(condition, "part" + i, true);
            condition.winHanler = win;
        }
    }
}
