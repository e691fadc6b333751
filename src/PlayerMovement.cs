using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Rigidbody Player;
    public float MoveSpeed = 12f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        // Moves relative to the facing set by CameraMovement's yaw.
        Vector3 move = transform.right * x + transform.forward * z;

        // Setting the horizontal velocity directly gives instant stops with no acceleration; the
        // diagonal speed is about 1.41 times MoveSpeed. The vertical velocity is kept for gravity.
        Player.velocity = new Vector3(move.x * MoveSpeed, Player.velocity.y, move.z * MoveSpeed);
    }
}
