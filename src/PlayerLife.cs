/*
 * Tracks the player's hit points and a separate shield pool, and destroys the player when hit
 * points run out.
 */
using UnityEngine;

public class PlayerLife : MonoBehaviour
{
	private int playerLife;
	private int shieldLife;
	private bool hasShield;

	// Use this for initialization
	void Start () 
	{
		playerLife = GAMEDESIGN.PLAYER_HP;
		shieldLife = GAMEDESIGN.PLAYER_SHIELD;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Touching an enemy costs twice an enemy shot, while an enemy shot is destroyed and costs
		// once. Damage goes to the shield only while it is switched on.
		if(coll.gameObject.tag.Equals("Enemy"))
		{
			if (hasShield)
			{
				shieldLife -= GAMEDESIGN.STANDARD_ENEMY_SHOT_POWER * 2;
			} 
			else
			{
				playerLife -= GAMEDESIGN.STANDARD_ENEMY_SHOT_POWER * 2;
			}

			Check ();
		}

		if(coll.gameObject.tag.Equals("Enemy Shoot"))
		{
			Destroy (coll.gameObject);

			if (hasShield)
			{
				shieldLife -= GAMEDESIGN.STANDARD_ENEMY_SHOT_POWER;
			} 
			else
			{
				playerLife -= GAMEDESIGN.STANDARD_ENEMY_SHOT_POWER;
			}

			Check ();
		}
	}

	private void Check()
	{
		if (playerLife <= 0)
		{
			Destroy(this.gameObject);
		}
	}

	public void ResetShield()
	{
		this.hasShield = false;
		shieldLife = GAMEDESIGN.PLAYER_SHIELD;
	}

	public int GetShieldLife()
	{
		return shieldLife;
	}

	public void SetShield(bool hasShield)
	{
		this.hasShield = hasShield;
	}
}
