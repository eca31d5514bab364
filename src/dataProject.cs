/*
 * Holds the settings of a sky, weather and season system as plain serializable classes with no
 * behaviour of their own. Nested classes split each area by phase of the day or by season, and
 * instance fields expose them as Inspector foldouts. The one shared state is the static
 * rainSettings.randomNumber. ActiveRain sets it to 0 while its rainCheck is on and to 100 while it
 * is off, on each of its FixedUpdate calls. Because it is NonSerialized, it is never saved with
 * the scene.
 */
using UnityEngine;

// Class General Settings
[System.Serializable]
public class generalSettings 
{
	public Camera mainCamera;
	/// <summary>
	/// Defaults to layer 8; Unity layer indices run from 0 to 31.
	/// </summary>
	public int skyProjectLayer = 8;
	
	public helpers Helpers;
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
	/// <summary>
	/// CalendarGUI shows these fields on every GUI pass. ExampleManager's season buttons write days
	/// and month directly; for example, Summer sets 21 and 6. No range checks happen here, so
	/// whatever is written is what gets shown.
	/// </summary>
	public int year;
	public int month;
	public int days;
	
	public int hour;
	public int minutes;
	/// <summary>
	/// Seconds is a float, so it can hold fractional values while hour and minutes stay whole
	/// numbers.
	/// </summary>
	public float seconds;
	
	public float timeSpeed = 1;
}

// Class Sky day colors
[System.Serializable]
public class colorsDay 
{
	/// <summary>
	/// Every blend time in this file defaults to 1. Colours and intensities without initializers
	/// start at their type's default.
	/// </summary>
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
		/// The other phases default to a white top and bottom, but night defaults to a black top
		/// over a blue bottom. Its ambient colour is still white.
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
		/// With no initializers, these colours start with every channel at zero, which is
		/// transparent black until they are set in the Inspector.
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
	/// <summary>
	/// Defaults to Exp2 with a density of 0.01. Nothing here keeps the start distance below the end
	/// distance.
	/// </summary>
	public modeOfTheFog ModeOfTheFog = modeOfTheFog.Exp2;
	public float startDistance = 0;
	public float endDistance = 200;
	public float density = 0.01f;

	// Multiple Class
	[System.Serializable]
	public class colorsFog
	{
		public float blendFog = 1;
		public Color SunRiseFog, DayFog, SunSetFog, NightFog;
	}
	
	// Instances Class
	public colorsFog ColorsFog;
}

// Phase of the day
public enum phaseOfTheDay 
{
	/// <summary>
	/// In declared order, Sunrise is 0, Day 1, Sunset 2 and Night 3. The colour, fog, light and
	/// temperature groups list their phase fields in this same order.
	/// </summary>
	Sunrise, Day, Sunset, Night
}

// Season of the year
public enum seasonsTime 
{
	Spring, Summer, Auttumn, Winter
}

// Mode of the fog
public enum modeOfTheFog 
{
	Linear, Exponential, Exp2
}

// Class Light Settings
[System.Serializable]
public class lightSettings 
{
	public GameObject Sun;
	public GameObject Moon;
	public bool dinamicLight;
	public bool moonInGame;
	public bool dinamicAmbientLight;
	
	// Multiple Class
	[System.Serializable]
	public class lightColors
	{
		public float blendTimeColorLight = 1;
		public Color SunRiseLight, DayLight, SunSetLight, NightLight;
	}
	
	[System.Serializable]
	public class intensities
	{
		public float blendTimeIntensity = 1;
		public float sunRiseIntensity, dayIntensity, sunSetIntensity, nightIntensity;
	}
	
	[System.Serializable]
	public class lightAmbientColors
	{
		public float blendTimeAmbientColor = 1;
		public Color SunRiseAmbientColor, DayAmbientColor, SunSetAmbientColor, NightAmbientColor;
	}
	
	// Instances Class
	public lightColors LightColors;
	public intensities Intensities;
	public lightAmbientColors LightAmbientColors;
}

// Class Seasons
[System.Serializable]
public class seasons 
{
	public bool seasonsInGame;
	
	// Multiple Class
	[System.Serializable]
	public class spring
	{
		/// <summary>
		/// The start dates default to the ones the example's season buttons set.
		/// </summary>
		public int springDay = 21;
		public int springMonth = 3;
		public Color grassColorHealthySpring, grassColorDrySpring;
		
		[System.Serializable]
		public class textures
		{
			public Texture2D[] texturesSpring;
		}
		
		[System.Serializable]
		public class trees
		{
			public GameObject[] treesSpring;
		}
		
		public textures springTexturesSeason;
		public trees springTrees;
	}
	
	[System.Serializable]
	public class summer
	{
		/// <summary>
		/// Summer keeps only a healthy grass colour, while the other three seasons also carry a dry
		/// one.
		/// </summary>
		public int summerDay = 21;
		public int summerMonth = 6;
		public Color grassColorHealthySummer;
		
		[System.Serializable]
		public class textures
		{
			public Texture2D[] texturesSummer;
		}
		
		[System.Serializable]
		public class trees
		{
			public GameObject[] treesSummer;
		}
		
		public textures summerTexturesSeason;
		public trees summerTrees;
	}
	
	[System.Serializable]
	public class auttum
	{
		public int auttumDay = 23;
		public int auttumMonth = 9;
		public Color grassColorHealthyAuttum, grassColorDryAuttum;
		
		[System.Serializable]
		public class textures
		{
			public Texture2D[] texturesAuttum;
		}
		
		[System.Serializable]
		public class trees
		{
			public GameObject[] treesAuttum;
		}
		
		public textures auttumTexturesSeason;
		public trees auttumTrees;
	}
	
	[System.Serializable]
	public class winter
	{
		public int winterDay = 23;
		public int winterMonth = 12;
		public Color grassColorHealthyWinter, grassColorDryWinter;
		
		[System.Serializable]
		public class textures
		{
			public Texture2D[] texturesWinter;
		}
		
		[System.Serializable]
		public class trees
		{
			public GameObject[] treesWinter;
		}
		
		public textures winterTexturesSeason;
		public trees winterTrees;
	}
	
	// Instances Class
	public spring Spring;
	public summer Summer;
	public auttum Auttum;
	public winter Winter;
}

// Class Splash Screens
[System.Serializable]
public class splashScreen 
{
	public bool SplashScreensInGame;
	public float fadeInTime = 1;
	public float fadeOutTime = 1;
	public float waitTime = 1;
	
	// Multiple Class
	[System.Serializable]
	public class splashTextures
	{
		public GUITexture springSplash, summerSplash, auttumSplash, winterSplash;
	}
	
	// Instances Class
	public splashTextures SplashTextures;
}

// Class Temperature
[System.Serializable]
public class temperature 
{
	/// <summary>
	/// CalendarGUI prints this whole number followed by a degrees Celsius suffix, so fractional
	/// temperatures cannot be stored here.
	/// </summary>
	public int actualTemperature;
	
	// Multiple Class
	[System.Serializable]
	public class springTemperature
	{
		[System.Serializable]
		public class range
		{
			/// <summary>
			/// Each season gives a separate minimum and maximum for each of its four phases.
			/// </summary>
			public int minimumSpring, maximumSpring;
		}
		
		public range SunRiseTemperatureSpring, DayTemperatureSpring, SunSetTemperatureSpring, NightTemperatureSpring;
	}
	
	[System.Serializable]
	public class summerTemperature
	{
		[System.Serializable]
		public class range
		{
			/// <summary>
			/// The summer range holds only a maximum, with no minimum field beside it.
			/// </summary>
			public int maximumSummer;
		}
		
		public range SunRiseTemperatureSummer, DayTemperatureSummer, SunSetTemperatureSummer, NightTemperatureSummer;
	}
	
	[System.Serializable]
	public class auttumTemperature
	{
		[System.Serializable]
		public class range
		{
			public int minimumAuttum, maximumAuttum;
		}
		
		public range SunRiseTemperatureAuttum, DayTemperatureAuttum, SunSetTemperatureAuttum, NightTemperatureAuttum;
	}
	
	[System.Serializable]
	public class winterTemperature
	{
		[System.Serializable]
		public class range
		{
			public int minimumWinter, maximumWinter;
		}
		
		public range SunRiseTemperatureWinter, DayTemperatureWinter, SunSetTemperatureWinter, NightTemperatureWinter;
	}
	
	// Instances Class
	public springTemperature SpringTemperature;
	public summerTemperature SummerTemperature;
	public auttumTemperature AuttumTemperature;
	public winterTemperature WinterTemperature;
}

// Class Weather
[System.Serializable]
public class weather 
{
	public bool weatherInGame;
	
	// Multiple Class
	[System.Serializable]
	public class rainSettings
	{
		/// <summary>
		/// Static, so ActiveRain can force it; the sky rolls it again when each phase begins.
		/// </summary>
		[System.NonSerialized]
		public static int randomNumber;
		/// <summary>
		/// randomNumber above is static, so every rainSettings instance shares one value.
		/// randomType and the settings below belong to each instance and are saved with the scene.
		/// </summary>
		public int randomType;
		public bool rainInGame;
		public GameObject rain;
		public float blendTimeLightRain = 1;
		public float blendTimeHeavyRain = 1;
		public float blendRain = 1;
		
		[System.Serializable]
		public class colorsRain
		{
			public Color topColor, bottomColor, ambientColor;
		}
		
		[System.Serializable]
		public class typeOfRain
		{
			/// <summary>
			/// Light rain and heavy rain each carry their own temperature bounds, fade time and
			/// colour set for every phase.
			/// </summary>
			public int minimumTemperature, maximumTemperature;
			public float rainFade = 1;
			public colorsRain SunRiseColorsRain, DayColorsRain, SunSetColorsRain, NightColorsRain;
		}
		
		[System.Serializable]
		public class seasonRain
		{
			/// <summary>
			/// Both percentages are plain ints with no bound enforced here, so the Inspector
			/// accepts values below 0 or above 100.
			/// </summary>
			public int rainPercentage, rainTypePercentage;
			public typeOfRain LightRain, HeavyRain;
		}
		
		// Instances Class
		public seasonRain SpringRain, SummerRain, AuttumRain, WinterRain;
	}
	
	// Instances Class
	public rainSettings RainSettings;
}
