/*
 * Moves a ball at constant velocity by updating its own position fields. A HorizontalWall hit
 * reverses velY and a VerticalWall hit reverses velX, so the ball's speed never changes.
 */
using UnityEngine;

public class BallBehaviourThree : MonoBehaviour
{

    public float positionX = 1;
    public float positionY = 1;

    public float velX = 1;
    public float velY = 1;

    public float speedMultiplier;

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(positionX, positionY, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime makes velX and velY units per second, so movement does not depend on
        // frame rate.
        positionX += velX * Time.deltaTime;
        positionY += velY * Time.deltaTime;

        transform.position = new Vector3(positionX, positionY, 0);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("HorizontalWall"))
        {
            velY *= -1;
        }

        if (collision.gameObject.CompareTag("VerticalWall"))
        {
            velX *= -1;
        }
    }
}
