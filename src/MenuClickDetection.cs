using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pause-menu button: resume reloads the scene saved under PreviousScene, exit loads the main menu.
/// </summary>
public class MenuClickDetection : MonoBehaviour
{
    public Color hoverColor = Color.red;
    private Color originalColor;

    // Called when the user has pressed the mouse button while over the Collider
    public void OnMouseDown()
    {
        if (CompareTag("ResumeButton"))
        {
            // Relies on a paddle having saved PreviousScene before opening this menu.
            SceneManager.LoadScene(PlayerPrefs.GetString("PreviousScene"));
        }
        else if (CompareTag("ExitButton"))
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Captured once so the hover state can return to the sprite's starting colour.
        originalColor = GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit2D hit = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition));

        // Under the cursor the button shows hoverColor; everywhere else it shows originalColor.
        if (hit.collider != null && hit.collider.gameObject == gameObject)
        {
            GetComponent<SpriteRenderer>().color = hoverColor;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = originalColor;
        }
    }
}
