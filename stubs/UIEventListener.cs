// Stand-in for NGUI's UIEventListener: NGUI's input reaches it as the OnClick() and OnDrag(Vector2)
// messages (here the host sends them through Engine.Send) and it hands them on to its delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public VectorDelegate onDrag;

	void OnClick()
	{
		if (this.onClick != null)
			this.onClick(this.gameObject);
	}

	void OnDrag(Vector2 delta)
	{
		if (this.onDrag != null)
			this.onDrag(this.gameObject, delta);
	}
}
