using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerCollision : MonoBehaviour
{
    public GameObject player;

    void OnCollisionEnter2D(Collision2D collision)
    {
        {
            // Only objects tagged "Obstacle" end the run. Other contacts, such as the ground, are
            // ignored.
            if (collision.collider.tag == "Obstacle")
            {
                Destroy(player);
                // Loads "EndGame" by name, so that scene must exist in the build.
                SceneManager.LoadScene("EndGame");
            }
        }
    }
}
