/*
 * Stretches UI object X positions to fit the screen's aspect ratio. Awake stores each btn's
 * starting position, and ResizeGUI always rescales from those stored values, so pressing U to
 * repeat it does not compound the change.
 */
using UnityEngine;

public class Resizer : MonoBehaviour
{
    public GameObject[] btn;
    private Vector3[] vbtn;
    public float w = 4f;
    public float h = 3f;
    private float k = 1f;
    private float cw;
    private float ch;
    private float ck;

    public void ResizeGUI()
    {
        // Example: a 4:3 reference gives k 1.333, and a 1920x1080 screen gives ck 1.778, so a
        // stored x of 3 becomes 3 × 1.778 / 1.333 = 4.
        this.k = this.w / this.h;
        this.cw = Screen.width;
        this.ch = Screen.height;
        this.ck = this.cw / this.ch;
        for (int index = 0; index < this.btn.Length; ++index)
            this.btn[index].transform.position = new Vector3(this.vbtn[index].x * this.ck / this.k, this.vbtn[index].y, this.vbtn[index].z);
    }

    public void Awake()
    {
        this.vbtn = new Vector3[this.btn.Length];
        for (int index = 0; index < this.btn.Length; ++index)
            this.vbtn[index] = this.btn[index].transform.position;
        this.ResizeGUI();
    }

    public void Update()
    {
        if (!Input.GetKeyDown(KeyCode.U))
            return;
        this.ResizeGUI();
    }
}
