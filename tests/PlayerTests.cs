/*
 * Checks mouse look and walking. The cursor is locked once the scene has started, and camera pitch
 * stops at straight up. Mouse right turns the player's yaw but not the camera's. Walking follows
 * the player's facing while keeping a vertical velocity set by hand.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    readonly Scene scene = new Scene();

    [Fact]
    public void MouseTurnsTheCameraPitchWithinStraightUpAndDownAndThePlayersYaw()
    {
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        scene.Run("up for 2");
        // "up for 2" is 100 frames, yet pitch ends at -90. Then 0.5 s down moves it 50 degrees, so
        // the turn rate is 2 degrees a frame.
        Assert.Equal(-90, Scene.Pitch(scene.Camera), 0.01);
        scene.Run("down for 0.5");
        Assert.Equal(-40, Scene.Pitch(scene.Camera), 0.01);

        scene.Run("right for 0.5");
        Assert.Equal(50, Scene.Yaw(scene.Player), 0.01);
        Assert.Equal(0, Scene.Yaw(scene.Camera), 0.01);
    }

    [Fact]
    public void WalkingFollowsThePlayersFacingAndKeepsTheFall()
    {
        scene.Run("w for 1");
        Assert.Equal(9, scene.Player.position.x, 0.01);
        Assert.Equal(-433.5, scene.Player.position.z, 0.01);

        scene.Run("right for 0.9");
        scene.Run("w for 1");
        // At 50 degrees per 0.5 s, "right for 0.9" turns 90 degrees to face +x, so one second of w
        // moves x from 9 to 21 while z stays put.
        Assert.Equal(21, scene.Player.position.x, 0.01);
        Assert.Equal(-433.5, scene.Player.position.z, 0.01);

        // In the air, walking keeps the fall that gravity gave the body.
        scene.PlayerBody.velocity = new Vector3(0f, -5f, 0f);
        scene.Run("w");
        Assert.Equal(-5, scene.PlayerBody.velocity.y, 0.01);
        Assert.Equal(12, scene.PlayerBody.velocity.x, 0.01);
    }
}
