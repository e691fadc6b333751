using UnityEngine;

public class Passage8Trig : MonoBehaviour
{
    public Light PassLight;
    public Transform Player;
    /// <summary>
    /// Holds the player's x from the last frame.
    /// </summary>
    private float xPlayerPos;
    private bool IsFollowing;
    private Vector3 StartPos;
    void Start()
    {
        IsFollowing = false;
        // The light's scene position is captured once; both following and reset use it as the
        // base.
        StartPos = PassLight.transform.position;
    }


    void Update()
    {
        //moves the light along with the player in the x direction
        if (IsFollowing)
        {
            xPlayerPos = Player.transform.position.x;
            // Only x tracks the player; y and z stay at the starting height and depth.
            PassLight.transform.position = new Vector3(xPlayerPos, StartPos.y, StartPos.z);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        //Once the player has entered the trigger, a second activation 
        //  will deactivate the corridor
        if (IsFollowing)
        {
            // The second entry stops the follow and returns the light to its start position.
            ResetCorridor8();
        }
        else
        {
            IsFollowing = true;
        }
    }

    public void ResetCorridor8()
    {
        IsFollowing = false;
        PassLight.transform.position = StartPos;
    }
}
