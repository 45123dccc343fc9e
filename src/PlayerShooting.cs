/*
 * Turns each player's right-stick input into aiming and firing. The object rotates to the stick
 * angle, and when the cooldown has run out and the stick is off centre, a bullet prefab is spawned
 * a short way along the aim. Update refreshes the stick flags for all four players, then calls
 * PlayerShoot with the tag's axis names, but only while PlayerMovement reports no repair needed.
 * The cooldown in timeShoot only ticks inside PlayerShoot, so it pauses while the player is down.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayerShooting : MonoBehaviour {

    /// <summary>
    /// Cooldown in seconds between shots; it resets to 0.3 after each shot.
    /// </summary>
    float timeShoot = .3f;
    public bool _canShoot = true;

    private float speed = 50f;
	
	public Vector3 playerPosition;
	
	public float rotation = 0f;
    public float p2rotation = 0f;

    public float p3rotation = 0f;
    public float p4rotation = 0f;
	
	private float anglex;
	private float angley;
    public bool p_shoot;
    public bool p1_shoot;
    public bool p2_shoot;
    public bool p3_shoot;
    public bool p4_shoot;
	
    public Rigidbody2D bullet;       //public fire prefab
	public Transform instanceBullet;
	public AudioClip firing;

    public Quaternion rotationS = Quaternion.identity;

    string p1 = "Player1";
    string p2 = "Player2";
    string p3 = "Player3";
    string p4 = "Player4";

    string p1_axisH = "ShootH_P1";
    string p1_axisV = "ShootV_P1";

    string p2_axisH = "ShootH_P2";
    string p2_axisV = "ShootV_P2";

    string p3_axisH = "ShootH_P3";
    string p3_axisV = "ShootV_P3";

    string p4_axisH = "ShootH_P4";
    string p4_axisV = "ShootV_P4";
	
	void Start () 
    { 
	}
	
	void rightAnalogue()
	{
        // A stick counts as active when either axis is nonzero in any direction, and all four
        // flags are refreshed whatever this object's tag is.
        if (Input.GetAxis("ShootH_P1") > 0 || Input.GetAxis("ShootH_P1") < 0 || Input.GetAxis("ShootV_P1") > 0 || Input.GetAxis("ShootV_P1") < 0)
        {
            p1_shoot = true;
        }

        else
        {
            p1_shoot = false;
        }

        if (Input.GetAxis("ShootH_P2") > 0 || Input.GetAxis("ShootH_P2") < 0 || Input.GetAxis("ShootV_P2") > 0 || Input.GetAxis("ShootV_P2") < 0)
        {
            p2_shoot = true;
        }

        else
        {
            p2_shoot = false;
        }

        if (Input.GetAxis("ShootH_P3") > 0 || Input.GetAxis("ShootH_P3") < 0 || Input.GetAxis("ShootV_P3") > 0 || Input.GetAxis("ShootV_P3") < 0)
        {
            p3_shoot = true;
        }

        else
        {
            p3_shoot = false;
        }

        if (Input.GetAxis("ShootH_P4") > 0 || Input.GetAxis("ShootH_P4") < 0 || Input.GetAxis("ShootV_P4") > 0 || Input.GetAxis("ShootV_P4") < 0)
        {
            p4_shoot = true;
        }
        else
        {
            p4_shoot = false;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        rightAnalogue();

        if (gameObject.GetComponent<PlayerMovement>()._needRepair == false)
        {
            if (gameObject.tag == "Player1")
            {
                PlayerShoot(p1, p1_axisH, p1_axisV, p1_shoot);
            }

            if (gameObject.tag == "Player2")
            {
                PlayerShoot(p2, p2_axisH, p2_axisV, p2_shoot);
            }

            if (gameObject.tag == "Player3")
            {
                PlayerShoot(p3, p3_axisH, p3_axisV, p3_shoot);
            }

            if (gameObject.tag == "Player4")
            {
                PlayerShoot(p4, p4_axisH, p4_axisV, p4_shoot);
            }
        }
	}
	
	
	void PlayerShoot (string player, string axisH, string axisV, bool p_shoot)
	{
        // _canShoot is decided from the value before this frame's decrement, so the next shot
        // comes on the first frame that starts with timeShoot at or below zero.
        if (timeShoot <= 0)
        {
            _canShoot = true;
        }

        else if (timeShoot > 0)
        {
            _canShoot = false;
        }
        
        timeShoot -= Time.deltaTime;
        print(timeShoot);
		
        if (gameObject.tag == "Player1")
        {
            // The vertical axis is negated before Atan2, so pushing the stick right gives 0
            // degrees and a positive vertical reading gives -90; Atan2 keeps the result within
            // -180 to 180.
            rotation = Mathf.Atan2(-Input.GetAxis("ShootV_P1"), Input.GetAxis("ShootH_P1")) * Mathf.Rad2Deg;
        }

        if (gameObject.tag == "Player2")
        {
            rotation = Mathf.Atan2(-Input.GetAxis("ShootV_P2"), Input.GetAxis("ShootH_P2")) * Mathf.Rad2Deg;
        }

        if (gameObject.tag == "Player3")
        {
            rotation = Mathf.Atan2(-Input.GetAxis("ShootV_P3"), Input.GetAxis("ShootH_P3")) * Mathf.Rad2Deg;
        }

        if (gameObject.tag == "Player4")
        {
            rotation = Mathf.Atan2(-Input.GetAxis("ShootV_P4"), Input.GetAxis("ShootH_P4")) * Mathf.Rad2Deg;
        }

		transform.eulerAngles = new Vector3(0, 0, rotation);
		
		// The spawn offset follows the aim. At exact multiples of 45 degrees it is set to the
		// grid offsets below.
		anglex = Mathf.Cos(rotation * Mathf.Deg2Rad);
		// Example: aiming at 30 degrees gives anglex 0.866 and angley 0.5, so the bullet appears
		// about (1.73, 1.0) from the player; at exactly 45 the override makes the offset (2, 2).
		angley = Mathf.Sin(rotation * Mathf.Deg2Rad);
		if(rotation == 0)
		{
			anglex = 1;
			angley = 0;
		}
		
		if(rotation == 45)
		{
			anglex = 1;
			angley = 1;
		}
		
		if (rotation == 90)
		{
			anglex = 0;
			angley = 1;
		}
		
		if (rotation == 135)
		{
			anglex = -1;
			angley = 1;
		}
		
		if (rotation == -180)
		{
			anglex = -1;
			angley = 0;
		}
		
		if (rotation == -135)
		{
			anglex = -1;
			angley = -1;
		}
		
		if (rotation == -90)
		{
			anglex = 0;
			angley = -1;
		}
		
		if (rotation == -45)
		{
			anglex = 1;
			angley = -1;
		}
		
		
		// The bullet spawns with the same rotation, so Bullet's right-hand travel follows the aim.
		rotationS.eulerAngles = new Vector3(0, 0, rotation);

        print(_canShoot + " " + p_shoot);
        // With the stick centred both axes are 0, so p_shoot is false and nothing fires, even
        // though Atan2(0, 0) still gives an angle of 0.
        if (_canShoot && p_shoot)
        {
            Debug.Log("Here");
            playerPosition = new Vector3 (transform.position.x + anglex * 2, transform.position.y + angley * 2, 0);
            Instantiate(bullet, playerPosition, rotationS);
            timeShoot = .3f;
        }
	}
}
