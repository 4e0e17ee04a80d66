/*
 * Moves the Player-tagged CharacterController once for each PlayerControl call, and GameController
 * makes that call every frame. Each call works out horizontal speed from x, handles a pending jump
 * request and adds gravity to moveDirection.y. Jumping raises OnjumpEvent only when its value
 * changes, and playerAnimation receives the same x first.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public PlayerAnimationtrigger	playerAnimation;
	public float xSpeed = 6f;
	private float		gravity;
	private	Vector3		direction = new Vector3(1,0,0);
	public float		jumpSpeed = 8f;
	public bool		needDoJumpClick = false;
	[SerializeField] private Vector3		moveDirection = Vector3.zero;
	[SerializeField] private Vector3		auxDirection = Vector3.zero;
	[SerializeField] private Vector3		auxDirection2 = Vector3.zero;
	public delegate void JumpDelegate(bool jumping);
	public event JumpDelegate	OnjumpEvent;

	public bool		Jumping
	{
		get{return _jumping;}
		// The event fires before _jumping is updated, so a handler that reads Jumping still sees
		// the old value.
		set{
			if( _jumping == value)
				return;
			if(OnjumpEvent != null)
				OnjumpEvent(value);
			this._jumping = value;
		}
	}

	public bool		_jumping = false;
	private	Transform			playerTransform;

	private CharacterController 	characterController;

	public	void PlayerControl(int x)
	{
		this.playerAnimation.PlayerControl(x);

		if(this.characterController.isGrounded)
		{
			// On the ground, the jump ends and moveDirection is rebuilt from x, so its y starts
			// again at 0 before gravity is added.
			this.Jumping = false;
			this.moveDirection = new Vector3(x,0,0);
			this.moveDirection = this.transform.TransformDirection(this.moveDirection);
			this.moveDirection.x *= this.xSpeed;
		}
		else
		{
			this.auxDirection = new Vector3(x,0,0);
			this.auxDirection = this.transform.TransformDirection(this.auxDirection);
			// In the air, only x is replaced and y keeps the jump speed as gravity wears it down.
			// With xSpeed 6 and x of -1, x becomes -6.
			this.moveDirection.x = this.auxDirection.x*this.xSpeed;
		}

		if(this.needDoJumpClick)
		{
			this.Jump();
		}
		// gravity comes from Physics.gravity.y. With Unity's default of -9.81 at 60 frames per
		// second, a jump speed of 8 loses about 0.16 each frame.
		this.moveDirection.y += this.gravity * Time.deltaTime;
		this.characterController.Move(moveDirection*Time.deltaTime);
	}
	void Start () 
	{
		this.gravity = Physics.gravity.y;
		this.playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		this.characterController = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () {

	}

	public	void	Jump()
	{
		// The request is used up even while already jumping, so a jump drag made in the air is
		// dropped, not held until landing.
		this.needDoJumpClick = false;
		if (this.Jumping)
			return;
		this.Jumping = true;
		this.moveDirection.y = this.jumpSpeed;
	}

}
