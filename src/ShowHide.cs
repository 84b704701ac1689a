/*
 * Every frame, shows btn1 and btn2 while any object in menu is active and hides both when none is.
 * SetActive is only called when a button's state differs; each early return skips just btn2's
 * change, which is the last step.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    private bool anyOpen;
    private int i;

    private void Update()
    {
        this.anyOpen = false;
        foreach (GameObject menuObject in this.menu)
        {
            if (menuObject.activeSelf)
                this.anyOpen = true;
        }
        if (this.anyOpen)
        {
            if (!this.btn1.activeSelf)
                this.btn1.SetActive(true);
            if (this.btn2.activeSelf)
                return;
            this.btn2.SetActive(true);
        }
        else
        {
            if (this.btn1.activeSelf)
                this.btn1.SetActive(false);
            if (!this.btn2.activeSelf)
                return;
            this.btn2.SetActive(false);
        }
    }
}
