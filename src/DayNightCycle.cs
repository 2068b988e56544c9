/*
 * Each changeTime call tints the skybox and the water material with the current entry of colors,
 * then advances and returns the next index, wrapping around.
 */
using UnityEngine;

public class DayNightCycle : MonoBehaviour {

    public Color[] colors;
    private int colorIndex;

    public Material waterMaterial;

	// Use this for initialization
	void Start () {	
	}

    public int changeTime()
    {
        RenderSettings.skybox.SetColor("_Tint", colors[colorIndex]);
        waterMaterial.SetColor("_TopColor", colors[colorIndex]);
        // With three colors, index 2 becomes 3 % 3 = 0; an empty array fails at the lookup above
        // first.
        colorIndex = (colorIndex += 1) % colors.Length;

        return colorIndex; 
    }
}
