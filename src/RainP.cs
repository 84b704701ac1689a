/*
 * Moves a drop down each frame and destroys it below y = -5. Snow falls at half speed and also
 * drifts toward -X at 0.3 of speed.
 */
using UnityEngine;

public class RainP : MonoBehaviour
{
    public bool isSnow;
    public float speed = 4;
    void Update()
    {
        if (isSnow)
        {
            transform.position -= new Vector3(0.3f*speed * Time.deltaTime, 0.5f*speed * Time.deltaTime, 0);
        }
        else
        {
            transform.position -= new Vector3(0, speed * Time.deltaTime, 0);
        }
        if (transform.position.y < -5)
            Destroy(gameObject);
    }
}
