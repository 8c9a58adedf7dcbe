using UnityEngine;

public class Limits : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // If the object is a shoot and has collided with the limit, destroy it
        if (coll.gameObject.tag.Equals("Player Shoot") || coll.gameObject.tag.Equals("Enemy Shoot"))
        {
            Destroy(coll.gameObject);
        }
    }
}
