/*
 * Moves a paddle vertically through its transform, using W/S for the left paddle and the arrow
 * keys for the right one, between bottomLimit and topLimit. Escape saves the active scene name
 * under "PreviousScene" and opens the "Menu" scene, so the menu's resume can return here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiplayerPadle : MonoBehaviour
{
    public float speed = 5f;
    public float topLimit = 3.5f;
    public float bottomLimit = -3.5f;
    public bool isLeftPaddel;

    // Update is called once per frame
    void Update()
    {
        if (isLeftPaddel)
        {
            paddelControl(KeyCode.W, KeyCode.S);
        }
        else
        {
            paddelControl(KeyCode.UpArrow, KeyCode.DownArrow);
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
            SceneManager.LoadScene("Menu");
        }
    }

    void paddelControl(KeyCode up, KeyCode down)
    {
        // Up wins when both keys are held. Limits are tested before stepping, so the paddle can
        // overrun by one step of speed * Time.deltaTime.
        if (Input.GetKey(up) && transform.position.y < topLimit)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speed * Time.deltaTime);
        }
        else if (Input.GetKey(down) && transform.position.y > bottomLimit)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - speed * Time.deltaTime);
        }
       
    }
}
