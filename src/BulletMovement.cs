/*
 * Moves the object along its local right axis every physics step, and destroys it once more than
 * two seconds have passed.
 */
using UnityEngine;

public class BulletMovement : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// Seconds since this object started updating, summed frame by frame.
    /// </summary>
    private float tempo;

    void FixedUpdate()
    {
        // atualização da classe Transform
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }

    void Update()
    {
        tempo += Time.deltaTime;

        if (tempo > 2)
        {
            Destroy(gameObject);
        }
    }
}
