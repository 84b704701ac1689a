/*
 * Exit button hidden at zero scale on Awake; Boat shows it and sets boat, and SkipBoat dismounts
 * through that boat.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatBtn : MonoBehaviour
{
    public GameObject boat;
    void Awake()
    {
        gameObject.GetComponent<Image>().transform.localScale = new Vector3(0, 0, 0);
    }
    public void SkipBoat()
    {
        if (boat != null)
        {
            boat.GetComponent<Boat>().SetInBoatFalse();
        }
    }
}
