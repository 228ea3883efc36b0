/*
 * Restart reloads the currently loaded scene, resetting its state.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{

	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
