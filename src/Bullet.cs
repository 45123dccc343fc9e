/*
 * Moves a fired bullet along its own right-hand direction, destroys it after a short lifetime, and
 * on impact damages a player of the opposing team: RedBullet hurts Player3/Player4 and BlueBullet
 * hurts Player1/Player2.
 */
using UnityEngine;

public class Bullet : MonoBehaviour 
{

	private float speed = 50f;
    private float timeExist = 0.65f;
    
    
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        // At 50 units per second for 0.65 seconds, a bullet covers about 32.5 units before it is
        // destroyed.
        timeExist -= Time.deltaTime;
        if (timeExist <= 0)
        {
            Destroy(gameObject);
        }

	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        // A red bullet that touches Player1 or Player2 skips this block and is not destroyed; blue
        // bullets behave the same with Player3 and Player4.
        if (gameObject.tag == "RedBullet" && collision.gameObject.tag != "Player1" && collision.gameObject.tag != "Player2")
        {
            if (collision.gameObject.tag == "Player3" || collision.gameObject.tag == "Player4")
            {
                collision.gameObject.GetComponent<PlayerMovement>().health -= 1;
            }

            Destroy(gameObject);
        }

        if (gameObject.tag == "BlueBullet" && collision.gameObject.tag != "Player3" && collision.gameObject.tag != "Player4")
        {
            if (collision.gameObject.tag == "Player1" || collision.gameObject.tag == "Player2")
            {
                collision.gameObject.GetComponent<PlayerMovement>().health -= 1;
            }

            Destroy(gameObject);
        }
    }
}
