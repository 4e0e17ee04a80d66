/*
 * Holds the player's life and fear. Setting fear raises OnFearChanged, and pressing E toggles
 * FearOn, which sets fear to 0.2 or 0.8 and recolours multiplyMaterial. FixedUpdate lowers fear at
 * FearOverTime per second and keeps it in 0..1. When life reaches zero, it reports the death to
 * GameController and moves the player to the Respawn-tagged object.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public Material multiplyMaterial;
	public delegate void FearChanged(float fear);
	public event FearChanged	OnFearChanged;

	private float		_currentFear;
	private	float		currentLife;
	public float		FearOverTime;
	[SerializeField] private bool                  _fearOn;
	[SerializeField] private float         StartLife = 1;
	[SerializeField] private float         StartFear = 0.8f;
	public  Color FearColor = new Color(175/255f,172/255f,129/255f);
	public  Color BraveColor = new Color(162/255f,86/255f,89/255f);

    #region Impelation
	/// <summary>
	/// Every assignment raises OnFearChanged, even one that keeps the same value, and that includes
	/// FixedUpdate's write on each step.
	/// </summary>
	public float CurrentFear
	{ 
		get 
		{ 
			return _currentFear; 
		}
		set
		{
			_currentFear = value;
			if(this.OnFearChanged != null)
			{
				this.OnFearChanged(value);
			}
		}
	}

	public	float		CurrentLife
	{
		get{ return currentLife;}
	}

	public bool FearOn 
	{
		get { return _fearOn; }
		set
		{
			_fearOn = value;
			CurrentFear = _fearOn ?  0.2f : 0.8f;
			multiplyMaterial.SetColor("_Color",_fearOn?FearColor:BraveColor);
		}
	}

    #endregion

	void Start () 
	{
		ResetPlayer();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.E))
		{
			FearOn = !FearOn;			
		}

	}

	void FixedUpdate()
	{
		// Inside FixedUpdate, deltaTime is the fixed step, so with FearOverTime 0.5 and a 0.02
		// step, fear drops by 0.01 per step.
		CurrentFear = Mathf.Clamp01(CurrentFear-FearOverTime*Time.deltaTime);
	}

	public	void	ChangeLife(float value)
	{
		// The value is subtracted, so a positive value is damage. With StartLife 1, three hits of
		// 0.4 reach -0.2, which calls DoDead and ResetPlayer.
		currentLife -= value;
		if(currentLife <= 0)
		{
			GameController.gameControllerInsta.DoDead();
			this.ResetPlayer();
		}
    
	}

	public	void	ChageFear(float value)
	{
		// A positive value lowers fear. This call does not clamp, but the next FixedUpdate brings
		// the value back into 0..1.
		CurrentFear -= value;
	}

	public	void	ResetPlayer()
	{
		GameObject go = GameObject.FindGameObjectWithTag("Respawn");
		if(go)
		{
			this.transform.position = go.transform.position;
		}

		FearOn = false;
		currentLife = StartLife;
	}

	public void ResetPlayerOnLoadScene()
	{
		base.StartCoroutine(WaitEndOfLoadScene());
	}

	private IEnumerator WaitEndOfLoadScene()
	{
		// Checks once per frame until loading ends, so that ResetPlayer's Respawn lookup sees the
		// new scene.
		while (Application.isLoadingLevel)
		{
			yield return 0;
		}
		this.ResetPlayer();
	}
}
