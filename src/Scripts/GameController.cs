using UnityEngine;

public class GameController : MonoBehaviour 
{

	public GameController():base() {}
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
