using UnityEngine;

/// <summary>
/// Shows btn1 and btn2 while any object in menu is active and hides them otherwise. An empty menu
/// keeps both hidden.
/// </summary>
public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    private bool b;
    private int i;

    private void Update()
    {
        this.b = false;
        foreach (GameObject gameObject in this.menu)
        {
            if (gameObject.activeSelf)
                this.b = true;
        }
        if (this.b)
        {
            // SetActive is called only when the state differs.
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
