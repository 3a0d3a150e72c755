/*
 * Turns hard physics impacts on this body into damage on the linked Health component.
 */
using UnityEngine;

public class BodyCollision : MonoBehaviour
{
    public Health _health;
    // Use this for initialization
    void Start()
    {

    }
    public void OnCollisionEnter(Collision collision)
    {
        Vector3 tempvector = collision.relativeVelocity;
        // Only impacts faster than 10 units per second count: a relative speed of 12 takes one
        // default-sized hit, while exactly 10 does nothing.
        if (tempvector.magnitude > 10)
        {
            _health.DecreaseHealth();
        }
        Debug.Log("HitCollision: Relitive velocity" + tempvector.magnitude + "Collider Name " + collision.collider.name + " Our Collider:");
    }
}
