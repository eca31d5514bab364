using UnityEngine;

/// <summary>
/// Needs SkyProject.instance and both static instances set, and anchors every control to the right
/// screen edge.
/// </summary>
[System.Serializable]
public class ExampleManager : MonoBehaviour 
{
	// Calendar gui
	public CalendarGUI calendar;
	
	// Change skye color
	public ChangeSkyColors changeColors;
	
	// Activate rain
	public ActiveRain rain;

	// Colors variables
	public float red;
	/// <summary>
	/// The plain channels feed the top colour and the "2" channels the bottom one.
	/// </summary>
	public float green;
	public float blue;
	public float red2;
	public float green2;
	public float blue2;
	
	// Marcas
	private string calendarMark = "x";
	private string rainMark = " ";
	private string colorsMark = " ";
	
	// Boleenas
	private bool showCustomColors;
	/// <summary>
	/// showCustomColors follows the colour button, but showSliders keeps its state, so reopening
	/// shows the sliders again if they were open.
	/// </summary>
	private bool showSliders;
	
	// Public Functions
	public void OnGUI()
	{
		// Spring Day
		if(GUI.Button(new Rect(Screen.width - 700, 20, 64, 32), "Spring"))
		{
			// The season buttons set only day and month: 21 March, 21 June, 23 September, 23
			// December. Year and time are untouched.
			SkyProject.instance.ActualTimeGame.days = 21;
			SkyProject.instance.ActualTimeGame.month = 3;
		}

		// Summer day
		if(GUI.Button(new Rect(Screen.width - 700, 60, 64, 32), "Summer"))
		{
			SkyProject.instance.ActualTimeGame.days = 21;
			SkyProject.instance.ActualTimeGame.month = 6;
		}

		// Autumn day
		if(GUI.Button(new Rect(Screen.width - 630, 20, 64, 32), "Auttumn"))
		{
			SkyProject.instance.ActualTimeGame.days = 23;
			SkyProject.instance.ActualTimeGame.month = 9;
		}

		// Winter day
		if(GUI.Button(new Rect(Screen.width - 630, 60, 64, 32), "Winter"))
		{
			SkyProject.instance.ActualTimeGame.days = 23;
			SkyProject.instance.ActualTimeGame.month = 12;
		}

		// Active the calendar
		if(GUI.Button(new Rect(Screen.width - 500, 20, 128, 64), "Calendar" + "[" + calendarMark + "]"))
		{
			// Enabled/Disabled calendar
			calendar.enabled = !calendar.enabled;
			
			// Active a mark
			if(calendar.enabled)
				calendarMark = "x";
			
			// Recomputed right after the toggle, so the mark matches the state just set.
			if(calendar.enabled == false)
				calendarMark = " ";
		}
	
		// Activate the rain
		if(GUI.Button(new Rect(Screen.width - 350, 20, 128, 64), "Rain" + "[" + rainMark + "]"))
		{
			// Active rain (true or false)
			ActiveRain.instanceActiveRain.rainCheck = !ActiveRain.instanceActiveRain.rainCheck;
			
	    	// Active a mark
			if(ActiveRain.instanceActiveRain.rainCheck)
				rainMark = "x";
			
			if(ActiveRain.instanceActiveRain.rainCheck == false)
				rainMark = " ";
		}	

		// Change the color of the sky
		if(GUI.Button(new Rect(Screen.width - 200, 20, 128, 64), "Change Colors" + "[" + colorsMark + "]"))
		{
			// Active change colors (true or false)
			ChangeSkyColors.instanceChangeColors.colorCheck = !ChangeSkyColors.instanceChangeColors.colorCheck;

			// Colors slider check
			showCustomColors = !showCustomColors;
			
			// Active a mark
			if(ChangeSkyColors.instanceChangeColors.colorCheck)
				colorsMark = "x";
			
			if(ChangeSkyColors.instanceChangeColors.colorCheck == false)
				colorsMark = " ";
		}
		
		// Active slider of custom colors
		if(showCustomColors)
		{
			// Active slider check
			if(GUI.Button(new Rect(Screen.width - 200, 100, 128, 64), "Custom Colors?"))
			showSliders = !showSliders;
			
			// if the sliders are shown
			if(showSliders)
			{
				GUI.Label(new Rect(Screen.width - 485, 100, 64, 20), "Red");
				GUI.Label(new Rect(Screen.width - 385, 100, 64, 20), "Green");
				GUI.Label(new Rect(Screen.width - 285, 100, 64, 20), "Blue");
				
				GUI.Label(new Rect(Screen.width - 560, 118, 64, 20), "Top");
				GUI.Label(new Rect(Screen.width - 560, 148, 64, 20), "Bottom");
				
				// The range is 0 to 1 because Color channels use that range.
				red = GUI.HorizontalSlider(new Rect(Screen.width - 500, 120, 64, 20), red, 0, 1);
				green = GUI.HorizontalSlider(new Rect(Screen.width - 400, 120, 64, 20), green, 0, 1);
				blue = GUI.HorizontalSlider(new Rect(Screen.width - 300, 120, 64, 20), blue, 0, 1);

				red2 = GUI.HorizontalSlider(new Rect(Screen.width - 500, 150, 64, 20), red2, 0, 1);
				green2 = GUI.HorizontalSlider(new Rect(Screen.width - 400, 150, 64, 20), green2, 0, 1);
				blue2 = GUI.HorizontalSlider(new Rect(Screen.width - 300, 150, 64, 20), blue2, 0, 1);
				
				// Written on every OnGUI pass while the sliders show, overriding the Inspector
				// values.
				ChangeSkyColors.instanceChangeColors.topColor = new Color(red, green, blue);
				ChangeSkyColors.instanceChangeColors.bottomColor = new Color(red2, green2, blue2);
			}
		}
	}
}
