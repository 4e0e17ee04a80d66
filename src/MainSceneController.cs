using UnityEngine;

public class MainSceneController : MonoBehaviour
{
	
	void Awake()
	{
		// With no Player present, BaseScene is loaded. Otherwise the player respawns after the
		// load finishes.
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		Player player = playerObject != null ? playerObject.GetComponent<Player>() : null;
		if(player == null)
		{
			Application.LoadLevel(GameData.BaseSceneName);
		}else player.ResetPlayerOnLoadScene();
		
	}
	
	// Use this for initialization
	void Start () 
	{
		// Requires an object tagged Audio and starts the music from the intro clip.
		GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioManager>().PlayAudio();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	// Main play button
	public void OnPlay()
	{
		// Relies on the game scene being the next build index.
		Application.LoadLevel(Application.loadedLevel +1);
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ResetPlayerOnLoadScene();
	}
	
	// Call credits scene
	public void OnCredits()
	{
		Application.LoadLevel("CreditsScene");
	}
	
	// Exit application 
	public void OnExit()
	{
		Application.Quit();
	}
}
