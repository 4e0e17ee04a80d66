/*
 * A quit confirmation panel: showing it freezes time, cancel restores time and hides it, and
 * commit quits the application.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour {
	public UIEventListener commitListener;
	public UIEventListener cancleListener;
	// Use this for initialization
	void Start () {
		// The click delegates are assigned, not added, so any handler already on these listeners
		// is replaced.
		commitListener.onClick = new UIEventListener.VoidDelegate(this.OnCommitClick);
		cancleListener.onClick = new UIEventListener.VoidDelegate(this.OnCancleClick);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnCommitClick(GameObject go)
	{
		Application.Quit();
	}

	public void OnCancleClick(GameObject go)
	{
		Time.timeScale = 1;
		this.gameObject.SetActive(false);
	}

	public void ShowPanel()
	{
		// A timeScale of 0 stops physics and time-scaled updates while the panel is open, and
		// OnCancleClick sets it back to 1.
		Time.timeScale = 0;
		this.gameObject.SetActive(true);
	}
}
