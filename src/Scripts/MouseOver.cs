using UnityEngine;

public class MouseOver : MonoBehaviour 
{

	public MouseOver():base() {}
	void OnMouseOver()
	{		
		gameObject.tag = "Selected";		
	}
	
	void OnMouseExit()
	{
		gameObject.tag = "Untagged";
	}
}
