using UnityEngine;

public class Fog : MonoBehaviour
{
	public bool followPlayer;
	public float x = 445;
	public float y = 330;
	public float RefRadius = 800; 
	public float CurrentRadius = 100.0f;
	public float RadiusPulseIntensity = 0.1f;
	public float RadiusPulseSpeed = 1.5f;
	public float RefFogIntensity = 0.1f;
	public float CurrentFog = 0.1f;
	public float FogPulseIntensity = 0.1f;
	public float FogPulseSpeed = 1.5f;
	
	public Material mat;

	Player player = null;
	Vector2 heroPos;
	void Start () 
	{
		this.player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}

	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture src, RenderTexture dest)
	{
		// heroPos is in screen pixels, the same units as the fixed x and y defaults.
		if(followPlayer)
		{
			// This uses the camera on this object. OnRenderImage only runs on a camera's object.
			heroPos = camera.WorldToScreenPoint(player.transform.position); // Get player position ON 2D screen
			mat.SetFloat("_xCenter", heroPos.x);
			mat.SetFloat("_yCenter", heroPos.y);
		}
		else
		{
			mat.SetFloat("_xCenter", x);
			mat.SetFloat("_yCenter", y);
		}

		
		mat.SetFloat ("_Radius", CurrentRadius);        
		mat.SetFloat ("_MaskAlpha", CurrentFog);
		
		// The shader also receives the screen size in pixels.
		mat.SetInt("xRes", Screen.width);
		mat.SetInt("yRes", Screen.height);
		Graphics.Blit (src, dest, mat);	       	
	}
	
	void Update ()
	{      	
		CurrentFog = Mathf.Sin(Time.time*FogPulseSpeed)*FogPulseIntensity+ RefFogIntensity;
		// The radius grows with fear: about RefRadius * CurrentFear plus a sine pulse of
		// RadiusPulseIntensity at RadiusPulseSpeed. With 800 and fear 0.2 it is about 160 pixels.
		CurrentRadius = (Mathf.Sin(Time.time*RadiusPulseSpeed)*RadiusPulseIntensity) + RefRadius * player.CurrentFear;
		
	}
}
