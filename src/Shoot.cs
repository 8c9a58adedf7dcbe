using UnityEngine;

public class Shoot : MonoBehaviour
{
	public bool IsPlayer;
	private Vector2 movement;

	// Use this for initialization
	void Start () 
	{
		if (IsPlayer) {
			// Player shots fly right, enemy shots left, both at the same speed.
			movement = new Vector2 (1, 0);
		} else {
			movement = new Vector2 (-1, 0);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Velocity is reapplied each frame so collisions cannot slow the shot.
		rigidbody2D.velocity = movement * GAMEDESIGN.STANDARD_ENEMY_SHOOT_SPEED;
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		// Shots are destroyed only at the level limits.
		if (coll.gameObject.tag.Equals ("Limits"))
		{
			Destroy (this.gameObject);
		}
	}
}
