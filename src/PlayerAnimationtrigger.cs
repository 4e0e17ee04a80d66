/*
 * Sets Animator parameters for the player. PlayerControl sets Walking and flips scale.x toward the
 * direction of movement. Jump events from the Player-tagged PlayerController fire Jumping or
 * restore BackToTheGround. The animator is fetched in Start, so PlayerControl needs Start to have
 * run first.
 */
using UnityEngine;

public class PlayerAnimationtrigger : MonoBehaviour {

	private	Animator		animator;
	private	PlayerController	_playerController;
	private	float					_lastHorizontalAxisValue;
	// Use this for initialization
	void Start () 
	{
		this.animator = GetComponent<Animator>();
		this.SetWalking(false);
		this.SetGrounded(true);

		this._playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		this._playerController.OnjumpEvent += new PlayerController.JumpDelegate(this.OnJumpEvent);
	}
	
	public void PlayerControl(int x) {
			this._lastHorizontalAxisValue = x;
			Vector3 scale = animator.transform.localScale;
			// Facing is the reverse of MonsterAnimation's: a positive x keeps scale.x positive.
			if(x > 0)
			{
				this.SetWalking(true);
				if(scale.x < 0)
				{
					scale.x *= -1;
					animator.transform.localScale = scale;
				}
			}
			else if(x < 0)
			{
				this.SetWalking(true);
				if(scale.x > 0)
				{
					scale.x *=-1;
					animator.transform.localScale = scale;
				}
			}
			else
			{
				this.SetWalking(false);
			}
	}

	void OnJumpEvent(bool jumping)
	{
		if(jumping)
		{
			this.Setjumping();
		}
		else
		{
			// BackToTheGround is set in both branches. Walking is turned on only when the
			// Horizontal axis is held and is otherwise left as it was.
			if(Input.GetAxis("Horizontal") == 0)
			{
				this.SetGrounded(true);
			}
			else
			{
				this.SetGrounded(true);
				this.SetWalking(true);
			}

		}
	}

	private	void	Setjumping()
	{
		// Firing the trigger clears both grounded and walking, so neither flag is left on while
		// the animator plays the jump.
		animator.SetTrigger("Jumping");
		this.SetGrounded(false);
		this.SetWalking(false);

	}

	private	void	SetWalking(bool walking)
	{
		animator.SetBool("Walking",walking);
	}

	private	void	SetGrounded(bool grounded)
	{
		animator.SetBool("BackToTheGround",grounded);
	}
}
