/*
 * Each frame places the main camera at this object plus (0, hight, -10) and grows its orthographic
 * size toward UpdateCameraDistance's target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	public float size, waitTime, increment, hight;
	private float newSize, wait;


	public CameraFollow()
	{
		size = 5f;
		waitTime = 0.01f;
		increment = 0.3f;
	}
	void Start()
	{
		newSize = size;
	}
		
	void Update ()
	{
		// Growth is stepwise and can pass the target: for example, 5 toward 5.5 ends at 5.6.
		if(size<newSize && Time.time > wait)
		{
			size += increment;
			Camera.main.orthographicSize = size;
			wait = Time.time + waitTime;
		}
		
			Vector3 CamDistance = new Vector3(0, hight, -10);
		 	Camera.main.transform.position= transform.position + CamDistance;
			
	}

	public void UpdateCameraDistance(float newDistance)
	{
		newSize = newDistance;
	}
}
