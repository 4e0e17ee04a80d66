/*
 * At start, finds the Audio-tagged object and starts its AudioManager sequence, or does nothing if
 * no object has that tag.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour {

	private AudioManager _audioManager;


	// Use this for initialization
	void Start () {
		GameObject go = GameObject.FindGameObjectWithTag("Audio");
		if(go != null)
		{
			this._audioManager = go.GetComponent<AudioManager>();
			_audioManager.PlayAudio();
		}
	}
	

}
