/*
 * Button handlers for the credits screen: play again loads scene index 2, main menu loads scene
 * index 1, and exit quits the application.
 */
using UnityEngine;

public class CreditsSceneController : MonoBehaviour 
{

	public void OnPlayAgain()
	{
		Player player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		Application.LoadLevel(2);
		// ResetPlayerOnLoadScene waits in a coroutine until loading has finished, so it can be
		// called right after LoadLevel.
		player.ResetPlayerOnLoadScene();
	}

	// Call main menu
	public void OnMainMenu()
	{
		Application.LoadLevel(1);
	}

	// Exit application 
	public void OnExit()
	{
		Application.Quit();
	}
}
