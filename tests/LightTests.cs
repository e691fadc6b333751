/*
 * Watches lights one frame at a time. Each empty command line runs a single frame of 0.02 s, and a
 * probe is sampled after each. The sampled sequences are checked against interval bounds for the
 * two flickering lights, against on/off runs for corridor 7's end light, and against the x
 * position of corridor 8's light. Corridor 9's colours are compared with a six-colour cycle
 * shifted by whole steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LightTests
{
    /// <summary>
    /// Corridor 9's colours for lights 1 to 6 at step 0; at step n, light i is expected to show
    /// Rainbow[(i + n) % 6].
    /// </summary>
    static readonly Color32[] Rainbow =
    {
        new Color32(255, 0, 0, 255), new Color32(255, 104, 0, 255), new Color32(255, 239, 0, 255),
        new Color32(0, 253, 22, 255), new Color32(0, 22, 255, 255), new Color32(165, 0, 255, 255),
    };

    readonly Scene scene = new Scene();

    /// <summary>
    /// Runs one frame at a time and returns what the probe sees after each.
    /// </summary>
    List<T> Watch<T>(int frames, Func<T> probe)
    {
        // The empty line means one frame with no keys, axes or entries.
        return Enumerable.Range(0, frames).Select(frame => { scene.Run(""); return probe(); }).ToList();
    }

    /// <summary>
    /// The frames between each change of state and the next.
    /// </summary>
    static List<int> Intervals(List<bool> states)
    {
        // For states F F T T T F T, changes fall at indexes 2, 5 and 6, giving intervals 3 and 1;
        // the runs before the first change and after the last are not counted.
        List<int> changes = Enumerable.Range(1, states.Count - 1).Where(i => states[i] != states[i - 1]).ToList();
        return changes.Zip(changes.Skip(1), (from, to) => to - from).ToList();
    }

    [Fact]
    public void SlowAndFastLightsKeepTogglingAtTheirOwnPace()
    {
        var states = Watch(1500, () => (Slow: scene.SlowLight.enabled, Fast: scene.FastLight.enabled));

        List<int> slow = Intervals(states.Select(state => state.Slow).ToList());
        List<int> fast = Intervals(states.Select(state => state.Fast).ToList());
        // 1500 frames is 30 s; slow runs of 25 to 150 frames are 0.5 to 3 s, and fast runs of 1 to
        // 25 frames are at most 0.5 s.
        Assert.True(slow.Count >= 5 && slow.All(frames => frames >= 25 && frames <= 150), string.Join(" ", slow));
        Assert.True(fast.Count >= 50 && fast.All(frames => frames >= 1 && frames <= 25), string.Join(" ", fast));
    }

    [Fact]
    public void CorridorSevenEndLightFlickersStopsOffAndResetsOn()
    {
        scene.Run("7");
        scene.Run("enter Passage7trig1");
        // Two distinct values over 100 frames (2 s) means the light was seen both on and off.
        Assert.Equal(2, Watch(100, () => scene.EndLight.enabled).Distinct().Count());

        scene.Run("enter Passage7trig2 for 0.5");
        Assert.DoesNotContain(true, Watch(50, () => scene.EndLight.enabled));

        scene.Run("enter Passage7Start");
        Assert.DoesNotContain(false, Watch(50, () => scene.EndLight.enabled));

        scene.Run("1");
        scene.Run("enter Passage7trig1");
        Assert.DoesNotContain(false, Watch(50, () => scene.EndLight.enabled));
    }

    [Fact]
    public void CorridorEightLightFollowsThePlayersXUntilEnteredAgainOrLeft()
    {
        scene.Run("8");
        scene.Run("enter Passage8Trig");
        scene.Run("d for 1");
        Vector3 light = scene.Pass8Light.transform.position;
        Assert.Equal(21, scene.Player.position.x, 0.01);
        Assert.Equal(scene.Player.position.x, light.x, 0.25);
        // The tuple compares y and z exactly, so the light moves only along x.
        Assert.Equal((6f, 304.5f), (light.y, light.z));

        scene.Run("enter Passage8Trig");
        Assert.Equal(0f, scene.Pass8Light.transform.position.x);

        scene.Run("enter Passage8Trig");
        scene.Run("1");
        Assert.Equal(0f, scene.Pass8Light.transform.position.x);
    }

    [Fact]
    public void CorridorNineColoursShiftOneStepASecondInOneCycleUntilLeft()
    {
        scene.Run("9");
        AssertRainbowShiftedBy(0);
        scene.Run("enter Passage9trig for 1");
        AssertRainbowShiftedBy(1);
        scene.Run("enter Passage9trig for 1");
        AssertRainbowShiftedBy(2);

        scene.Run("1");
        AssertRainbowShiftedBy(0);
        // Selecting 9 again and running 2 s without entering the trigger must leave the colours at
        // step 0.
        scene.Run("9 for 2");
        AssertRainbowShiftedBy(0);
    }

    /// <summary>
    /// Each channel may be off by 1, since Color32.Lerp rounds every channel; alpha is not
    /// compared.
    /// </summary>
    void AssertRainbowShiftedBy(int steps)
    {
        for (int i = 0; i < 6; i++)
        {
            Color32 expected = Rainbow[(i + steps) % 6], actual = scene.Pass9Lights[i].color;
            Assert.True(Math.Abs(expected.r - actual.r) <= 1 && Math.Abs(expected.g - actual.g) <= 1
                && Math.Abs(expected.b - actual.b) <= 1, $"light {i + 1}: {actual}, not {expected}");
        }
    }
}
