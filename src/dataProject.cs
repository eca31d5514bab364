using UnityEngine;

// Class General Settings
[System.Serializable]
public class generalSettings 
{
	public Camera mainCamera;
	/// <summary>
	/// Unity layers run 0 to 31, with 8 the first user layer.
	/// </summary>
	public int skyProjectLayer = 8;
	
	public helpers Helpers;
	/// <summary>
	/// May be empty.
	/// </summary>
	public Terrain[] terrainvar; // To set terrains
	
	// Multiple Class
	[System.Serializable]
	public class helpers
	{
		public Transform sunrise, sunset;
	}
}

// Class Time of the game
[System.Serializable]
public class timeGame 
{
	public int year;
	public int month;
	public int days;
	
	public int hour;
	public int minutes;
	/// <summary>
	/// Float so fractional seconds can build up, while the other fields stay whole numbers.
	/// </summary>
	public float seconds;
	
	public float timeSpeed = 1;
}

// Class Sky day colors
[System.Serializable]
public class colorsDay 
{
	public float blendTimeColor = 1;

	// Multiple Class
	[System.Serializable]
	public class sunRiseColors
	{
		public Color sunRiseColorTop = Color.white, sunRiseColorBottom = Color.white,
		sunRiseColorGlobal = Color.white;// Ambient Light
	}
	
	[System.Serializable]
	public class dayColors
	{
		public Color dayColorTop = Color.white, dayColorBottom = Color.white,
		dayColorGlobal = Color.white;// Ambient Light
	}
	
	[System.Serializable]
	public class sunSetColors
	{
		public Color sunSetColorTop = Color.white, sunSetColorBottom = Color.white,
		sunSetColorGlobal = Color.white;// Ambient Light
	}
	
	[System.Serializable]
	public class nightColors
	{
		/// <summary>
		/// Night defaults to a black top and blue bottom, while the other phases default to white.
		/// </summary>
		public Color nightColorTop = Color.black, nightColorBottom = Color.blue,
		nightColorGlobal = Color.white;// Ambient Light
	}
	
	// Instances Class
	public sunRiseColors SunRiseColors;
	public dayColors DayColors;
	public sunSetColors SunSetColors;
	public nightColors NightColors;
}

// Class Clouds Settings
[System.Serializable]
public class cloudSettings 
{
	public bool cloudsInGame = true;
	public GameObject clouds;
	public float blendTimeClouds = 1;
	
	// Multiple Class
	[System.Serializable]
	public class cloudsColors
	{
		/// <summary>
		/// These have no initializer, so they start as Color's default: transparent black.
		/// </summary>
		public Color SunRiseCloudsColor, DayCloudsColor, SunSetCloudsColor,
		NightCloudsColor;
	}

	// Instances Class
	public cloudsColors CloudsColors;
}

// Class Fog Settings
[System.Serializable]
public class fogSettings 
{
	public bool dinamicFog;
	public modeOfTheFog ModeOfTheFog = modeOfTheFog.Exp2;
	public float startDistance = 0;
	public float endDistance = 200;
	/// <summary>
	/// The defaults are density 0.01 and distances 0 to 200.
	/// </summary>
	public float density = 0.01f;

	// Multiple Class
	[System.Serializable]
	public class colorsFog
	{
		public float blendFog = 1;
		/// <summary>
		/// These default to transparent black unless set in the Inspector.
		/// </summary>
		public Color SunRiseFog, DayFog, SunSetFog, NightFog;
	}
	
	// Instances Class
	public colorsFog ColorsFog;
}
