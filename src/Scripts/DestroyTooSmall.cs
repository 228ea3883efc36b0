/*
 * When the left button is released, destroys the object if its scale is exactly zero.
 */
using UnityEngine;

public class DestroyTooSmall : MonoBehaviour 
{
	void Update ()
	{
		if(Input.GetMouseButtonUp(0))
		{
			if(transform.localScale == Vector3.zero)
			{
				Destroy(gameObject);
			}
		}
	}

}
