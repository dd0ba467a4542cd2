/*
 * Moves a paddle directly through its transform from keyboard input. The left paddle uses W/A/S/D
 * and the right paddle uses the arrow keys, within per-axis limits. Pressing Escape stores the
 * active scene's name under the PlayerPrefs key "PreviousScene" and loads the "Menu" scene, whose
 * resume button loads that name again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AirHokeyPadle : MonoBehaviour
{
    public float speed = 5f;
    public float topLimit = 3.5f;
    public float bottomLimit = -3.5f;
    /// <summary>
    /// For the left paddle, a left step requires x above borderLimit and a right step requires x
    /// below centerLimit. The right paddle uses centerLimit as its left stop and borderLimit as its
    /// right stop.
    /// </summary>
    public float borderLimit = 8.5f;
    public float centerLimit = 3.5f;
    public bool isLeftPaddel;

    // Update is called once per frame
    void Update()
    {
        if (isLeftPaddel)
        {
            paddelControl(KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D);
        }
        else
        {
            paddelControl(KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow);
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            // The name is saved before the load because the menu needs it to return to this scene.
            PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
            SceneManager.LoadScene("Menu");
        }
    }

    /// <summary>
    /// Only the first matching branch of the chain runs, so the paddle moves on one axis per frame
    /// and vertical keys win over horizontal ones. Limits are checked before stepping, so the
    /// paddle can pass a limit by up to one step of speed * Time.deltaTime.
    /// </summary>
    void paddelControl(KeyCode up, KeyCode down, KeyCode left, KeyCode right)
    {
        if (Input.GetKey(up) && transform.position.y < topLimit)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speed * Time.deltaTime);
        }
        else if (Input.GetKey(down) && transform.position.y > bottomLimit)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - speed * Time.deltaTime);
        }
        else if (isLeftPaddel && Input.GetKey(left) && transform.position.x > borderLimit)
        {
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y);
        }
        else if (isLeftPaddel && Input.GetKey(right) && transform.position.x < centerLimit)
        {
            transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y);
        }
        else if (!isLeftPaddel && Input.GetKey(left) && transform.position.x > centerLimit)
        {
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y);
        }
        else if (!isLeftPaddel && Input.GetKey(right) && transform.position.x < borderLimit)
        {
            transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y);
        }
    }
}
