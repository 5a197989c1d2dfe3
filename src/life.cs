/*
 * Counts down a life total on each trigger contact with a Target-tagged object and shows "X" plus
 * the count on screen.
 */
using System;
using UnityEngine;

[Serializable]
public class life : MonoBehaviour
{
    public int playerlife = 2;
    public GUIStyle style;
    public virtual void Start ()
	{
		UnityEngine.Screen.SetResolution (1280, 800, true);
	}
    public virtual void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Target")
		{
			playerlife--;
			// At zero the counter resets to 2 before loading scene index 53; from the default, two
			// hits do this.
			if (playerlife == 0) 
			{
				playerlife = 2;
				UnityEngine.Application.LoadLevel (53);
			}
		}
	}
    public virtual void OnGUI ()
	{
		var w = UnityEngine.Screen.width;
		var h = UnityEngine.Screen.height;
		UnityEngine.GUI.Label(new Rect(90, 50, w, h), "X" + playerlife, style);
	}
    public virtual void Main (){}
}
