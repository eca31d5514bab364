/*
 * Draws the game clock and the current temperature on screen. Each OnGUI pass reads them fresh
 * from SkyProject.instance's ActualTimeGame and Temperature fields and stores nothing, so
 * SkyProject.instance must exist before the first pass.
 */
using UnityEngine;

/// <summary>
/// ExampleManager toggles this component's enabled flag, and Unity does not call OnGUI while the
/// component is disabled.
/// </summary>
[System.Serializable]
public class CalendarGUI : MonoBehaviour
{
	// Public Functions	
	public void OnGUI()
	{
		// Hour
		GUI.Box(new Rect(20, 20, 64, 24), "Hour : " + SkyProject.instance.ActualTimeGame.hour);
		
		// Minutes
		GUI.Box(new Rect(100, 20, 80, 24), "Minutes : " + SkyProject.instance.ActualTimeGame.minutes);
		
		// Seconds
		GUI.Box(new Rect(200, 20, 128, 24), "Seconds : " + SkyProject.instance.ActualTimeGame.seconds);
		
		// Year
		GUI.Box(new Rect(20, 60, 64, 24), "Year : " + SkyProject.instance.ActualTimeGame.year);
		
		// Month
		GUI.Box(new Rect(100, 60, 80, 24), "Month : " + SkyProject.instance.ActualTimeGame.month);
		
		// Day
		GUI.Box(new Rect(200, 60, 128, 24), "Day : " + SkyProject.instance.ActualTimeGame.days);
		
		// Temperature
		GUI.Box(new Rect(20, 100, 170, 24), "Temperature : " + SkyProject.instance.Temperature.actualTemperature + " °C");
	}
}
