using UnityEngine;
using System.Collections.Generic;

public class ApplyModifiers : MonoBehaviour {

	public bool OnEnter;
	public bool OnStay;
	public bool OnExit;

	public List<Modifier> modifiers;

	void OnTriggerEnter (Collider other) 
	{
		if(!this.OnEnter) return;
		Debug.Log("triggerEnter");
		
		this.ApplyModif(other);
	}
	
	/// <summary>
	/// Runs on every physics step while the collider stays inside, so the values add up over time.
	/// </summary>
	void OnTriggerStay (Collider other) 
	{
		if(!this.OnStay) return;
		Debug.Log("triggerStay");
		this.ApplyModif(other);
	}

	/// <summary>
	/// This reacts to the end of a physical collision, not to leaving a trigger.
	/// </summary>
	void OnCollisionExit(Collision collisionInfo) 
	{
		if(!this.OnExit) return;
		Debug.Log("triggerExit");
		this.ApplyModif(collisionInfo.collider);
	}

	/// <summary>
	/// Runs every entry of modifiers in list order on the Player component of the other collider.
	/// Kinds other than DAMAGE and FEAR are ignored, and so is a collider without a Player.
	/// </summary>
	void ApplyModif(Collider other)
	{
		Player player = other.GetComponent<Player>();
		if(player == null) return;
		foreach (Modifier modif in modifiers) {
			switch(modif.kind)
			{
			case Modifier.ModiferKind.DAMAGE:
				player.ChangeLife(modif.value);
				break;
			case Modifier.ModiferKind.FEAR:
				player.ChageFear(modif.value);
				break;
			}
		}
	}
}
