/*
 * Draws a centred on-screen box and changes its label when cubePos's screen position falls inside
 * it.
 */
using UnityEngine;

public class RectScript : MonoBehaviour 
{
	Rect aimRect;
	
	public float width;
	public float height;
	public GameObject cubePos;
	public Vector3 newPos;
	
	void Start ()
	{
		aimRect = new Rect((Screen.width/2)-(width/2), (Screen.height/2)-(height/2), width, height);
	}
	
	void OnGUI ()
	{		
		Vector3 position = Camera.main.WorldToScreenPoint(cubePos.transform.position);
		// WorldToScreenPoint measures y from the bottom and GUI measures from the top, so y is
		// flipped before the Contains test.
		position.y = Screen.height - position.y;
		
		if (aimRect.Contains(position))
		{
		   GUI.Box(aimRect, "Box In Rect");   
		}
		else 
		{
		   GUI.Box(aimRect, "This is a title");
		}
	}
}
