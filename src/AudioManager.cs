using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioClip Audio1;
	public AudioClip Audio2;

	private AudioSource _audioSource = null;
	private bool _start = false;
	private bool _loop = false;
	// Use this for initialization
	void Start () 
	{
		this._audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!this._start || this._loop) return;
		if(this._audioSource.isPlaying)
			return;

		this._audioSource.clip = this.Audio2;
		this._audioSource.loop = true;
		this._audioSource.Play();
		this._loop = true;
	}

	/// <summary>
	/// Each call plays Audio1 once and then switches to looping Audio2.
	/// </summary>
	public void PlayAudio()
	{
		this._start = true;
		this._loop = false;
		this._audioSource.loop = false;
		this._audioSource.clip = this.Audio1;
		this._audioSource.Play();
	}

	public void StopAudio()
	{
		this._start = false;
		this._audioSource.Stop();
	}
}
