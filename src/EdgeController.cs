/*
 * Destroys any object whose collider enters this object's trigger.
 */
using UnityEngine;

public class EdgeController : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D coll)
    {
        Destroy(coll.gameObject);
    }
}
