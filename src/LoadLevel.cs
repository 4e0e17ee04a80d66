/*
 * Entering this trigger loads the next scene by build index, going back from Level3 to Level1, and
 * then resets the player.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour 
{
	void OnTriggerEnter(Collider collider)
	{
		if(Application.loadedLevelName == GameData.Level3Name)
		{
			Application.LoadLevel(GameData.Level1Name);
		}
		else
			Application.LoadLevel(Application.loadedLevel+1);
		// The first reset runs at once, and the deferred one runs again when loading has finished,
		// so it finds the Respawn object of the new scene.
		collider.GetComponent<Player>().ResetPlayer();
		collider.GetComponent<Player>().ResetPlayerOnLoadScene();
	}
}
