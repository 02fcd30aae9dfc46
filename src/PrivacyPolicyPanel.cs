using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{


	// Use this for initialization
	void Start () 
	{
		
	}



	/// <summary>
	/// Raises the ok button clicked event.
	/// </summary>
	public void OnOkButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		// Closes this notice and returns to the panel beneath it.
		GameNavigationController.Instance.PopMenu();
	
	
	}

}
