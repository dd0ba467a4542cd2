using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main-menu button that loads a scene chosen by its own tag and turns hoverColor while under the
/// cursor.
/// </summary>
public class MainMenuClickDetection : MonoBehaviour
{
    public Color hoverColor = Color.red;

    // Called when the user has pressed the mouse button while over the Collider
    public void OnMouseDown()
    {
        if (CompareTag("OnePlayerButton"))
        {
            SceneManager.LoadScene("SinglePlayer");
        }
        else if (CompareTag("TwoPlayerButton"))
        {
            SceneManager.LoadScene("Multiplayer");
        }
        else if (CompareTag("CustomPongButton"))
        {
            SceneManager.LoadScene("AirHokey");
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Raycasts from the mouse every frame, so hover works without depending on mouse-enter
        // events; needs a camera tagged MainCamera.
        RaycastHit2D hit = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition));

        if (hit.collider != null && hit.collider.gameObject == gameObject)
        {
            GetComponent<SpriteRenderer>().color = hoverColor;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
        }
    }
}
