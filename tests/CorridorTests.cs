/*
 * Drives a fresh Scene with typed commands to check three things: number keys move the player and
 * set the labels, keys 7 to 9 restore their corridor's lights after its triggers have run, and
 * space hides the warning sign only in corridors 3, 4 and 7. xUnit builds a new class instance,
 * and so a new Scene, for each test. Tests don't run in parallel because Engine's state is static.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity's Input and Time are: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CorridorTests
{
    readonly Scene scene = new Scene();

    [Fact]
    public void KeyMovesThePlayerToThatCorridorAndLabelsIt()
    {
        scene.Run("3");
        Assert.Equal(new[] { 9f, 3f, -245.5f }, new[] { scene.Player.position.x, scene.Player.position.y, scene.Player.position.z });
        Assert.Equal("Corridor selected (press 1-9): 3", scene.Counter.text);
        Assert.True(scene.lblWarn.activeSelf);
        Assert.Equal("", scene.InteractNum.text);

        scene.Run("8");
        Assert.Equal(254.5f, scene.Player.position.z);
        Assert.Equal("Corridor selected (press 1-9): 8", scene.Counter.text);
        Assert.False(scene.lblWarn.activeSelf);
        Assert.Equal("Interactive: 1 event", scene.InteractNum.text);
    }

    [Fact]
    public void KeysSevenToNineResetTheirCorridor()
    {
        scene.Run("7");
        scene.Run("enter Passage7trig1 for 1");
        scene.Run("enter Passage7trig2 for 1");
        Assert.False(scene.EndLight.enabled);
        scene.Run("7");
        Assert.True(scene.EndLight.enabled);

        scene.Run("8");
        // A single frame of entry is enough here; pressing 8 again must put the light back at x 0.
        scene.Run("enter Passage8Trig");
        scene.Run("8");
        Assert.Equal(0f, scene.Pass8Light.transform.position.x);

        scene.Run("9");
        scene.Run("enter Passage9trig for 0.5");
        scene.Run("9");
        Assert.Equal(new Color32(255, 0, 0, 255), scene.Pass9Lights[0].color);
    }

    [Fact]
    public void SpaceDismissesTheWarningOfCorridorsThreeFourAndSevenOnly()
    {
        foreach ((string key, Transform sign) in new[] { ("3", scene.WarningPass3), ("4", scene.WarningPass4), ("7", scene.WarningPass7) })
        {
            scene.Run(key);
            Assert.True(sign.gameObject.activeSelf);
            scene.Run("space");
            Assert.False(sign.gameObject.activeSelf);
            Assert.False(scene.lblWarn.activeSelf);
        }

        // Selecting 3 shows its sign again, as the loop checked; after switching to corridor 1,
        // space must leave that sign shown.
        scene.Run("3");
        scene.Run("1");
        scene.Run("space");
        Assert.True(scene.WarningPass3.gameObject.activeSelf);
    }
}
