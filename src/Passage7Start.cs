using UnityEngine;

public class Passage7Start : MonoBehaviour
{
    public Passage7trig1 Trig1;

    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Fires for any collider entering, so every entry through the start of the corridor reloads
    /// it.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // If the corridor is "reset" due to player entering it, calls its reset method
        Trig1.ResetCorridor7();
    }
}
