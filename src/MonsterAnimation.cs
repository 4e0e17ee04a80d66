/*
 * Turns the object by the sign of direction: positive makes scale.x negative, negative makes it
 * positive, and zero leaves it as it is.
 */
using UnityEngine;

public class MonsterAnimation : MonoBehaviour {
	public	void	UpdateDirection(float direction)
	{
		Vector3 scale = transform.localScale;
		if(direction > 0)
		{
			if(scale.x > 0)
			{
				scale.x *= -1;
				transform.localScale = scale;
			}
		}
		else if(direction < 0)
		{
			if(scale.x < 0)
			{
				scale.x *= -1;
				transform.localScale = scale;
			}
		}	
		
	}
}
