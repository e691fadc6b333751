using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The corridors' scene, built in code with every public field of the scripts wired, and run from
/// typed commands (see Run).
/// </summary>
public class Scene
{
    /// <summary>
    /// The delta time given to every Engine.Frame call; `for N` divides N by it, so one second is
    /// 50 frames.
    /// </summary>
    const float FrameLength = 0.02f;

    public readonly Transform Player, Camera, WarningPass3, WarningPass4, WarningPass7;
    public readonly Rigidbody PlayerBody;
    public readonly GameObject lblWarn;
    public readonly TextMeshProUGUI Counter, InteractNum;
    public readonly Light SlowLight, FastLight, EndLight, Pass8Light;
    public readonly Light[] Pass9Lights;
    readonly Collider PlayerCollider;
    /// <summary>
    /// Keyed by the script's type name; a second trigger with the same script type would replace
    /// the first in this map.
    /// </summary>
    readonly Dictionary<string, Collider> Triggers = new Dictionary<string, Collider>();

    /// <summary>
    /// What each held word sets: the axis and its value.
    /// </summary>
    static readonly Dictionary<string, (string Axis, float Value)> Holds = new Dictionary<string, (string, float)>
    {
        // Opposite words share an axis, and Engine.Hold keeps one value per axis, so the later
        // word in a line wins: "w s" holds Vertical at -1.
        ["w"] = ("Vertical", 1f),
        ["a"] = ("Horizontal", -1f),
        ["s"] = ("Vertical", -1f),
        ["d"] = ("Horizontal", 1f),
        ["left"] = ("Mouse X", -1f),
        ["right"] = ("Mouse X", 1f),
        ["up"] = ("Mouse Y", 1f),
        ["down"] = ("Mouse Y", -1f),
    };

    /// <summary>
    /// Clearing comes first so that objects left by an earlier Scene in the same process no longer
    /// get Update or Start.
    /// </summary>
    public Scene()
    {
        Engine.Clear();
        PlayerBody = Add<Rigidbody>();
        Player = PlayerBody.transform;
        // This collider is passed as the entering collider for every `enter NAME` in Run.
        PlayerCollider = Player.gameObject.AddComponent<Collider>();
        // The body's own object is used, so the player's transform, body, collider and movement
        // script all sit on one GameObject.
        Player.gameObject.AddComponent<PlayerMovement>().Player = PlayerBody;

        CameraMovement look = Add<CameraMovement>();
        look.Player = Player;
        Camera = look.transform;

        GameController controller = Add<GameController>();
        controller.Player = Player;
        // The chained assignment hands each object to the controller and also keeps it on the
        // Scene, so Show and the tests can read its active state.
        controller.WarningPass3 = WarningPass3 = new GameObject().transform;
        controller.WarningPass4 = WarningPass4 = new GameObject().transform;
        controller.WarningPass7 = WarningPass7 = new GameObject().transform;
        controller.lblWarn = lblWarn = new GameObject();
        controller.Counter = Counter = Add<TextMeshProUGUI>();
        controller.InteractNum = InteractNum = Add<TextMeshProUGUI>();

        SlowLight = Add<Light>();
        SlowLight.gameObject.AddComponent<LightFlicker>().CurrentLight = SlowLight;
        FastLight = Add<Light>();
        FastLight.gameObject.AddComponent<FastFlicker>().CurrentLight = FastLight;

        EndLight = Add<Light>();
        // A single Passage7trig1 instance is shared: the controller, Passage7Start and
        // Passage7trig2 all hold a reference to this same object.
        Passage7trig1 trig1 = controller.Pass7Trig1 = Trigger<Passage7trig1>();
        trig1.EndLight = EndLight;
        Trigger<Passage7Start>().Trig1 = trig1;
        Trigger<Passage7trig2>().Trig1 = trig1;

        Pass8Light = Add<Light>();
        // The position is set before StartAll, so it is the light's starting place; the tests
        // expect y 6 and z 304.5 to stay fixed.
        Pass8Light.transform.position = new Vector3(0f, 6f, 304.5f);
        controller.Pass8Trig = Trigger<Passage8Trig>();
        controller.Pass8Trig.PassLight = Pass8Light;
        controller.Pass8Trig.Player = Player;

        // Six lights, each on its own object; array index i goes to field Light(i + 1).
        Pass9Lights = Enumerable.Range(0, 6).Select(i => Add<Light>()).ToArray();
        Passage9trig trig9 = controller.Pass9Trig = Trigger<Passage9trig>();
        (trig9.Light1, trig9.Light2, trig9.Light3) = (Pass9Lights[0], Pass9Lights[1], Pass9Lights[2]);
        (trig9.Light4, trig9.Light5, trig9.Light6) = (Pass9Lights[3], Pass9Lights[4], Pass9Lights[5]);
        Engine.StartAll();
    }

    /// <summary>
    /// Each call makes a fresh GameObject, which registers itself with Engine in its constructor,
    /// so every component added here takes part in frames.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    /// <summary>
    /// A trigger object holding the script, found by the script's name in `enter NAME`.
    /// </summary>
    T Trigger<T>() where T : Component, new()
    {
        // The script goes on the collider's own object because Engine.Frame sends OnTriggerEnter
        // only to MonoBehaviours on the trigger's object.
        Collider trigger = Add<Collider>();
        Triggers[typeof(T).Name] = trigger;
        return trigger.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Runs one line of commands, optionally ended by `for N` (seconds, in frames of 0.02 s; one
    /// frame without it), and returns what the scene shows, or names the word it does not know.
    /// Keys (1-9, space) and `enter NAME` act in the first frame; w a s d and the mouse words are
    /// held throughout.
    /// </summary>
    public string Run(string line)
    {
        // Removing empty entries lets extra spaces pass; an empty line yields no words and so runs
        // one bare frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int count = words.Length, frames = 1;
        // The number is parsed with the invariant culture so "0.5" works under any locale; if it
        // fails to parse, "for" stays among the words and is reported as unknown.
        if (count >= 2 && words[count - 2] == "for"
            && float.TryParse(words[count - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // For example, 0.5 / 0.02 gives 25 frames, while 0.001 rounds to 0 and is raised to 1,
            // as is any negative time.
            frames = Math.Max(1, (int)Math.Round(seconds / FrameLength));
            count -= 2;
        }
        var keys = new List<KeyCode>();
        var held = new List<(string Axis, float Value)>();
        var entered = new List<Collider>();
        for (int i = 0; i < count; i++)
        {
            string word = words[i];
            // "1" to "9" map to Alpha1 to Alpha9; "0" and letters fail here, because KeyCode has
            // no such member.
            if (word.Length == 1 && Enum.TryParse("Alpha" + word, out KeyCode digit))
            {
                keys.Add(digit);
            }
            else if (word == "space")
            {
                keys.Add(KeyCode.Space);
            }
            else if (Holds.TryGetValue(word, out var hold))
            {
                held.Add(hold);
            }
            else if (word == "enter" && i + 1 < count)
            {
                // An `enter` at the end of the line fails the check above and falls to the last
                // branch; here ++i consumes the name, so the loop does not read it again.
                if (!Triggers.TryGetValue(words[++i], out Collider trigger))
                {
                    // Returning before anything is queued means a line with any unknown word
                    // changes nothing in the scene.
                    return $"unknown word: {words[i]}";
                }
                entered.Add(trigger);
            }
            else
            {
                return $"unknown word: {word}";
            }
        }
        // Keys and entries are queued once, and Engine clears them after one frame. Axes are
        // cleared at the end of each frame, so they are set again on every frame in the loop.
        keys.ForEach(Engine.Press);
        entered.ForEach(trigger => Engine.Enter(trigger, PlayerCollider));
        for (int frame = 0; frame < frames; frame++)
        {
            held.ForEach(hold => Engine.Hold(hold.Axis, hold.Value));
            Engine.Frame(FrameLength);
        }
        return Show();
    }

    /// <summary>
    /// Angle of forward in the xz-plane from +z toward +x: forward (0, 0, 1) gives 0, and forward
    /// (1, 0, 0) gives 90.
    /// </summary>
    public static float Yaw(Transform transform) => Degrees(transform.forward.x, transform.forward.z);

    /// <summary>
    /// The y component is negated, so looking straight up, forward (0, 1, 0), gives atan2(-1, 0) =
    /// -90.
    /// </summary>
    public static float Pitch(Transform transform) => Degrees(-transform.forward.y, transform.forward.z);

    static float Degrees(float y, float x) => (float)(Math.Atan2(y, x) * 180.0 / Math.PI);

    /// <summary>
    /// The empty last element ends the text with a newline, so each printed block is followed by a
    /// blank line.
    /// </summary>
    public string Show()
    {
        return string.Join(Environment.NewLine,
            $"Counter: {Counter.text}",
            $"Warning label {Shown(lblWarn)}; signs: 3 {Shown(WarningPass3.gameObject)}, 4 {Shown(WarningPass4.gameObject)}, 7 {Shown(WarningPass7.gameObject)}",
            $"InteractNum: {InteractNum.text}",
            $"Player at {Format(Player.position)}, yaw {Number(Yaw(Player))}, velocity {Format(PlayerBody.velocity)}; camera pitch {Number(Pitch(Camera))}",
            $"Lights: slow {On(SlowLight)}, fast {On(FastLight)}, corridor 7 end {On(EndLight)}; corridor 8 at {Format(Pass8Light.transform.position)}",
            $"Corridor 9: {string.Join(" ", Pass9Lights.Select(light => light.color))}",
            "");
    }

    static string Shown(GameObject shown) => shown.activeSelf ? "shown" : "hidden";

    static string On(Light light) => light.enabled ? "on" : "off";

    /// <summary>
    /// Each component goes through Number, so (9, 3, -245.5) prints as "(9, 3, -245.5)".
    /// </summary>
    static string Format(Vector3 v) => $"({Number(v.x)}, {Number(v.y)}, {Number(v.z)})";

    /// <summary>
    /// Two decimals at most, with no "-0".
    /// </summary>
    static string Number(float value) => (Math.Round(value, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);
}
