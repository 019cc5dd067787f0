/*
 * Tests place trigger objects on the player and run frames to see how the player reacts. The
 * triggers are jump, balance beam and game over. The helper below builds each trigger at the
 * player's position, so the player starts inside it. Expected results depend on the trigger's yaw,
 * on the player's offset from it and on frame counts.
 */
using UnityEngine;
using Xunit;

public class TriggerTests
{
    /// <summary>
    /// Builds a GameObject at the player's position, turned yRotation degrees about the vertical
    /// axis and scaled by 2 on every axis. It then adds a T component and returns it.
    /// </summary>
    private static T PlaceTrigger<T>(MainScript main, float yRotation = 0f) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = main.PlayerObject.transform.position;
        go.transform.rotation = Quaternion.AngleAxis(yRotation, Vector3.up);
        go.transform.localScale = new Vector3(2f, 2f, 2f);
        return go.AddComponent(typeof(T)) as T;
    }

    [Fact]
    public void AJumpTriggerJumpsThePlayerFacingAlongIt()
    {
        MainScript main = Game.Boot();
        float ground = main.PlayerObject.transform.position.y;
        // At a 30 degree yaw the trigger counts as facing along the player, so a jump starts
        // within 10 frames.
        PlaceTrigger<TriggerJump>(main, 30f);
        Game.Run("", 10);
        Assert.True(main.PlayerScript.IsJumping);
        Assert.True(main.PlayerObject.transform.position.y > ground);

        // After 120 more frames the jump is over and the player is back at exactly the starting
        // height.
        Game.Run("", 120);
        Assert.False(main.PlayerScript.IsJumping);
        Assert.Equal(ground, main.PlayerObject.transform.position.y);
    }

    [Fact]
    public void AJumpTriggerAcrossThePlayerDoesNothing()
    {
        MainScript main = Game.Boot();
        // At 60 degrees the trigger counts as across the player, so no jump starts.
        PlaceTrigger<TriggerJump>(main, 60f);
        Game.Run("", 10);
        Assert.False(main.PlayerScript.IsJumping);
    }

    [Fact]
    public void ABalanceTriggerHoldsThePlayerUntilHeLeavesIt()
    {
        MainScript main = Game.Boot();
        TriggerBalance beam = PlaceTrigger<TriggerBalance>(main);
        Game.Run("");
        Assert.Same(beam, main.PlayerScript.Balancing);

        // An offset of 0.9 on z keeps the beam held. Another 2 units, for 2.9 in all, releases it
        // and sets Balancing to null.
        main.PlayerObject.transform.position += new Vector3(0f, 0f, 0.9f);
        Game.Run("");
        Assert.Same(beam, main.PlayerScript.Balancing);
        main.PlayerObject.transform.position += new Vector3(0f, 0f, 2f);
        Game.Run("");
        Assert.Null(main.PlayerScript.Balancing);
    }

    [Fact]
    public void TheGameOverTriggerEndsTheGameAndReturnsToTheStart()
    {
        MainScript main = Game.Boot();
        CrewStats crew = CrewTests.Hire(main, eCrewType.Castaway_v1);
        // The crew member is moved 5 units away, so finding it at the player's position afterwards
        // shows the game over moved it there.
        crew.transform.position += new Vector3(5f, 0f, 0f);
        // The game over trigger gets its own trigger BoxCollider so it can fire when the player
        // overlaps it.
        PlaceTrigger<GameOverTrigger>(main).gameObject.AddComponent<BoxCollider>().isTrigger = true;
        Game.Run("", 2);

        Assert.False(main.PlayerObject.activeSelf);
        Assert.Equal(main.PlayerObject.transform.position, crew.transform.position);
        Assert.True(main.Menus.ScreenGameOver.Control.IsVisible);
        // The game over screen stays for at least 170 frames under the same MainScript. Reaching
        // start within 20 more frames brings a new one.
        Game.Run("", 170);
        Assert.Same(main, MainScript.Main);
        Game.RunUntil("start", 20);
        Assert.NotSame(main, MainScript.Main);
    }
}
