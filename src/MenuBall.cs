/*
 * Drives a bouncing background ball. It picks a random velocity and spawns a random count of
 * ballPrefab copies at the origin, then integrates its position each frame and reflects off tagged
 * walls.
 */
using UnityEngine;

public class MenuBall : MonoBehaviour
{
    public GameObject ballPrefab;
    public float positionX;
    public float positionY;
    public float velX;
    public float velY;
    public float minSpeed;
    public float maxSpeed;
    public int minClones;
    public int maxClones;
    public int clones;

    // Start is called before the first frame update
    void Start()
    {
        // A coin flip picks the sign of each axis, and the magnitude comes from [minSpeed,
        // maxSpeed].
        velX = Random.Range(0f, 1f) < 0.5 ? -Random.Range(minSpeed, maxSpeed) : Random.Range(minSpeed, maxSpeed);
        velY = Random.Range(0f, 1f) < 0.5 ? -Random.Range(minSpeed, maxSpeed) : Random.Range(minSpeed, maxSpeed);

        transform.position = new Vector3(positionX, positionY, 0);

        // maxClones is exclusive for the integer overload, so clones ends up between minClones and
        // maxClones - 1.
        clones = Random.Range(minClones, maxClones);

        for (var i = 0; i < clones; i++)
            Instantiate(ballPrefab, new Vector3(0, 0, 0), Quaternion.identity);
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
        // Reversing one component keeps the speed unchanged across bounces.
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
