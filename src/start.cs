/*
 * Each frame, pressing the primary mouse button loads the scene at build index 2.
 */
using System;
using UnityEngine;

[Serializable]
public class start : MonoBehaviour
{
        public virtual void Update () {
        if (Input.GetMouseButtonDown(0)) {
            Application.LoadLevel (2);
        }
    }
    public virtual void Main (){}
}
