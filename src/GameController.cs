/*
 * Handles input for play. Awake publishes the instance through the static gameControllerInsta, and
 * Start wires drag input and sets up ads. Each Update turns Escape into showing or hiding the exit
 * panel and turns the stored buttonType into a move of -1, 0 or 1 for the PlayerController. A drag
 * either asks for a jump or sets a direction, and that direction stays until another drag or
 * DoDead changes it.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public	UIEventListener controlListener;
	public	ExitPanel exitPanel;
	public	PlayerController playerController;
	public enButtonType buttonType;
	public	static	GameController gameControllerInsta;
	void Awake()
	{
		gameControllerInsta = this;
	}
	void Start () 
	{
		controlListener.onDrag = new UIEventListener.VectorDelegate(this.OnControlDrag);
		// Creates the shared UmengControl.umengInsta from CommonMethod.DeCrypt's result, two app
		// keys and the channel and version from GameData, registers three ad sources, and only
		// then calls InitAd.
		UmengControl.umengInsta = new UmengControl(CommonMethod.DeCrypt("ENCRYPTED_KEY_PLACEHOLDER"),"UMENG_APP_KEY_PLACEHOLDER","UMENG_APP_KEY_2_PLACEHOLDER",GameData.channel.ToString(),GameData.versionCode);
		UmengControl.umengInsta.AddAdData(enADType.APPX, "APPX_APP_ID_PLACEHOLDER", "APPX_SECRET_PLACEHOLDER");
		UmengControl.umengInsta.AddAdData(enADType.SSP, "SSP_APP_ID_PLACEHOLDER", "SSP_AD_ID_PLACEHOLDER");
		UmengControl.umengInsta.AddAdData(enADType.AD_360, "AD360_APP_ID_PLACEHOLDER", string.Empty);
		UmengControl.umengInsta.InitAd();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(exitPanel.gameObject.activeSelf)
			{
				exitPanel.OnCancleClick(null);
			}
			else {
				exitPanel.ShowPanel();
			}
		}

		if(this.buttonType == enButtonType.Left)
		{
			this.playerController.PlayerControl(-1);
		}
		else if(this.buttonType == enButtonType.Right)
		{
			this.playerController.PlayerControl(1);
		}
		else
			this.playerController.PlayerControl(0);

	}

	void OnControlDrag(GameObject go,Vector2 delta)
	{
		if(delta.y > 0 )
		{
			// The angle is measured from +x. An upward drag of (1,2) gives about 63°, which is
			// within 45 of 90, so it requests a jump. A drag of (3,1) gives about 18° and falls
			// through to set Right.
			float angle = Vector2.Angle(new Vector2(1,0),delta);
			if(Mathf.Abs(angle - 90 )<45 )
			{
				this.playerController.needDoJumpClick = true;
				return;
			}
		}
		if(delta.x>0)
		{
			this.buttonType = enButtonType.Right;
		}
		else
		{
			this.buttonType = enButtonType.Left;
		}

	}

	public void DoDead()
	{
		this.buttonType = enButtonType.NULL;
		// Clearing the direction makes the next Update send 0 to the player, and then ShowSpot is
		// called on the shared AdControl instance.
		AdControl.adControlInsta.ShowSpot();
	}

}
