using UnityEngine;

/// <summary>
/// instanceActiveRain is set only inside Main, and ExampleManager dereferences it, so Main must run
/// first.
/// </summary>
[System.Serializable]
public class ActiveRain : MonoBehaviour
{
	/// <summary>
	/// Instance Functions
	/// </summary>
	[System.NonSerialized]
	public static ActiveRain instanceActiveRain;
	
	/// <summary>
	/// Variables of the Inspector
	/// </summary>
	public float blendTime = 1;
	/// <summary>
	/// Read every fixed step. Raining writes randomNumber 0, otherwise 100, and both values
	/// overwrite any other writer on the next step.
	/// </summary>
	public bool rainCheck = false;

	/// <summary>
	/// Update of the rain
	/// </summary>
	public void FixedUpdate()
	{
		// Check if rain is true
		if(rainCheck == true)
		{
			// Set Rain Condition (true or false)
			SkyProject.rainlight = true;
			
			// Set Random Day
			weather.rainSettings.randomNumber = 0;
		}
		
		// Check if rain is false
		if(rainCheck == false)
		{
			// Set Rain Condition (true or false)
			SkyProject.rainlight = false;
			
			// Set Random Day
			weather.rainSettings.randomNumber = 100;
		}		
	}
	
	/// <summary>
	/// Use this for initialization function
	/// </summary>
	public void Main()
	{
		// Find the script into the scene
		instanceActiveRain = (ActiveRain)FindObjectOfType(typeof(ActiveRain));

		// Then
		if(instanceActiveRain == null)
		{
			// Give us a warning
			Debug.Log("Couldn't locate SkyProject in the scene.");
			
		}
	}
}
