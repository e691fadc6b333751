/*
 * Makes a light flicker quickly and at random. Start picks a random on or off state, then Flicker
 * toggles the light and schedules itself again through Invoke after a random delay of 0 to 0.5
 * seconds, repeating indefinitely.
 */
using UnityEngine;

public class FastFlicker : MonoBehaviour
{
    public Light CurrentLight;
    private float FlickerSpeed;
    private bool LightOn;


    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so this returns 0 or 1, an even pick
        // between on and off.
        if (Random.Range(0, 2) == 0)
        {
            LightOn = true;
            CurrentLight.enabled = true;
        }
        else
        {
            LightOn = false;
            CurrentLight.enabled = false;
        }
        Flicker();
    }


    private void Update()
    {
        
    }

    void Flicker()
    {
        FlickerSpeed = Random.Range(0f, 0.5f);
        if (LightOn)
        {
            CurrentLight.enabled = false;
            LightOn = false;

        }
        else
        {
            CurrentLight.enabled = true;
            LightOn = true;
        }
        Invoke("Flicker", FlickerSpeed);
    }
}
