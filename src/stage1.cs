/*
 * Draws "STAGE:1 " in a full-screen label rectangle each GUI pass, using the assigned style.
 */
using System;
using UnityEngine;

[Serializable]
public class stage1 : MonoBehaviour
{
	public GUIStyle style;
    public virtual void OnGUI ()
	{
		var w = UnityEngine.Screen.width;
		var h = UnityEngine.Screen.height;
		UnityEngine.GUI.Label(new Rect(0, 0, w, h), "STAGE:1 ", style);
	}
    public virtual void Main (){}
}
