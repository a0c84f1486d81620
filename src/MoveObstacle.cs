/*
 * Slides the obstacle left at the stored speed in units per second and destroys it once it passes
 * x = -15.
 */
using UnityEngine;

public class MoveObstacle : MonoBehaviour
{
    public GameObject obstacle;
    public float objectVelocity;

    void Start()
    {
        // Read once at spawn, so a newly stored speed affects only obstacles created afterwards.
        objectVelocity = PlayerPrefs.GetInt("obstacleSpeed");
    }

    void Update()
    {
        {
            transform.Translate(Vector2.left * objectVelocity * Time.deltaTime);

            if (transform.position.x < -15)
            {
                Destroy(obstacle);
            }
        }
    }
}
