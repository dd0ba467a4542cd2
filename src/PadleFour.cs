/*
 * Moves a paddle up and down from W/S when isLeftPaddel is set, and from the arrow keys otherwise,
 * within bottomLimit and topLimit.
 */
using UnityEngine;

public class PadleFour : MonoBehaviour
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
    }

    void paddelControl(KeyCode up, KeyCode down)
    {
        // Only one direction is applied per frame, with up taking priority. The check precedes the
        // step, so the paddle may end up to speed * Time.deltaTime beyond a limit.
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
