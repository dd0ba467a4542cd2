/*
 * Moves a ball by updating its own position fields and bounces it off tagged walls. Each bounce
 * can also enlarge the reversed component by speedMultiplier.
 */
using UnityEngine;

public class BallBehaviourTwo : MonoBehaviour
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
        positionX += velX * Time.deltaTime;
        positionY += velY * Time.deltaTime;

        transform.position = new Vector3(positionX, positionY, 0);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("HorizontalWall"))
        {
            // Multiplying by -1 - speedMultiplier reverses and grows the component: with 0.1, velY
            // 1 becomes -1.1. With speedMultiplier 0, this is a plain reflection.
            velY *= -1 - speedMultiplier;
        }

        if (collision.gameObject.CompareTag("VerticalWall"))
        {
            velX *= -1 - speedMultiplier;
        }
    }
}
