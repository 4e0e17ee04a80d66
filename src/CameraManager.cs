/*
 * Each frame eases the camera's x and y toward the Player-tagged transform plus fixed offsets,
 * while its z stays where it is.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour 
{
	public		Transform 	Player;				
	public 		float 		xOffset; 	
	public 		float 		yOffset;
	private		float		xVelocity;
	private		float		yVelocity;
	public		float		smoothTime	= 0.3f;
	void Awake()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		Debug.Log("CameraManager-Awake");
	}
	
	void Update () {		
		// SmoothDamp keeps each axis's current speed in xVelocity and yVelocity between frames,
		// and smoothTime of 0.3 is roughly how many seconds it takes to catch up.
		float x= Mathf.SmoothDamp(transform.position.x,Player.position.x+xOffset,ref xVelocity,smoothTime);
		float y= Mathf.SmoothDamp(transform.position.y,Player.position.y+yOffset,ref yVelocity,smoothTime);
		transform.position = new Vector3(x,y,transform.position.z);
	}
}
