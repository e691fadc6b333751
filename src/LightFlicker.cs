/*
 * Makes a light blink slowly and at random. Start picks a random on or off state, then Flicker
 * toggles the light and schedules itself again through Invoke after a random delay of 0.5 to 3
 * seconds, repeating indefinitely.
 */
using UnityEngine;

public class LightFlicker : MonoBehaviour
{
    public Light CurrentLight;
    private float FlickerSpeed;
    private bool LightOn;


    // Start is called before the first frame update
    void Start()
    {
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
        // A 0.5 to 3 second delay gives a slow, irregular blink, compared with the 0 to 0.5 second
        // range in FastFlicker.
        FlickerSpeed = Random.Range(0.5f, 3f);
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
