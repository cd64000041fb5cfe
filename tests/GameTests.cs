/*
 * Plays the game through the console host. Each test restarts the shared world with Host.Start,
 * feeds input lines through Host.Frame and asserts on positions, velocities, animator flags, panel
 * colours or the active scene. Input lines hold buttons, axis values, a mouse position, contacts
 * as A~B and a *N repeat. The helpers look objects up with GameObject.Find, which sees only active
 * objects, so a null result means the object is hidden or destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game played from its start through the host, one input line a frame.
/// </summary>
public class GameTests
{
    private static void play(params string[] lines)
    {
        foreach (string line in lines) Host.Frame(line);
    }

    private static GameObject find(string name) => GameObject.Find(name);
    private static Vector3 position(string name) => find(name).transform.position;
    private static Vector2 velocity(string name) => find(name).GetComponent<Rigidbody2D>().velocity;
    /// <summary>
    /// Image colours start white (255, 255, 255, 255), so a panel counts as highlighted only once
    /// its green byte has been set to 95.
    /// </summary>
    private static bool highlighted(string panel) => find(panel).GetComponent<Image>().color.g == 95;

    private static void level()
    {
        Host.Start("MainMenu");
        // Jump on the first frame picks Start; the load stays pending until that frame ends, so
        // FINAL is live once play returns.
        play("Jump");
    }

    [Fact]
    public void MainMenuWrapsBothWaysOneStepPerCooldownAndStartLoadsTheLevel()
    {
        Host.Start("MainMenu");
        play("Vertical=1");
        Assert.True(highlighted("Credits Panel"));
        // Thirty more held frames are 0.6 s at Time.deltaTime's 0.02 s, and the selection is
        // expected to stay on Credits throughout.
        play("Vertical=1 *30");
        Assert.True(highlighted("Credits Panel"));
        play("Vertical=-1");
        Assert.True(highlighted("Start Panel"));
        play("Jump");
        Assert.Equal("FINAL", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CreditsHideOnMenuEveryTimeTheyAreShown()
    {
        Host.Start("MainMenu");
        play("Vertical=-1", "Jump");
        Assert.NotNull(find("Credits"));
        play("Menu", "Jump");
        Assert.NotNull(find("Credits"));
        play("Menu");
        Assert.Null(find("Credits"));
    }

    [Fact]
    public void PauseBlocksRunAndJumpUntilMenuClosesItAndQuitQuits()
    {
        level();
        // The first frame grounds the character on the Floor; the run input sent while paused is
        // expected to leave its velocity at zero.
        play("Character~Floor", "Menu Character~Floor", "Horizontal=1 Character~Floor");
        Assert.NotNull(find("PauseMenuManager"));
        Assert.Equal(0, velocity("Character").magnitude);
        play("Menu Character~Floor", "Horizontal=1 Character~Floor");
        Assert.Null(find("PauseMenuManager"));
        Assert.Equal(5, velocity("Character").x);
        // Up from Restart wraps to Quit; the Jump that picks it does not jump.
        play("Menu Character~Floor", "Vertical=1 Character~Floor", "Jump Character~Floor");
        Assert.True(Application.hasQuit);
        Assert.Equal(0, velocity("Character").y);
    }

    [Fact]
    public void RestartReloadsTheLevelUnpaused()
    {
        level();
        GameObject before = find("Character");
        play("Horizontal=1", "Menu", "Jump");
        Assert.Equal("FINAL", SceneManager.GetActiveScene().name);
        Assert.NotSame(before, find("Character"));
        Assert.Equal(0, position("Character").x);
        play("Horizontal=1");
        Assert.Equal(5, velocity("Character").x);
    }

    [Fact]
    public void OneInputListenerAndGameManagerSurviveTheWayBackThroughTheMainMenu()
    {
        Host.Start("MainMenu");
        GameObject listener = find("InputListener"), manager = find("GameManager");
        // Start, pause, down to Main Menu, pick it, then Start again.
        play("Jump", "Menu", "Vertical=-1", "Jump");
        Assert.False(manager.GetComponent<GameManager>().gameIsPaused());
        // The empty frame releases Jump. GetButtonDown is true only when the button was not held
        // the frame before, so without this frame the next Jump would not count as a press.
        play("", "Jump");
        Assert.Equal("FINAL", SceneManager.GetActiveScene().name);
        // Single requires exactly one active InputListener and one GameManager after MainMenu was
        // built again, and Same requires them to be the originals.
        Assert.Same(listener, ((InputListener)Object.FindObjectsOfType(typeof(InputListener)).Single()).gameObject);
        Assert.Same(manager, ((GameManager)Object.FindObjectsOfType(typeof(GameManager)).Single()).gameObject);
        play("Menu");
        Assert.NotNull(find("PauseMenuManager"));
    }

    [Fact]
    public void HorizontalRunsAtMaxVelocityAndFlipsTheSprite()
    {
        level();
        play("Horizontal=-1");
        Assert.Equal(-5, velocity("Character").x);
        Assert.True(find("Character").GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void JumpOnlyWhileGroundedAndNotAfterLeavingTheFloor()
    {
        level();
        play("Jump");
        Assert.Equal(0, velocity("Character").y);
        play("Character~Floor", "Jump Character~Floor");
        Assert.Equal(4, velocity("Character").y, 3);
        Assert.True(find("Character").GetComponent<Animator>().GetBool("jump"));
        play("", "Jump");
        Assert.Equal(4, velocity("Character").y, 3);
        // A wall touched beside the floor, or let go of, leaves the character grounded.
        play("Character~Floor Character~Door", "Jump Character~Floor Character~Door");
        // There is no gravity, so each grounded jump adds 4 to the y velocity: 4, then 8, then 12.
        // In the second pair the Door contact ends with an Exit message while the Floor stays.
        Assert.Equal(8, velocity("Character").y, 3);
        play("Character~Floor Character~Door", "Jump Character~Floor");
        Assert.Equal(12, velocity("Character").y, 3);
    }

    [Fact]
    public void ShieldFollowsTheMouseWhileHeld()
    {
        level();
        play("Shield mouse=0,5");
        // The camera sits at (0, 0, -10), so WorldToScreenPoint puts the character at screen (0,
        // 0) and the mouse at (0, 5) straight above it. atan2(5, 0) is 90 degrees, and an arm of
        // length 1 pointing up puts the shield at an offset of (0, 1).
        Assert.Equal(90, find("Shield").transform.eulerAngles.z, 3);
        Vector3 arm = position("Shield") - position("Character");
        Assert.Equal(0, arm.x, 3);
        Assert.Equal(1, arm.y, 3);
        play("");
        Assert.Null(find("Shield"));
    }

    [Fact]
    public void CameraKeepsItsOffsetToTheRunningCharacter()
    {
        level();
        play("Horizontal=1 *10");
        // The camera moves in FixedUpdate, one physics step behind the character.
        Assert.Equal(position("Character").x - 5 * Time.deltaTime, position("Main Camera").x, 3);
        Assert.Equal(-10, position("Main Camera").z);
    }

    [Fact]
    public void CheckpointsMoveTheSpawnOnlyForwardUnlessAKeyForcesIt()
    {
        level();
        // Checkpoint2 is at x 20 and Checkpoint1 at x 10. Reaching 1 after 2 leaves the spawn at
        // 20, and the hazard is touched for two frames, an Enter then a Stay; Alpha1 below then
        // forces the spawn back to 10.
        play("Character~Checkpoint2", "Character~Checkpoint1", "Character~Hazard *2");
        Assert.Equal(20, position("Character").x);
        Assert.True(find("Checkpoint1").GetComponent<Animator>().GetBool("check"));
        play("Alpha1");
        Assert.Equal(10, position("Character").x);
        play("", "Character~Hazard *2");
        Assert.Equal(10, position("Character").x);
    }

    [Fact]
    public void HazardRespawnsTheCharacterButTheShieldPushesIt()
    {
        level();
        play("Horizontal=1 *5", "Character~Hazard *2");
        // With no checkpoint reached, the expected respawn point is (1, 0, 0) and the run velocity
        // is cleared.
        Assert.Equal(new Vector3(1, 0, 0), position("Character"));
        Assert.Equal(0, velocity("Character").magnitude);
        play("Shield", "Shield Shield~Hazard *2");
        Assert.Equal(10, velocity("Character").x, 3);
    }

    [Fact]
    public void WavePushFallsOffWithDistance()
    {
        level();
        // The shield is 2 units from the wave's centre: 5 * e^-2, away from it.
        play("Character~Wave *2");
        // The shield is at world (1, 0) and the wave at (3, 0), so away means negative x; 5 × e^-2
        // ≈ 0.677 rounds to -0.68 at two decimals.
        Assert.Equal(-0.68, velocity("Character").x, 2);
    }

    [Fact]
    public void WaveGrowsToMaxScaleEachSecondThenRestarts()
    {
        level();
        // Forty frames are 0.8 s, and the scale is expected to be 4 to one decimal. Twenty more
        // reach 1.2 s, past the one-second restart, so the scale is small again.
        play("*40");
        Assert.Equal(4, find("Wave").transform.localScale.x, 1);
        play("*20");
        Assert.InRange(find("Wave").transform.localScale.x, 0f, 1.5f);
    }

    [Fact]
    public void SwitchOpensTheDoorAfterASecondAndEachLookAtItLastsThreeSeconds()
    {
        level();
        // After 41 frames (0.82 s) the camera is at the Door's x of 35 while the door still
        // stands. Twenty more frames pass one second and the door is gone, and after 100 more
        // (3.22 s in all) the camera is back at 0.
        play("Character~Switch", "*40");
        Assert.NotNull(find("Door"));
        Assert.Equal(35, position("Main Camera").x);
        play("*20");
        Assert.Null(find("Door"));
        Assert.True(find("Switch").GetComponent<Animator>().GetBool("on"));
        play("*100");
        Assert.Equal(0, position("Main Camera").x);
        play("Character~Switch2", "*10");
        Assert.Equal(35, position("Main Camera").x);
    }

    [Fact]
    public void ElevatorMovesBetweenItsStartAndStartPlusDistance()
    {
        level();
        float top = 0, bottom = 0;
        for (int i = 0; i < 30; i++) {
            play("");
            top = System.Math.Max(top, position("Elevator").y);
            bottom = System.Math.Min(bottom, position("Elevator").y);
        }
        Assert.InRange(top, 1f, 1.11f);
        Assert.InRange(bottom, -0.11f, -0.01f);
    }

    [Fact]
    public void Character2MovesOnItsKeyFieldsJumpsAndHoldsTheShieldAwayFromTheMouse()
    {
        Host.Start("Variants");
        play("D", "Space");
        Assert.Equal(1, velocity("Character").x);
        Assert.Equal(4, velocity("Character").y, 3);
        play("W mouse=0,100");
        Assert.True(position("Shield").y < position("Character").y);
        play("");
        Assert.Null(find("Shield"));
        Character2 player = find("Character").GetComponent<Character2>();
        player.moveToLeft = KeyCode.D;
        player.moveToRight = KeyCode.A;
        play("D");
        Assert.Equal(0, velocity("Character").x);
    }

    [Fact]
    public void DeadZoneCameraStepsCappedTowardTheCharacterAndStopsInsideTheBuffer()
    {
        Host.Start("Variants");
        // The character starts 3.2 to the right of the camera, yet after two frames the camera's x
        // is only 0.5, the maxSpeedMoveX set in the layout.
        play("", "");
        Assert.Equal(0.5, position("Main Camera").x, 3);
        play("*8");
        // Capped steps of 0.5 cover the 3.2 gap on x and the 1.2 gap on y within these eight
        // frames, ending on the character.
        Assert.Equal(position("Character").x, position("Main Camera").x, 3);
        Assert.Equal(position("Character").y, position("Main Camera").y, 3);
        play("D *3");
        // Three frames at x velocity 1 move the character 0.06, which stays inside the 0.1 buffer,
        // so the camera stays at 3.2.
        Assert.Equal(3.2, position("Main Camera").x, 3);
    }
}
