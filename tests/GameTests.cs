/*
 * xUnit tests that drive the game through the host's Command, as console input would, and then
 * check the resulting objects, engine statics and captured output. The constructor sends Console
 * output to a per-test StringWriter and registers the scene builders. Load resets the statics that
 * a scene load leaves alone, loads a scene and runs its first frame. Parallel runs are off because
 * every test shares Engine's static lists, Console.Out and Application.quitting.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Gathers Show output, command errors and Debug.Log lines, which tests then search for
    /// expected messages.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        Register();
    }

    static void Load(int scene)
    {
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.None;
        // LoadScene's Engine.Clear empties only objects and pending calls, so time scale, cursor
        // and axes set by an earlier test would otherwise carry over.
        Engine.axes.Clear();
        SceneManager.LoadScene(scene);
        Engine.Frame(1 / 60f);
    }

    static void Do(params string[] commands) => Array.ForEach(commands, Command);

    /// <summary>
    /// Uses activeSelf, so a child counts as shown even under a hidden parent. A missing name
    /// throws and fails the test.
    /// </summary>
    static bool Shown(string name) => Find(name).activeSelf;

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

    static Vector3 Euler(string name) => Find(name).transform.rotation.eulerAngles;

    [Fact]
    public void MenuHelpTogglesInstructionsQuitQuitsBeginStartsTheLevel()
    {
        Load(0);
        var quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        Do("click Help");
        Assert.True(Shown("Instructions"));
        Do("click Help", "click Quit");
        // Removed before asserting so that the static event does not keep this handler for later
        // tests.
        Application.quitting -= quitting;
        Assert.True(quit && !Shown("Instructions"));
        Time.timeScale = 0;
        Do("click Begin");
        Assert.True(Scene == 1 && Time.timeScale == 1);
    }

    [Fact]
    public void BackReturnsToTheMenuFromPauseAndFromTheEnd()
    {
        Load(1);
        Do("key Escape", "click Back");
        Assert.True(Scene == 0 && Time.timeScale == 1);
        Load(2);
        Do("click Back");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void PlayerWalksAlongItsFacingAndJumpsOnlyFromTheGround()
    {
        Load(1);
        var player = Find("Player").transform;
        player.rotation = Quaternion.Euler(0, 90, 0);
        Engine.axes["Vertical"] = 1;
        // Yaw 90 faces +x. Sixty frames of 1/60 s with full Vertical input are expected to move
        // the player 7 units that way, with no change in y.
        Do("wait 1");
        Assert.Equal("(7.00, 1.00, 0.00)", player.position.ToString());
        // At y 10 the ground is out of reach, so Space must not lift the player, and one frame
        // lowers it.
        player.position = new Vector3(0, 10, 0);
        Do("key Space");
        Assert.True(player.position.y < 10);
        player.position = new Vector3(0, 1, 0);
        Do("wait 0.1", "key Space");
        Assert.True(player.position.y > 1);
    }

    [Fact]
    public void EscapePausesAndEscapeAgainResumes()
    {
        Load(1);
        Do("key Escape");
        Assert.True(Shown("PauseMenu") && Time.timeScale == 0 && Cursor.lockState == CursorLockMode.None);
        Do("key Escape");
        Assert.True(!Shown("PauseMenu") && Time.timeScale == 1 && Cursor.lockState == CursorLockMode.Locked);
    }

    [Fact]
    public void MouseTurnsTheBodyAndPitchesTheCameraWithinNinetyDegrees()
    {
        Load(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // Mouse Y 100 is set a frame before Mouse X 1, and both persist, so the yaw of 10 comes
        // from one frame of Mouse X. Pitch is held at its limit: a local x of 270 is -90 wrapped
        // into 0 to 360.
        Do("axis Mouse Y 100", "axis Mouse X 1");
        Assert.Equal(10, Euler("Player").y, 2);
        Assert.Equal(270, Find("PlayerCam").transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void RightClickZoomsInAndOut()
    {
        Load(1);
        var camera = Find("PlayerCam").GetComponent<Camera>();
        Do("key Mouse1", "wait 2");
        Assert.Equal(20, camera.fieldOfView, 0);
        Do("key Mouse1", "wait 2");
        Assert.Equal(60, camera.fieldOfView, 0);
    }

    [Fact]
    public void ThrowAndRecallTheBall()
    {
        Load(1);
        var audio = Find("Player").GetComponent<AudioSource>();
        // Right clicks before any throw must not start the player's sound.
        Do("key Mouse1", "key Mouse1");
        Assert.False(audio.isPlaying);
        Do("key Mouse0");
        var ball = Find("Ball(Clone)");
        Assert.Equal(Find("PlayerCam").transform.position, ball.transform.position);
        Assert.True(ball.GetComponent<Rigidbody>().useGravity && !Shown("Hands") && audio.isPlaying);
        // The stub's AddForce gives velocity = force × 0.02 / mass. With mass 1 and no earlier
        // speed, 0.1 along z comes from a force of 5.
        Assert.Equal("(0.00, 0.00, 0.10)", ball.GetComponent<Rigidbody>().velocity.ToString());
        Do("key Mouse1");
        Assert.True(Find("Ball(Clone)") == null && Shown("Hands"));
        Assert.InRange(audio.pitch, 0.6f, 0.9f);
    }

    [Fact]
    public void RobotViewOnlyOnceTheBallIsThrownAndBack()
    {
        Load(1);
        Do("key Mouse2", "wait 0.1");
        Assert.True(Shown("PlayerCam") && !Shown("RobotCam"));
        Do("key Mouse2", "key Mouse0", "key Mouse2", "wait 0.1");
        Assert.False(Shown("PlayerCam"));
        Assert.True(Shown("RobotCam") && Shown("PlayerSprite") && Shown("RobotUI"));
        Assert.Equal(Find("Ball(Clone)").transform.position, Find("RobotCam").transform.position);
        Assert.Equal(Find("PlayerCam").transform.position, Find("PlayerSprite").transform.position);
        Do("key Mouse2", "wait 0.1");
        Assert.True(Shown("PlayerCam") && !Shown("RobotCam") && !Shown("RobotUI"));
    }

    [Fact]
    public void SpritesTurnOnlyTheirYawTowardTheirCamera()
    {
        Load(1);
        Do("key Mouse0");
        // The ball is at (5, 1.6, 0) and the player camera at (0, 1.6, 0), so the ball turns to
        // yaw 270, facing -x, and the Npc at (0, 1, 5) turns to 180. In robot view the camera sits
        // at the ball, so the Npc's yaw is atan2(5, -5) = 135 and the player sprite's is 90.
        Find("Ball(Clone)").transform.position = new Vector3(5, 1.6f, 0);
        Do("wait 0.1");
        Assert.Equal(270, Euler("Ball(Clone)").y, 1);
        Assert.Equal("(0.00, 180.00, 0.00)", Euler("Npc").ToString());
        Do("key Mouse2", "wait 0.1");
        Assert.Equal(90, Euler("PlayerSprite").y, 1);
        Assert.Equal(135, Euler("Npc").y, 1);
    }

    [Fact]
    public void SignOpensTheDialogueAndStaysWhileTheShipRemovesItself()
    {
        Load(1);
        Do("enter Sign Player");
        Assert.True(Find("Sign").GetComponent<AudioSource>().isPlaying && Shown("DialogueBox"));
        Assert.Equal("Sign", Text("Name"));
        Assert.Equal(Find("Sign").GetComponent<DialougeTrigger>().dialouge.sentences[0], Text("Text"));
        Do("enter Ship Player");
        // The destroyed Ship is gone once the command's frame ends, so Find returns null.
        Assert.True(Find("Ship") == null && Find("Sign") != null);
    }

    [Fact]
    public void EAdvancesTheDialogueAndClosesItAfterTheLast()
    {
        Load(1);
        var sentences = Find("Sign").GetComponent<DialougeTrigger>().dialouge.sentences;
        Do("enter Sign Player", "key E");
        Assert.Equal(sentences[1], Text("Text"));
        // The first E showed the second sentence, and Length - 1 more presses go past the last
        // sentence, closing the box.
        Do(Enumerable.Repeat("key E", sentences.Length - 1).ToArray());
        Assert.False(Shown("DialogueBox"));
        Assert.Contains("End of Covo", log.ToString());
    }

    [Fact]
    public void OnlyTheRobotRaisesBridgeOneAndThePlayerLeavingDestroysIt()
    {
        Load(1);
        Do("enter Plate1 Player");
        Assert.False(Shown("Bridge1"));
        Do("enter Plate1 Robot");
        Assert.True(Shown("Bridge1"));
        Do("exit Plate1 Robot");
        Assert.False(Shown("Bridge1"));
        Do("exit Plate1 Player");
        Assert.Null(Find("Bridge1"));
    }

    [Fact]
    public void BridgeOneStaysWithIsReset()
    {
        Load(1);
        Find("Plate1").GetComponent<Puzzle1>().isReset = true;
        Do("enter Plate1 Robot", "exit Plate1 Player");
        Assert.True(Shown("Bridge1"));
    }

    [Fact]
    public void PlateTwoHoldsItsBridgeAndPlateThreeIsInverted()
    {
        Load(1);
        foreach (var tag in new[] { "Player", "Robot" })
        {
            Do($"enter Plate2 {tag}", $"enter Plate3 {tag}");
            Assert.True(Shown("Bridge2") && !Shown("Bridge3"));
            Do($"exit Plate2 {tag}", $"exit Plate3 {tag}");
            Assert.True(!Shown("Bridge2") && Shown("Bridge3"));
        }
    }

    [Fact]
    public void ResetDestroysPuzzleOneObjectsOnlyForThePlayer()
    {
        Load(1);
        Do("enter Reset Robot");
        // FindGameObjectsWithTag counts only active objects, so the robot's entry must leave both
        // blocks in place.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Puzzle1").Length);
        Do("enter Reset Player");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Puzzle1"));
        Assert.Contains("Reset", log.ToString());
    }

    [Fact]
    public void RespawnMakesANewStartEachTime()
    {
        Load(1);
        // Instantiate's copies of the Start prefab land at the root with activeSelf true, so each
        // one counts as active.
        Do("exit Respawn Player", "exit Respawn Player");
        Assert.Equal(2, Engine.objects.Count(o => o.name == "Start(Clone)" && o.activeInHierarchy));
    }

    [Fact]
    public void DroneMovesEveryTenSeconds()
    {
        Load(1);
        var drone = Find("Drone").transform;
        // wait 9.9 runs 594 frames of 1/60 s and wait 0.1 runs six more, so the two checks fall on
        // either side of the 10 s mark.
        Do("wait 9.9");
        Assert.Equal(3, drone.position.y);
        Do("wait 0.1");
        Assert.True(drone.position.y == 1.5f && drone.position.x is >= -11 and <= 9 && drone.position.z is >= -13 and <= 12);
    }

    [Fact]
    public void ThreePartsWinAndTwoDoNot()
    {
        Load(1);
        // Taken before the pickups, because Pickup1 is then destroyed and Find no longer reaches
        // it.
        var audio = Find("Pickup1").GetComponent<AudioSource>();
        Do("enter Pickup1 Player", "enter Pickup2 Player");
        Assert.True(audio.isPlaying && Find("Pickup1") == null && Shown("Part1") && Shown("Part2") && Scene == 1);
        Time.timeScale = 0;
        Do("enter Pickup3 Player");
        Assert.Contains("Done", log.ToString());
        Assert.True(Scene == 2 && Time.timeScale == 1 && Cursor.lockState == CursorLockMode.None);
    }
}
