/*
 * Tags the object "Selected" while hovered, for FindWithTag lookups elsewhere.
 */
using UnityEngine;

public class MouseOver : MonoBehaviour 
{

	void OnMouseOver()
	{		
		gameObject.tag = "Selected";		
	}
	
	void OnMouseExit()
	{
		gameObject.tag = "Untagged";
	}
}
