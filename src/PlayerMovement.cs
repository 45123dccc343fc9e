/*
 * Drives one player: it pushes the player's Rigidbody2D from that player's movement axes, tracks
 * health and handles trigger zones. The tag selects both the input axes and the team, with
 * Player1/Player2 on red and Player3/Player4 on blue. Staying in a trigger heals the player in
 * their own spawn, drains them in the enemy spawn, and counts down a capture on a point their team
 * does not own. Update then turns health into the _needRepair flag and a tint, which
 * PlayerShooting and the capture logic read.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    tk2dSprite sprite;

	float movementSpeed = 65f;
    /// <summary>
    /// Seconds a player must stay on a point before it flips to their team; every trigger this
    /// player touches shares this one countdown.
    /// </summary>
    float timeCap = 3f;

    bool capRed;
    bool capBlue;

    public bool _needRepair = false;
    /// <summary>
    /// Three is full health; spawn zones restore it, while bullets and the enemy spawn take one
    /// each.
    /// </summary>
    public int health = 3;

    public Color lerpedColor = Color.white;

    /// <summary>
    /// Tint for Player1/Player2 when health reaches zero; blueDamage does the same for
    /// Player3/Player4.
    /// </summary>
    Color redDamage = new Color (69/255f, 76/255f, 201/255f, 255/255f);
    Color blueDamage = new Color (219/255f, 66/255f, 66/255f, 255/255f);

	void Start () 
    {
        sprite = GetComponent<tk2dSprite>();	
	}
	
	// Update is called once per frame
	void Update() 
    {
        // Repeated decrements can push health below zero between frames. This clamps it and marks
        // the player as needing repair until they are healed back above zero.
        if (health <= 0)
        {
            health = 0;
            if (gameObject.tag == "Player1" || gameObject.tag == "Player2")
            {
                sprite.color = redDamage;
            }

            if (gameObject.tag == "Player3" || gameObject.tag == "Player4")
            {
                sprite.color = blueDamage;
            }

            _needRepair = true;
        }

        else
        {
            // Any positive health clears the tint and the flag, so healing in the own spawn
            // restores shooting and capturing.
            sprite.color = Color.white;
            _needRepair = false;
        }
	}

    void FixedUpdate()
    {
        // Forces are applied in FixedUpdate so that they line up with physics steps.
        MovePlayers();
    }

    void MovePlayers()
    {
        //Movement Player 1
		if (gameObject.tag == "Player1")
		{
			if (Input.GetAxis("Horizontal_P1") > 0)
			{
                rigidbody2D.AddForce(Vector2.right * movementSpeed);
			}
			
			if (Input.GetAxis("Horizontal_P1") < 0)
			{
                rigidbody2D.AddForce(Vector2.right * -movementSpeed);
			}
			
			// A negative vertical reading pushes toward +y and a positive one toward -y, the
			// reverse of the horizontal mapping; the other three players use the same scheme.
			if (Input.GetAxis("Vertical_P1") < 0)
			{
                rigidbody2D.AddForce(Vector2.up * movementSpeed);
			}
			
			if (Input.GetAxis("Vertical_P1") > 0)
			{
                rigidbody2D.AddForce(Vector2.up * -movementSpeed);
			}
		}
		
		//Movement Player 2
		if (gameObject.tag == "Player2")
		{
			if (Input.GetAxis("Horizontal_P2") > 0)
			{
                rigidbody2D.AddForce(Vector2.right * movementSpeed);
			}
			
			if (Input.GetAxis("Horizontal_P2") < 0)
			{
                rigidbody2D.AddForce(Vector2.right * -movementSpeed);
			}
			
			if (Input.GetAxis("Vertical_P2") < 0)
			{
                rigidbody2D.AddForce(Vector2.up * movementSpeed);
			}
			
			if (Input.GetAxis("Vertical_P2") > 0)
			{
                rigidbody2D.AddForce(Vector2.up * -movementSpeed);
			}
		}

        //Movement player 3
        if (gameObject.tag == "Player3")
        {
            if (Input.GetAxis("Horizontal_P3") > 0)
            {
                rigidbody2D.AddForce(Vector2.right * movementSpeed);
            }

            if (Input.GetAxis("Horizontal_P3") < 0)
            {
                rigidbody2D.AddForce(Vector2.right * -movementSpeed);
            }

            if (Input.GetAxis("Vertical_P3") < 0)
            {
                rigidbody2D.AddForce(Vector2.up * movementSpeed);
            }

            if (Input.GetAxis("Vertical_P3") > 0)
            {
                rigidbody2D.AddForce(Vector2.up * -movementSpeed);
            }
        }

        //Movement Player 4
        if (gameObject.tag == "Player4")
        {
            if (Input.GetAxis("Horizontal_P4") > 0)
            {
                rigidbody2D.AddForce(Vector2.right * movementSpeed);
            }

            if (Input.GetAxis("Horizontal_P4") < 0)
            {
                rigidbody2D.AddForce(Vector2.right * -movementSpeed);
            }

            if (Input.GetAxis("Vertical_P4") < 0)
            {
                rigidbody2D.AddForce(Vector2.up * movementSpeed);
            }

            if (Input.GetAxis("Vertical_P4") > 0)
            {
                rigidbody2D.AddForce(Vector2.up * -movementSpeed);
            }
        }
    }

    void OnTriggerStay2D (Collider2D other)
    {
        //If player one is on red spawn zone, heal to full hp
        //then if player one enters blue zone, it loses hp
        if (gameObject.tag == "Player1" || gameObject.tag == "Player2")
        {
            if (other.gameObject.tag == "RedSpawn")
            {
                health = 3;
                _needRepair = false;
            }

            else if (other.gameObject.tag == "BlueSpawn")
            {
                // This runs on every physics step spent inside the enemy spawn, so full health of
                // 3 is gone after three steps.
                health--;
            }
        }

        //If player two is on blue spawn zone, heal to full hp
        //then if player two enters red zone, it loses hp
        else if (gameObject.tag == "Player3" || gameObject.tag == "Player4")
        {
            if (other.gameObject.tag == "BlueSpawn")
            {
                health = 3;
                _needRepair = false;
            }

            else if (other.gameObject.tag == "RedSpawn")
            {
                health--;
            }
        }

        if (gameObject.tag == "Player1" || gameObject.tag == "Player2")
        {
            if (other.gameObject.tag == "Capture")
            {
                capRed = true;
            }

            else
            {
                capRed = false;
            }
        }

        else if (gameObject.tag == "Player3" || gameObject.tag == "Player4")
        {
            if (other.gameObject.tag == "Capture")
            {
                capBlue = true;
            }

            else
            {
                capBlue = false;
            }
        }

        // Only a player not waiting for repair counts down. Inside a physics callback,
        // Time.deltaTime is the fixed step, so the 3 seconds are measured in physics time.
        if (_needRepair == false && other.tag == "Capture")
        {
            if (gameObject.tag == "Player1" || gameObject.tag == "Player2")
            {
                if (other.gameObject.GetComponent<CapturePoint>().owner != PointStatus.RED)
                {
                    timeCap -= Time.deltaTime;

                    // Red flips the point at timeCap <= 0 and blue at < 0. Once the point shows
                    // the team's own colour, the countdown restarts at 3.
                    if (timeCap <= 0)
                    {
                        other.gameObject.GetComponent<CapturePoint>().owner = PointStatus.RED;
                    }
                }  

                if (other.gameObject.GetComponent<CapturePoint>().owner == PointStatus.RED)
                    timeCap = 3f;
            }
        }

        if (_needRepair == false && other.tag == "Capture")
        {
            if (gameObject.tag == "Player3" || gameObject.tag == "Player4")
            {
                if (other.gameObject.GetComponent<CapturePoint>().owner != PointStatus.BLUE)
                {
                    timeCap -= Time.deltaTime; 

                    if (timeCap < 0)
                    {
                        other.gameObject.GetComponent<CapturePoint>().owner = PointStatus.BLUE;
                    }
                }

                if (other.gameObject.GetComponent<CapturePoint>().owner == PointStatus.BLUE)
                    timeCap = 3f;
            }
        }
    }

    void OnTriggerExit2D (Collider2D other)
    {
        capRed = false;
        capBlue = false;
        // Leaving any trigger, not just the point, resets the capture countdown, so a player who
        // exits another zone mid-capture starts over.
        timeCap = 3f;
    }

}
