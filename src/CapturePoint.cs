/*
 * Holds a capture point's owning team and shows a matching sprite. While red or blue owns the
 * point, that team gets one point on the scene's GameController every three seconds;
 * PlayerMovement changes the owner.
 */
using UnityEngine;

public class CapturePoint : MonoBehaviour {

    tk2dSprite sprite;

    public PointStatus owner;
    public float pointTimer = 3f;
    GameControllerScript gameController;

    GameObject go;

	void Start () 
    {
        sprite = GetComponent<tk2dSprite>();
        // Looks up the object named GameController, whose GameControllerScript holds both score
        // counters.
        go = GameObject.Find("GameController");           
        gameController = go.GetComponent<GameControllerScript>();    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (owner == PointStatus.NEUTRAL)
        {
            sprite.SetSprite("nodeoverlay_neutral_8");
        }

        else if (owner == PointStatus.RED)
        {
            pointTimer -= Time.deltaTime;
            if (pointTimer < 0)
            {
                // The timer restarts at 3 instead of carrying over the overshoot, and it keeps its
                // current value when ownership changes hands.
                pointTimer = 3f;
                 gameController.redPoints++;
            }
            sprite.SetSprite("splat_red_96");

        }

        else if (owner == PointStatus.BLUE)
        {
            pointTimer -= Time.deltaTime; 
            sprite.SetSprite("splat_blue_96");
             if (pointTimer < 0)
             {
                pointTimer = 3f;
                gameController.bluePoints++;
             }
        }

	}
}
