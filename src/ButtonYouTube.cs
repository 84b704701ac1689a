/*
 * Opens a fixed YouTube channel page, with its subscribe prompt, through Application.OpenURL.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour
{
    public void OpenUrlYouTube()
    {
        Application.OpenURL("https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID?sub_confirmation=1");
    }
}
