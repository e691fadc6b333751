/*
 * Controls one light. Entering the trigger starts a flicker that reschedules itself. StopFlicker
 * ends the flicker, so the next scheduled tick switches the light off. ResetCorridor7 restores the
 * steady on state.
 */
using UnityEngine;

public class Passage7trig1 : MonoBehaviour
{
    public Light EndLight;
    private float FlickerSpeed;
    private bool LightOn, Flickering, HasCollided;
    void Start()
    {
        EndLight.enabled = true;
        LightOn = true;
        Flickering = false;
        HasCollided = false;
    }


    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        Flickering = true;
        Flicker();
        
    }

    void Flicker()
    {
        if (Flickering)
        {
            FlickerSpeed = Random.Range(0f, 0.5f);
            if (LightOn)
            {
                EndLight.enabled = false;
                LightOn = false;

            }
            else
            {
                EndLight.enabled = true;
                LightOn = true;
            }
            Invoke("Flicker", FlickerSpeed);
            
        }
        // This runs on the first tick after StopFlicker, because that tick no longer reschedules.
        // After ResetCorridor7, HasCollided is false, so the pending tick leaves the light on.
        if (!Flickering && HasCollided)
        {
            LightOn = false;
            EndLight.enabled = false;
        }
    }
    public void StopFlicker()
    {
        Flickering = false;
        HasCollided = true;
    }

    public void ResetCorridor7()
    {
        Flickering = false;
        HasCollided = false;
        EndLight.enabled = true;
        LightOn = true;
    }
}
