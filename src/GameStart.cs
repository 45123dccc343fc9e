/*
 * Waits on the title screen and loads the BattleOfSmilies scene as soon as any of the four players
 * presses their A button.
 */
using UnityEngine;

public class GameStart : MonoBehaviour 
{

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetButtonDown("A_P1"))
		{
			Application.LoadLevel("BattleOfSmilies");
		}
		
		if (Input.GetButtonDown("A_P2"))
		{
			Application.LoadLevel("BattleOfSmilies");
		}
		
		if (Input.GetButtonDown("A_P3"))
		{
			Application.LoadLevel("BattleOfSmilies");
		}
		
		if (Input.GetButtonDown("A_P4"))
		{
			Application.LoadLevel("BattleOfSmilies");
		}
	}
}
