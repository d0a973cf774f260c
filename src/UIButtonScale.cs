/*
 * Scales a UI element for feedback: 0.9 while pressed, 1.05 on hover, and back to 1 on release.
 */
using UnityEngine;

public class UIButtonScale : MonoBehaviour {


    public void OnPress() 
	{
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1);
	}

	
	public void OnRelease() 
	{
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
	}

	
	public void OnHover() 
	{
       gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.05f, 1.05f, 1);
	}
}
