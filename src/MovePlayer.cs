/*
 * Makes the player rise with an upward impulse on each frame that space is held, and mirrors that
 * state in the animator's "space" flag.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour
{
    public Rigidbody2D rigidb;
    public Animator animator;
    public float playerVelocity = 2;
    bool spaceIsPressed;
       

    void Start()
    {
        rigidb.GetComponent<Rigidbody2D>();
    }


    void Update()
    {
        {
            if (Input.GetKey("space"))
            {
                spaceIsPressed = true;
                // Scaled by Time.timeScale so no force is added while timeScale is 0; the impulse
                // is added once per rendered frame, so total lift grows with frame rate.
                rigidb.AddForce(Vector2.up * playerVelocity * Time.timeScale, ForceMode2D.Impulse);
                animator.SetBool("space", true);
            }

            else
            {
                spaceIsPressed = false;
                animator.SetBool("space", false);
            }
        }
    }

    void FixedUpdate()
    {
        
    }
}
