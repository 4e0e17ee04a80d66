/*
 * On start, finds the object tagged Audio and stops playback through its AudioManager.
 */
using UnityEngine;

public class StopAudio : MonoBehaviour
{
    private AudioManager _audioManager;

    void Start()
    {
        _audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioManager>();
        _audioManager.StopAudio();
    }
}
