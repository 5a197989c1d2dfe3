/*
 * On any collision, asks objects tagged BOX to run ApplyDamage, then destroys this projectile
 * regardless of what it hit.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet : MonoBehaviour
{
    public virtual void  OnCollisionEnter (Collision collisionInfo) {
        if (collisionInfo.gameObject.tag == "BOX") {
            collisionInfo.gameObject.SendMessage("ApplyDamage");
        }
 
        // Destroys the projectile
        UnityEngine.Object.Destroy(gameObject);
    }
    public virtual void Main (){}
}
