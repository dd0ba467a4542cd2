/*
 * Gives a ball a random signed velocity on each axis and places it at positionX, positionY. Every
 * frame it moves by that velocity, reversing one component when it touches a wall tagged
 * HorizontalWall or VerticalWall.
 */
using UnityEngine;

public class MenuBallClone : MonoBehaviour
{
    public float positionX;
    public float positionY;
    public float velX;
    public float velY;
    public float minSpeed;
    public float maxSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // The sign is chosen by a coin flip; the magnitude lies in [minSpeed, maxSpeed].
        velX = Random.Range(0f, 1f) < 0.5 ? -Random.Range(minSpeed, maxSpeed) : Random.Range(minSpeed, maxSpeed);
        velY = Random.Range(0f, 1f) < 0.5 ? -Random.Range(minSpeed, maxSpeed) : Random.Range(minSpeed, maxSpeed);

        // Overrides the position the object was created at.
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
            velY *= -1;
        }

        if (collision.gameObject.CompareTag("VerticalWall"))
        {
            velX *= -1;
        }
    }
}
