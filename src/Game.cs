/*
 * As soon as it wakes, loads the scene named by GameData.Level1Name.
 */
using UnityEngine;

public class Game : MonoBehaviour 
{
	void Awake()
	{
		Application.LoadLevel(GameData.Level1Name);

	}


}
