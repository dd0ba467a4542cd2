/*
 * Moves a ball by updating its own position fields each frame, without physics, and tints it by
 * which half of the field it is in. Trigger contacts are sorted by tag. Horizontal walls flip the
 * vertical velocity. Vertical walls reverse and speed up the ball. Score walls give the opposite
 * player a point, then either pause and re-serve through the delay coroutine or, on the winning
 * point, show the win text and leave the ball stopped.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UIElements;

public class AirHokeyBall : MonoBehaviour
{

    public int scoreToWin = 7;
    /// <summary>
    /// Static, so every instance shares it; it is the serve speed for both axes after each point.
    /// </summary>
    public static float startSpeed = 4f;

    public TextMeshProUGUI scorePlayerOneElement;
    public TextMeshProUGUI scorePlayerTwoElement;
    public TextMeshProUGUI winPlayerOneElement;
    public TextMeshProUGUI winPlayerTwoElement;
    public float startDelay = 2;

    /// <summary>
    /// The initializers copy startSpeed when the component is created; values serialized in the
    /// Inspector replace them.
    /// </summary>
    public float velX = startSpeed;
    public float velY = startSpeed;
    public float speedMultiplier = 1.1f;

    /// <summary>
    /// These fields are the ball's real position: Update advances them and writes them to the
    /// transform, so any move made to the transform elsewhere is overwritten on the next frame.
    /// </summary>
    public float positionX;
    public float positionY;

    public float explosionForce = 10f;


    private int scorePlayerOne = 0;
    private int scorePlayerTwo = 0;

    private SpriteRenderer spriteRenderer;
    private Rigidbody2D rigidBody;

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(positionX, positionY, 0);

        spriteRenderer = GetComponent<SpriteRenderer>();

        rigidBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        positionX += velX * Time.deltaTime;
        positionY += velY * Time.deltaTime;

        transform.position = new Vector3(positionX, positionY, 0);

        // A ball left of x = 0 is red; at exactly 0 or to the right it is blue.
        if (positionX < 0)
        {
            spriteRenderer.color = Color.red;
        }
        else
        {
            spriteRenderer.color = Color.blue;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("HorizontalWall"))
        {
            velY *= -1;
        }

        if (collision.gameObject.CompareTag("VerticalWall"))
        {
            // Both axes scale on each vertical-wall hit: with multiplier 1.1, velX 4 becomes -4.4
            // and velY 4 becomes 4.4, and the growth compounds until the next serve resets it.
            velX *= -1 * speedMultiplier;
            velY *= speedMultiplier;
        }

        if (collision.gameObject.CompareTag("LeftScoreWall"))
        {
            // The test uses the score before it is incremented below: with scoreToWin 7, scores 0
            // to 5 lead to a re-serve, while a score of 6 makes this point the seventh and ends
            // the game.
            if (scorePlayerTwo < scoreToWin - 1)
            {
                // A point at the left wall re-serves with positive velX (toward the right); a
                // point at the right wall passes -startSpeed.
                StartCoroutine(delay(startDelay, startSpeed));
            }
            else
            {
                winPlayerTwoElement.text = "Player 2 has won!";
                velX = 0;
                velY = 0;
            }

            scorePlayerTwo++;
            scorePlayerTwoElement.text = $"{scorePlayerTwo}";
        }

        if (collision.gameObject.CompareTag("RightScoreWall"))
        {
            if (scorePlayerOne < scoreToWin - 1)
            {
                StartCoroutine(delay(startDelay, -startSpeed));
            }
            else
            {
                winPlayerOneElement.text = "Player 1 has won!";
                velX = 0;
                velY = 0;
            }

            scorePlayerOne++;
            scorePlayerOneElement.text = $"{scorePlayerOne}";
        }
    }

    /// <summary>
    /// Freezes the ball where it stands, waits the given seconds, then serves from x = 0 with velY
    /// = startSpeed. The integer Random.Range excludes its upper bound, so the row is a whole
    /// number from -4 to 3.
    /// </summary>
    IEnumerator delay(float delay, float startVelX)
    {
        velX = 0;
        velY = 0;

        yield return new WaitForSeconds(delay);

        velX = startVelX;
        velY = startSpeed;

        positionX = 0;
        positionY = Random.Range(-4, 4);

        transform.position = new Vector3(positionX, positionY, 0);
    }
}
