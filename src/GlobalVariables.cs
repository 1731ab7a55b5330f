/*
 * Holds state shared across scenes: the scene picked next, whether gameplay buttons take taps, the
 * PlayerPrefs key names, and the level and car totals.
 */
using UnityEngine;

public static class GlobalVariables
{
	public static string g_sSelectedSceneName;
	public static bool g_bIsGamePlayButtonTouchEnabled = true;

	public static string g_sSoundCheck = "SoundCheck";
	public static string g_SLevelsEnabled = "LevelsEnabled";
	public static string g_sEnabledCarCount = "EnabledCarCount";

	public static int g_iTotalLevelInGame = 20;
	public static int g_iTotalCarsInGame = 5;
}
