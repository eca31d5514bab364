using UnityEngine;

[System.Serializable]
public class ChangeSkyColors : MonoBehaviour 
{
	/// <summary>
	/// Used as the Lerp factor, which clamps to 0..1. At 1 the target colours apply at once; at 0.5
	/// half the remaining gap closes each step.
	/// </summary>
	public float blendTime = 1;
	public bool colorCheck = false;
	public Color topColor;
	public Color bottomColor;
	/// <summary>
	/// Applied straight to the ambient light with no blending. The sliders never change it.
	/// </summary>
	public Color ambientColor;
	
	/// <summary>
	/// Set only inside Main, which ExampleManager relies on.
	/// </summary>
	[System.NonSerialized]
	public static ChangeSkyColors instanceChangeColors;
	
	public void FixedUpdate()
	{
		// Check if color change is true
		if(colorCheck == true)
		{
			// Active booleans
			SkyProject.instance.stopColors = true;
			// The stop flags are reasserted every step while colorCheck is on.
			SkyProject.instance.stopSunColor = true;
			SkyProject.instance.stopAmbient = true;
			
			// Colors of my sky
			SkyProject.topColor = Color.Lerp(SkyProject.topColor, topColor, blendTime);
			SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, bottomColor, blendTime);
			
			// Color of the ambient lighting
			RenderSettings.ambientLight = ambientColor;
		}
		
		// Check if color change is false
		if(colorCheck == false)
		{			
			// Active booleans
			SkyProject.instance.stopColors = false;
			// Turning the change off only clears the flags; the colours written earlier are not
			// restored here.
			SkyProject.instance.stopSunColor = false;
			SkyProject.instance.stopAmbient = false;
		}
	}
	
	public void Main()
	{
		// Find the script into the scene
		instanceChangeColors = (ChangeSkyColors)FindObjectOfType(typeof(ChangeSkyColors));
		
		// Then
		if(instanceChangeColors == null)
		{
			// Give us a warning
			Debug.Log("Couldn't locate Change Colors in the scene.");
			
		}
	}
}
