/*
 * Reads the keyboard each frame to move the player. W and S push the player transform along its
 * own forward axis, A and D turn this object, and Space jumps only while isGrounded is true, which
 * any collision sets again.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Transform player;

    public float speed;

    public Rigidbody rb;

    public int jumpforce;

    bool isGrounded;

    public Animator anim;

    public float angle;
    public int Direction;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player);
        // This second call replaces the rotation from the first, using Vector3.left as the up
        // direction.
        transform.LookAt(player, Vector3.left);

        if (Input.GetKey(KeyCode.W))
        {
            // The step is speed units per frame, not per second, so the distance covered depends
            // on the frame rate.
            player.position += player.forward * speed;
            anim.Play("Running");
        }

        if (Input.GetKey(KeyCode.S))
        {
            player.position -= player.forward * speed;
            anim.Play("Running");
        }

        if (Input.GetKey(KeyCode.D))
        {
            // Turns angle degrees a second; Direction flips or scales it.
            transform.Rotate(Vector3.up * angle * Time.deltaTime * Direction);
        }

        if (Input.GetKey(KeyCode.A))
        {
            transform.Rotate(Vector3.down * angle * Time.deltaTime * Direction);
        }
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {

            rb.AddForce(transform.up * jumpforce);

            isGrounded = false;
        }
    }



    /// <summary>
    /// Any contact counts as landing, including walls, so a jump is enabled again by touching
    /// anything.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if (isGrounded == false)
        {

            isGrounded = true;
        }

    }
}
