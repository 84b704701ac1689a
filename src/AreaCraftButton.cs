/*
 * Radio-style highlight: SetOn gives every image in buttons the off sprite first and then this
 * object's image the on sprite, so this object ends lit even if it is listed in buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaCraftButton : MonoBehaviour
{
    public Sprite spOn;
    public Sprite spOff;
    private Image img;
    public Image[] buttons;
    void Awake()
    {
        img = GetComponent<Image>();
    }

    public void SetOn()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].sprite = spOff;
        }
        img.sprite = spOn;
    }
}
