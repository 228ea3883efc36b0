/*
 * Switches child Rigidbody2D parts to dynamic physics, strips their DestroyTooSmall and MouseOver
 * components, then removes itself.
 */
using UnityEngine;

public class ChangeAll : MonoBehaviour 
{


	public void ChangeAllRigidboy()
	
	{
		foreach(Rigidbody2D part in GetComponentsInChildren<Rigidbody2D>())
		{
			part.isKinematic = false;
		}
		foreach(DestroyTooSmall part in GetComponentsInChildren<DestroyTooSmall>())
		{
			Destroy(part);
		}
		foreach(MouseOver part in GetComponentsInChildren<MouseOver>())
		{
			Destroy(part);
		}
		
		Destroy(this);
	}
}
