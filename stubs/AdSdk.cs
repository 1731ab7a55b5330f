// Stand-in for the publisher's ad and more-games SDK: no ad or more-games view is shown here;
// each call logs what it was asked to do.
using UnityEngine;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs ();
	public const string MENU_page = "MENU_page";

	public void runActions (string page)
	{
		Debug.Log ("ad actions for " + page);
	}
}

public class ClickEventHandler
{
	public static ClickEventHandler Instance = new ClickEventHandler ();

	public void clickEventForButtons (string buttonName)
	{
		Debug.Log ("ClickEventHandler: " + buttonName);
	}
}

public static class WebViewTest
{
	public static bool ismoreGamesShowing = false;
}
