/*
 * Runs a two-player ball by integrating its own position fields. It bounces the ball off tagged
 * walls and speeds it up on vertical ones. Score walls count points for the opposite player: below
 * the winning total, the delay coroutine pauses and re-serves; on the winning point, the win text
 * is shown and the ball stays stopped.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MultiplayerBall : MonoBehaviour
{

    public int scoreToWin = 7;
    /// <summary>
    /// This static value is shared by every instance; it sets both the serve speed and the serve's
    /// upward velY.
    /// </summary>
    public static float startSpeed = 4f;

    public TextMeshProUGUI scorePlayerOneElement;
    public TextMeshProUGUI scorePlayerTwoElement;
    public TextMeshProUGUI winPlayerOneElement;
    public TextMeshProUGUI winPlayerTwoElement;
    public float startDelay = 2;

    /// <summary>
    /// These initial values are copied from startSpeed at creation and can be replaced by values
    /// serialized in the Inspector.
    /// </summary>
    public float velX = startSpeed;
    public float velY = startSpeed;
    public float speedMultiplier = 1.1f;

    public float positionX;
    public float positionY;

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
        // The fields, not the transform, hold the position; writing them each frame overrides any
        // other movement.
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
            // Each vertical-wall hit scales the speed: (4, 4) becomes (-4.4, 4.4) with multiplier
            // 1.1, and repeated rallies compound until the next serve.
            velX *= -1 * speedMultiplier;
            velY *= speedMultiplier;
        }

        if (collision.gameObject.CompareTag("LeftScoreWall"))
        {
            // The score is tested before the increment, so with scoreToWin 7, the seventh point
            // takes the else branch; with scoreToWin 1, the first point does.
            if (scorePlayerTwo < scoreToWin - 1)
            {
                // A point against the left wall re-serves toward +x; a point against the right
                // wall passes -startSpeed.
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
    /// Holds the ball still for delay seconds, then serves it from x = 0 on a whole-number row from
    /// -4 to 3, since the integer Random.Range excludes 4.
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
