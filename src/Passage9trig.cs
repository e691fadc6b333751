/*
 * Cycles six lights through a rainbow once the trigger is entered. Start and ResetCorridor9 set
 * the lights to red, orange, yellow, green, blue and purple in order. OnTriggerEnter starts
 * ChangeLights, which picks a from and to color for each light based on CurState, advances
 * CurState and calls itself again after one second. Meanwhile, Update blends each light from its
 * current color to its new one, using Timer as the blend factor. Clearing IsChanging ends the
 * chain at its next scheduled call.
 */
using UnityEngine;

public class Passage9trig : MonoBehaviour
{
    public Light Light1, Light2, Light3, Light4, Light5, Light6;
    /// <summary>
    /// The palette is in cycle order; each step moves every light one place along it, wrapping from
    /// purple back to red.
    /// </summary>
    private Color32 RedLight = new Color32(255, 0, 0, 255),
                    OrangeLight = new Color32(255, 104, 0, 255),
                    YellowLight = new Color32(255, 239, 0, 255),
                    GreenLight = new Color32(0, 253, 22, 255),
                    BlueLight = new Color32(0, 22, 255, 255),
                    PurpleLight = new Color32(165, 0, 255, 255);
    /// <summary>
    /// These hold the start (Cur) and target (New) color of each light's fade in progress; the New
    /// values are read only while IsChanging is true, after ChangeLights has set them.
    /// </summary>
    private Color32 L1Cur, L1New, L2Cur, L2New, L3Cur, L3New, L4Cur, L4New, L5Cur, L5New, L6Cur, L6New;
    private bool IsChanging;
    /// <summary>
    /// Index 0 to 5 into the color rotation, used by the next ChangeLights call.
    /// </summary>
    private int CurState;
    /// <summary>
    /// Seconds since the current fade step began, used directly as the lerp factor.
    /// </summary>
    private float Timer;


    // Start is called before the first frame update
    void Start()
    {
        //Sets the current color of each light to red, orange, yellow, green, blue, and purple respectively
        L1Cur = RedLight;
        L2Cur = OrangeLight;
        L3Cur = YellowLight;
        L4Cur = GreenLight;
        L5Cur = BlueLight;
        L6Cur = PurpleLight;
        Light1.color = L1Cur;
        Light2.color = L2Cur;
        Light3.color = L3Cur;
        Light4.color = L4Cur;
        Light5.color = L5Cur;
        Light6.color = L6Cur;
        IsChanging = false;
        CurState = 0;
    }
    void Update()
    {
        // Timer keeps growing even while idle; it is set to 0 on each trigger entry and each
        // ChangeLights call, so every fade starts from 0.
        Timer += Time.deltaTime;
        if (IsChanging)
        {
            // Color32.Lerp clamps the factor to the range 0 to 1, so each fade finishes after one
            // second and then holds, which matches the one-second Invoke delay. For example, at
            // Timer 0.5 in state 0, light 1 is halfway between red and orange.
            Light1.color = Color32.Lerp(L1Cur, L1New, Timer);
            Light2.color = Color32.Lerp(L2Cur, L2New, Timer);
            Light3.color = Color32.Lerp(L3Cur, L3New, Timer);
            Light4.color = Color32.Lerp(L4Cur, L4New, Timer);
            Light5.color = Color32.Lerp(L5Cur, L5New, Timer);
            Light6.color = Color32.Lerp(L6Cur, L6New, Timer);
        }
    }


    void OnTriggerEnter(Collider other)
    {
        // Ignoring entries while the lights are already changing keeps a single ChangeLights chain
        // running.
        if (!IsChanging)
        {

            IsChanging = true;
            Timer = 0;
            ChangeLights();
        }
    }

    void ChangeLights()
    {
        if (IsChanging)
        {
            // In state s, light k fades from palette entry (s + k − 1) mod 6 to the entry after
            // it; for example, in state 2 light 4 goes from entry 5 (purple) to entry 0 (red).
            switch (CurState)
            {
                case 0:
                    {
                        L1Cur = RedLight;
                        L1New = OrangeLight;
                        L2Cur = OrangeLight;
                        L2New = YellowLight;
                        L3Cur = YellowLight;
                        L3New = GreenLight;
                        L4Cur = GreenLight;
                        L4New = BlueLight;
                        L5Cur = BlueLight;
                        L5New = PurpleLight;
                        L6Cur = PurpleLight;
                        L6New = RedLight;
                        break;
                    }
                case 1:
                    {
                        L1Cur = OrangeLight;
                        L1New = YellowLight;
                        L2Cur = YellowLight;
                        L2New = GreenLight;
                        L3Cur = GreenLight;
                        L3New = BlueLight;
                        L4Cur = BlueLight;
                        L4New = PurpleLight;
                        L5Cur = PurpleLight;
                        L5New = RedLight;
                        L6Cur = RedLight;
                        L6New = OrangeLight;
                        break;
                    }
                case 2:
                    {
                        L1Cur = YellowLight;
                        L1New = GreenLight;
                        L2Cur = GreenLight;
                        L2New = BlueLight;
                        L3Cur = BlueLight;
                        L3New = PurpleLight;
                        L4Cur = PurpleLight;
                        L4New = RedLight;
                        L5Cur = RedLight;
                        L5New = OrangeLight;
                        L6Cur = OrangeLight;
                        L6New = YellowLight;
                        break;
                    }
                case 3:
                    {
                        L1Cur = GreenLight;
                        L1New = BlueLight;
                        L2Cur = BlueLight;
                        L2New = PurpleLight;
                        L3Cur = PurpleLight;
                        L3New = RedLight;
                        L4Cur = RedLight;
                        L4New = OrangeLight;
                        L5Cur = OrangeLight;
                        L5New = YellowLight;
                        L6Cur = YellowLight;
                        L6New = GreenLight;
                        break;
                    }
                case 4:
                    {
                        L1Cur = BlueLight;
                        L1New = PurpleLight;
                        L2Cur = PurpleLight;
                        L2New = RedLight;
                        L3Cur = RedLight;
                        L3New = OrangeLight;
                        L4Cur = OrangeLight;
                        L4New = YellowLight;
                        L5Cur = YellowLight;
                        L5New = GreenLight;
                        L6Cur = GreenLight;
                        L6New = BlueLight;
                        break;
                    }
                case 5:
                    {
                        L1Cur = PurpleLight;
                        L1New = RedLight;
                        L2Cur = RedLight;
                        L2New = OrangeLight;
                        L3Cur = OrangeLight;
                        L3New = YellowLight;
                        L4Cur = YellowLight;
                        L4New = GreenLight;
                        L5Cur = GreenLight;
                        L5New = BlueLight;
                        L6Cur = BlueLight;
                        L6New = PurpleLight;
                        break;
                    }
            }
            // CurState wraps after 5, so six calls, six seconds apart, bring every light back to
            // its starting color.
            CurState += 1;
            if (CurState > 5)
            {
                CurState = 0;
            }
            // The call is rescheduled only while IsChanging holds; once ResetCorridor9 clears it,
            // the pending call skips this block and the chain stops.
            Invoke("ChangeLights", 1);
        }
        Timer = 0;



    }

    /// <summary>
    /// GameController calls this every frame while another corridor is selected, so the lights snap
    /// back to their initial colors and stay still until the next trigger entry.
    /// </summary>
    public void ResetCorridor9()
    {
        //reset corridor to the initial colors of ROYGBP
        L1Cur = RedLight;
        L2Cur = OrangeLight;
        L3Cur = YellowLight;
        L4Cur = GreenLight;
        L5Cur = BlueLight;
        L6Cur = PurpleLight;
        Light1.color = L1Cur;
        Light2.color = L2Cur;
        Light3.color = L3Cur;
        Light4.color = L4Cur;
        Light5.color = L5Cur;
        Light6.color = L6Cur;
        IsChanging = false;
        CurState = 0;
    }
}
