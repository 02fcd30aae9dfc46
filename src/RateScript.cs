/*
 * Star-rating popup: tapping a star fills that many of starsRoot's children. Rate sends low scores
 * to an email and higher scores to the store page, and each choice is logged to analytics.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {
	
	public Texture emptyStar;
	public Texture fullStar;
	private List<GameObject> stars;
	
	public GameObject starsRoot;
	private string rateUsURL = "market://details?id=com.example.android.glowinthedarkmakeup";
	
	private int currentStars = 1;
	
	void Start()
	{
		stars = new List<GameObject>();
		
		foreach (Transform child in starsRoot.transform)
			stars.Add(child.gameObject);
			
		currentStars = 1;
	}
	
	void DisableAll()
	{
		foreach(GameObject go in stars)
			go.GetComponent<UITexture>().mainTexture = emptyStar;
	}
	
	void Enable(int count)
	{
		DisableAll();
		
		for (int i = 0; i < count; i++)
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
	}
	
	public void btnStarClicked(GameObject star)
	{
		SoundManager.Instance.PlayButtonClickSound ();
		// Star objects must be named with their count as digits, such as "3"; int.Parse throws on
		// any other name, and the count must not exceed the number of stars.
		int numberOfStars = int.Parse(star.name);
		
		Enable(numberOfStars);
		currentStars = numberOfStars;
	}
	
	public void btnNotNow()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GoogleAnalytics.LogEvent("Feedback","Not Now","Button Clicked",0);
		GameNavigationController.Instance.PopMenu();
	}
	
	public void btnRate()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu();
		
		// Scores of 1 or 2 open an email, including the default of 1 when no star was tapped; 3
		// and up open the store.
		if (currentStars <= 2)
		{
			GoogleAnalytics.LogEvent("Feedback","Rate","Email",0);
			SendEmail();
		}
		else
		{
			GoogleAnalytics.LogEvent("Feedback","Rate","Store",0);
			Application.OpenURL(rateUsURL);
		}
	}
	
	private void SendEmail()
	{
		string email = "info@studio.example";
	    string subject = MyEscapeURL("Deficiencies in Glow Makeup");
	    string body = MyEscapeURL("Hello! Following is what I think can improve the game Glow Makeup\n");
	    Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	private string MyEscapeURL (string url)
	{
   		// EscapeURL turns spaces into '+', which mailto does not read as a space, so they become
   		// %20.
   		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
