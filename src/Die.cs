/*
 * Each frame, a primary mouse button press loads the scene at build index 2.
 */
using System;
using UnityEngine;

[Serializable]
public class Die : MonoBehaviour
{
    public virtual void Update ()
	{
	    if (Input.GetMouseButtonDown (0)) {
	        UnityEngine.Application.LoadLevel (2);
	    }
	}
    public virtual void Main (){}
}
