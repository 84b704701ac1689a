using UnityEngine;
using System.Collections.Generic;

public class CamSwipe : MonoBehaviour {
    Vector3 fp;
    Vector3 lp;
    float dragDistance;
    public Vector2 dv;
    List<Vector3> touchPositions = new List<Vector3>();

    // Use this for initialization
    void Start()
    {
        // Integer arithmetic on the pixel height: 1080 * 20 / 100 gives 216 px before conversion
        // to float.
        dragDistance = Screen.height * 20 / 100; //dragDistance is 20% height of the screen
    }

    // Update is called once per frame
    void Update()
    {
        // Every touch shares one position list, so with two fingers the first Began and the last
        // Ended form the swipe.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                touchPositions.Add(touch.position);
            }


            if (touch.phase == TouchPhase.Ended)
            {
                touchPositions.Add(touch.position);
                // The swipe is measured from the first recorded position to the last; any move in
                // between is ignored.
                fp = touchPositions[0];
                lp = touchPositions[touchPositions.Count-1];
                // Only a move beyond dragDistance on either axis counts as a drag; dv keeps its
                // previous value otherwise.
                if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                {//It's a drag
                 //check if the drag is vertical or horizontal
                    dv = new Vector2(lp.x - fp.x, lp.y - fp.y);
                    // The dominant axis picks the direction; an exact tie is treated as vertical.
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                    {   //If the horizontal movement is greater than the vertical movement...
                        if ((lp.x > fp.x))  //If the movement was to the right)
                        {   //Right swipe
                            Debug.Log("Right Swipe");
                        }
                        else
                        {   //Left swipe
                            Debug.Log("Left Swipe");
                        }
                    }
                    else
                    {   //the vertical movement is greater than the horizontal movement
                        if (lp.y > fp.y)  //If the movement was up
                        {   //Up swipe
                            Debug.Log("Up Swipe");
                        }
                        else
                        {   //Down swipe
                            Debug.Log("Down Swipe");
                        }
                    }
                }
                // Cleared on every Ended so the next touch starts a fresh swipe.
                touchPositions.Clear();
            }
        }
    }
}
