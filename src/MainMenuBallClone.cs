/*
 * Gives a menu ball a random color from a fixed palette and a random velocity, then places it at
 * positionX, positionY. Each frame it drifts, and it reflects off walls identified by tag.
 */
using UnityEngine;

public class MainMenuBallClone : MonoBehaviour
{
    public float positionX;
    public float positionY;
    public float velX;
    public float velY;
    public float minSpeed;
    public float maxSpeed;

    /// <summary>
    /// Entries can be added or removed freely, because Start draws its index from the array's full
    /// length.
    /// </summary>
    Color[] colors = new Color[]
    {
        Color.red,
        Color.green,
        Color.blue,
        Color.yellow,
        Color.cyan,
        Color.magenta
    };

    // Start is called before the first frame update
    void Start()
    {
        // The int Random.Range returns 0 to Length-1, so every index is valid.
        GetComponent<SpriteRenderer>().color = colors[Random.Range(0, colors.Length)];

        // The sign and magnitude are drawn separately, so each axis speed lies in [minSpeed,
        // maxSpeed] with a random direction.
        velX = Random.Range(0f, 1f) < 0.5 ? -Random.Range(minSpeed, maxSpeed) : Random.Range(minSpeed, maxSpeed);
        velY = Random.Range(0f, 1f) < 0.5 ? -Random.Range(minSpeed, maxSpeed) : Random.Range(minSpeed, maxSpeed);

        // Replaces whatever position the object was created at with the configured start.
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
            // Reflection only reverses a component, so the speed picked in Start holds for the
            // object's lifetime.
            velY *= -1;
        }

        if (collision.gameObject.CompareTag("VerticalWall"))
        {
            velX *= -1;
        }
    }
}
