/*
 * Picks a random launch direction once at start, then moves the ball at constant speed along it
 * with Translate every frame.
 */
using UnityEngine;

public class BallBehaviourOne : MonoBehaviour
{
    public float ballSize = 0.5f;
    public float speed = 5f;
    private Vector2 direction;

    // Start is called before the first frame update
    void Start()
    {
        float randomAngle = Random.Range(0f, 360f);
        InitializeDirection(randomAngle * Mathf.Deg2Rad);

        // Redraws any angle within 30 degrees of straight up (60 to 120) or straight down (240 to
        // 300). Every kept direction therefore has a horizontal share with |cos| above 0.5.
        while ((randomAngle >= 60 && randomAngle <= 120) || (randomAngle >= 240 && randomAngle <= 300)) {
            randomAngle = Random.Range(0f, 360f);
            InitializeDirection(randomAngle * Mathf.Deg2Rad);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(direction * speed * Time.deltaTime);
    }

    /// <summary>
    /// Turns an angle in radians into a unit vector; Update scales it by speed.
    /// </summary>
    void InitializeDirection(float angle)
    {
        float x = Mathf.Cos(angle);
        float y = Mathf.Sin(angle);
        direction = new Vector2(x, y);
    }
}
