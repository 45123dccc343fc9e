/*
 * Plays a gray, red or blue node animation that matches its stored owner. It copies that owner
 * from any CapturePoint it overlaps whose trigger is tagged Capture.
 */
using UnityEngine;

public class Node_Script : MonoBehaviour {

    tk2dSpriteAnimator anim;

    public PointStatus nodeowner;

	void Start () 
    {
        anim = GetComponent<tk2dSpriteAnimator>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The animation is requested again every frame, not only when the owner changes.
        if (nodeowner == PointStatus.NEUTRAL)
        {
            anim.Play("Node_Gray");
        }

        else if (nodeowner == PointStatus.RED)
        {
            anim.Play("Node_Red");
        }

        else if (nodeowner == PointStatus.BLUE)
        {
            anim.Play("Node_Blue");
        }
	}

    void OnTriggerStay2D (Collider2D other)
    {
        if (other.tag == "Capture")
        {
            // The owner is read again on every physics step of the overlap, so the node follows
            // ownership changes made while it stays in contact.
            if (other.gameObject.GetComponent<CapturePoint>().owner == PointStatus.NEUTRAL)
            {
                nodeowner = PointStatus.NEUTRAL;
            }

            else if (other.gameObject.GetComponent<CapturePoint>().owner == PointStatus.RED)
            {
                nodeowner = PointStatus.RED;
            }

            else if (other.gameObject.GetComponent<CapturePoint>().owner == PointStatus.BLUE)
            {
                nodeowner = PointStatus.BLUE;
            }
        }   
    }
}
