/*
 * When damaged, spawns the assigned explosion prefab at this object's position and rotation, then
 * destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class BOX : MonoBehaviour
{
   public GameObject explosionPrefab;
   public virtual void ApplyDamage ()
    {
        UnityEngine.Object.Instantiate (explosionPrefab, transform.position, transform.rotation);
        UnityEngine.Object.Destroy (gameObject);
    }
    public virtual void Main (){}
}
