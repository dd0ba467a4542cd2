/*
 * Moves a paddle vertically from W/S or from the arrow keys, chosen by isLeftPaddel, and stops
 * stepping once it reaches bottomLimit or topLimit.
 */
using UnityEngine;

public class Padle : MonoBehaviour
{
    public float speed = 3f;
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
    }

    void paddelControl(KeyCode up, KeyCode down)
    {
        // Because of the else-if, holding both keys moves only up. The limit check runs before the
        // step, so one frame can carry the paddle just past a limit.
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
