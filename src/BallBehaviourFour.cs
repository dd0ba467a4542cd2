/*
 * Moves a ball by integrating its own velocity fields and bounces it off walls identified by tag.
 * Vertical walls also speed it up. Each score wall adds a point for the opposite player, with no
 * winning limit. Every point freezes the ball, waits startDelay, and re-serves from the origin
 * through the delay coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BallBehaviourFour : MonoBehaviour
{
    public TextMeshProUGUI scorePlayerOneElement;
    public TextMeshProUGUI scorePlayerTwoElement;

    public float startDelay = 2;

    public static float startSpeed = 4f;

    public float positionX;
    public float positionY;

    public float velX = startSpeed;
    public float velY = startSpeed;

    public float speedMultiplier = 1.1f;

    private int scorePlayerOne = 0;
    private int scorePlayerTwo = 0;

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(positionX, positionY, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Multiplying by Time.deltaTime makes the velocities units per second. Writing the fields
        // to the transform overrides any other movement of the object.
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
            // With multiplier 1.1, a ball moving at (4, 4) leaves a vertical wall at (-4.4, 4.4).
            velX *= -1 * speedMultiplier;
            velY *= speedMultiplier;
        }

        if (collision.gameObject.CompareTag("LeftScoreWall"))
        {
            // The left score wall is player two's point, so the re-serve heads toward positive x.
            scorePlayerTwo++;
            scorePlayerTwoElement.text = $"{scorePlayerTwo}";

            StartCoroutine(delay(startDelay, startSpeed));
        }

        if (collision.gameObject.CompareTag("RightScoreWall"))
        {
            scorePlayerOne++;
            scorePlayerOneElement.text = $"{scorePlayerOne}";

            StartCoroutine(delay(startDelay, -startSpeed));
        }
    }

    /// <summary>
    /// Stops the ball, waits delay seconds, then puts it at exactly (0, 0) with the given
    /// horizontal velocity and an upward velY of startSpeed.
    /// </summary>
    IEnumerator delay(float delay, float startVelX)
    {
        velX = 0;
        velY = 0;

        yield return new WaitForSeconds(delay);

        velX = startVelX;
        velY = startSpeed;

        positionX = 0;
        positionY = 0;

        transform.position = new Vector3(positionX, positionY, 0);
    }
}
