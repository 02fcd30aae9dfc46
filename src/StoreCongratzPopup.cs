using UnityEngine;

/// <summary>
/// Stays visible for five seconds, fades for one, then removes itself from the navigation stack.
/// </summary>
public class StoreCongratzPopup : BasePanel {

	// Use this for initialization
	void Start () 
	{
		Invoke ("HidePopup", 5f);
	}
	
	//Invoke called from Congratz Popup Panel
	void HidePopup()
	{


		gameObject.GetComponent<TweenAlpha>().PlayForward();

		Invoke ("PopPanel", 1f);
	}

	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu ();
	}
}
