/*
 * Each frame moves this object vertically with W and S within the limits, and on Escape stores the
 * active scene name under PreviousScene before loading Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SinglePlayerrPadle : MonoBehaviour
{
    public float speed = 5f;
    public float topLimit = 3.5f;
    public float bottomLimit = -3.5f;

    void Update()
    {
        paddelControl(KeyCode.W, KeyCode.S);

        if (Input.GetKey(KeyCode.Escape))
        {
            PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
            SceneManager.LoadScene("Menu");
        }
    }

    private void paddelControl(KeyCode up, KeyCode down)
    {
        // Up wins when both keys are held; limits are checked before stepping, so the paddle may
        // overshoot by one frame's movement.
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
