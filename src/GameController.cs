/*
 * Drives the corridor selector and HUD. Number keys 1 to 9 teleport the Player to the start of a
 * corridor and set CorridorNum, which decides the warning signs, the on-screen counter and the
 * resets. Corridors 3, 4 and 7 show a warning sign and label that Space dismisses. Every frame,
 * the trigger scripts of corridors 7, 8 and 9 are reset unless that corridor is selected, so
 * leaving one returns it to its starting state.
 */
using UnityEngine;
using TMPro;

public class GameController : MonoBehaviour
{
    public Transform Player;
    public Transform WarningPass3, WarningPass4, WarningPass7;

    public Passage7trig1 Pass7Trig1;
    public Passage8Trig Pass8Trig;
    public Passage9trig Pass9Trig;

    public GameObject lblWarn;
    public TextMeshProUGUI Counter, InteractNum;
    /// <summary>
    /// Only the values 1 to 9 are ever assigned.
    /// </summary>
    private int CorridorNum = 1;


    // Start is called before the first frame update
    void Start()
    {
        // Start matches pressing 1, except that all three warning signs are switched on.
        Player.transform.position = new Vector3(9f, 3f, -445.5f);
        CorridorNum = 1;
        WarningPass3.gameObject.SetActive(true);
        WarningPass4.gameObject.SetActive(true);
        WarningPass7.gameObject.SetActive(true);
        lblWarn.SetActive(false);
        InteractNum.SetText("");
    }


    // Update is called once per frame
    void Update()
    {
        
        //Pressing 1-9 will change the corridor that the player is in
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Each key n places the player at z = -445.5 + 100 × (n − 1); for example, key 7 gives
            // -445.5 + 600 = 154.5.
            Player.transform.position = new Vector3(9f, 3f, -445.5f);
            CorridorNum = 1;
            lblWarn.SetActive(false);
            InteractNum.SetText("");
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Player.transform.position = new Vector3(9f, 3f, -345.5f);
            CorridorNum = 2;
            lblWarn.SetActive(false);
            InteractNum.SetText("");
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            WarningPass3.gameObject.SetActive(true);
            lblWarn.SetActive(true);
            Player.transform.position = new Vector3(9f, 3f, -245.5f);
            CorridorNum = 3;
            InteractNum.SetText("");
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            WarningPass4.gameObject.SetActive(true);
            lblWarn.SetActive(true);
            Player.transform.position = new Vector3(9f, 3f, -145.5f);
            CorridorNum = 4;
            InteractNum.SetText("");
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            Player.transform.position = new Vector3(9f, 3f, -45.5f);
            CorridorNum = 5;
            lblWarn.SetActive(false);
            InteractNum.SetText("");
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            Player.transform.position = new Vector3(9f, 3f, 54.5f);
            CorridorNum = 6;
            lblWarn.SetActive(false);
            InteractNum.SetText("");
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            WarningPass7.gameObject.SetActive(true);
            lblWarn.SetActive(true);
            Player.transform.position = new Vector3(9f, 3f, 154.5f);
            CorridorNum = 7;
            // The per-frame reset below skips the selected corridor, so pressing 7 again while
            // already in corridor 7 depends on this call to restore it.
            Pass7Trig1.ResetCorridor7();
            InteractNum.SetText("Interactive: 2 events");

        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            Player.transform.position = new Vector3(9f, 3f, 254.5f);
            CorridorNum = 8;
            Pass8Trig.ResetCorridor8();
            lblWarn.SetActive(false);
            InteractNum.SetText("Interactive: 1 event");
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            Player.transform.position = new Vector3(9f, 3f, 354.5f);
            CorridorNum = 9;
            Pass9Trig.ResetCorridor9();
            lblWarn.SetActive(false);
            InteractNum.SetText("Interactive: 1 event");
        }


        //closes warning signs and resets reset methods if present
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space hides only the sign of the selected corridor; pressing that corridor's number
            // key shows the sign again.
            if (CorridorNum == 3)
            {
                WarningPass3.gameObject.SetActive(false);
                lblWarn.SetActive(false);
            }
            if (CorridorNum == 4)
            {
                WarningPass4.gameObject.SetActive(false);
                lblWarn.SetActive(false);
            }
            if (CorridorNum == 7)
            {
                WarningPass7.gameObject.SetActive(false);
                lblWarn.SetActive(false);
            }
        }
        // These checks run after the key handlers, so a corridor that is left is reset in the same
        // frame, and the calls repeat every frame while it stays unselected.
        if (CorridorNum != 7)
        {
            Pass7Trig1.ResetCorridor7();
        }
        if (CorridorNum != 8)
        {
            Pass8Trig.ResetCorridor8();
        }
        if (CorridorNum != 9)
        {
            Pass9Trig.ResetCorridor9();
        }



        //UI for counter text / corridor num
        Counter.SetText("Corridor selected (press 1-9): " + CorridorNum);

    }

    
}
