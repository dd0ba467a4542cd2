/*
 * Runs the single-player ball. Each frame it integrates the ball's position fields and pins the
 * computer's paddle to the ball's height. It bounces off tagged walls and speeds up on vertical
 * ones. Score walls give the opposite side a point, then re-serve after a pause through the delay
 * coroutine, or show the win text and stop the ball on the winning point.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SinglePlayerBall : MonoBehaviour
{

    public int scoreToWin = 7;
    /// <summary>
    /// Shared by every instance; it is the serve speed after each point and the serve's upward
    /// velY.
    /// </summary>
    public static float startSpeed = 4f;

    public TextMeshProUGUI scorePlayerOneElement;
    public TextMeshProUGUI scorePlayerTwoElement;
    public TextMeshProUGUI winPlayerOneElement;
    public TextMeshProUGUI winPlayerTwoElement;
    public float startDelay = 2;

    public float velX = startSpeed;
    public float velY = startSpeed;
    public float speedMultiplier = 1.1f;

    public float positionX;
    public float positionY;

    /// <summary>
    /// Update writes this object's position every frame; it must be assigned, or the first frame
    /// throws.
    /// </summary>
    public GameObject padleAI;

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
        positionX += velX * Time.deltaTime;
        positionY += velY * Time.deltaTime;

        transform.position = new Vector3(positionX, positionY, 0);

        // The paddle stays at x = 8.5 and follows the ball's y, clamped to [-3.5, 3.5]: a ball at
        // y 5 puts it at 3.5, and a ball at y -1.2 puts it at -1.2.
        if (positionY > 3.5f)
            padleAI.transform.position = new Vector3(8.5f, 3.5f, 0);
        else if (positionY < -3.5f)
            padleAI.transform.position = new Vector3(8.5f, -3.5f, 0);
        else
            padleAI.transform.position = new Vector3(8.5f, positionY, 0);
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("HorizontalWall"))
        {
            velY *= -1;
        }

        if (collision.gameObject.CompareTag("VerticalWall"))
        {
            // With multiplier 1.1, velocity (4, 4) turns into (-4.4, 4.4) at a vertical wall, and
            // the growth compounds rally by rally.
            velX *= -1 * speedMultiplier;
            velY *= speedMultiplier;
        }

        if (collision.gameObject.CompareTag("LeftScoreWall"))
        {
            // The pre-increment score is compared: with scoreToWin 7, scores 0 to 5 re-serve and a
            // score of 6 makes this the winning point for the computer side.
            if (scorePlayerTwo < scoreToWin - 1)
            {
                StartCoroutine(delay(startDelay, startSpeed));
            }
            else
            {
                winPlayerTwoElement.text = "Robot has won!";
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
                // A point at the right wall re-serves toward -x, away from the computer's paddle
                // side at x = 8.5.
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
    /// Zeroes the velocity, waits delay seconds, then restarts from x = 0 on an integer row from -4
    /// to 3 (the upper bound is excluded), with velY = startSpeed.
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
