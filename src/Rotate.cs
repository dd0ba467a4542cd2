using UnityEngine;

/// <summary>
/// Spins the object around X and Z at speed degrees per second.
/// </summary>
public class Rotate : MonoBehaviour
{
    public float speed = 75f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.right * speed * Time.deltaTime);
        transform.Rotate(Vector3.forward, speed * Time.deltaTime);
    }
}
