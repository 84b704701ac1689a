/*
 * Store-link button. OpenGameURL picks a page from Application.companyName and opens either this
 * app's own store listing or a publisher's store page. Awake logs the object's name, deactivates
 * the object and sets its scale to zero, so the button starts hidden.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour
{
    public bool isMoreGames;

    public void OpenGameURL()
    {
        Debug.Log("lordetec--BtnUrl--OpenGameURL:" + this.gameObject.name);
        // When isMoreGames is true, the space-stripped company name is matched against a fixed
        // list, and the first match opens that publisher's Google Play developer page. One match
        // opens an Amazon search instead, one branch accepts two names, and a name that matches
        // none opens nothing.
        if (!this.isMoreGames)
        {
            if (Application.companyName != "ValnoNix" && Application.companyName != "ValnoNix")
                Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
            else
                Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
        }
        else if (Application.companyName.Replace(" ", string.Empty) == "ValnoNix")
            Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011");
        else if (Application.companyName.Replace(" ", string.Empty) == "FensaZo")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=FensaZo");
        else if (Application.companyName.Replace(" ", string.Empty) == "TalneDex")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=TalneDex");
        else if (Application.companyName.Replace(" ", string.Empty) == "DalbeVex")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Trigger%20Team");
        else if (Application.companyName.Replace(" ", string.Empty) == "LANRIDOR")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=LANRIDOR,+Llc");
        else if (Application.companyName.Replace(" ", string.Empty) == "DorsaTix")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=DorsaTix");
        else if (Application.companyName.Replace(" ", string.Empty) == "TalneLor")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=TalneLor");
        else if (Application.companyName.Replace(" ", string.Empty) == "ZendeVex")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=ZendeVex");
        else if (Application.companyName.Replace(" ", string.Empty) == "BribeRio" || Application.companyName.Replace(" ", string.Empty) == "ValdaBex")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=BribeRio");
        else if (Application.companyName.Replace(" ", string.Empty) == "NorroTec")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=NorroTec");
        else if (Application.companyName.Replace(" ", string.Empty) == "ValdaTix")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Cartoon+World+Games");
        else if (Application.companyName.Replace(" ", string.Empty) == "FenviVo")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Big%20Mad%20Games");
        else if (Application.companyName.Replace(" ", string.Empty) == "GalnoNor")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Pixel%20Island");
        else if (Application.companyName.Replace(" ", string.Empty) == "TorsaVia")
            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_1");
        else if (Application.companyName.Replace(" ", string.Empty) == "BranoTor")
            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_2");
        else if (Application.companyName.Replace(" ", string.Empty) == "IxdaLix")
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Fair+Casino+Games");
    }

    private void Awake()
    {
        Debug.Log("lordetec--BtnUrl--Awake:" + this.gameObject.name);
        // Once deactivated, the object gets no Update calls, and the button stays invisible unless
        // it is both reactivated and rescaled.
        this.gameObject.SetActive(false);
        this.transform.localScale = Vector3.zero;
    }
}
