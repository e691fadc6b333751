using UnityEngine;

public class Passage7trig2 : MonoBehaviour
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
    /// Any collider entering here ends corridor 7's flicker.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //sets the flag for the corridor to no longer flicker
        Trig1.StopFlicker();
    }
}
