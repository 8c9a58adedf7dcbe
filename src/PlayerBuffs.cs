/*
 * Grants and removes player buffs based on how the player behaved in repeating five-second
 * windows. Each frame it adds up time spent moving and shots fired, read from the sibling movement
 * and shoot components. When a window ends, it decides armor, speed and shot rate, then clears the
 * tallies. Every frame it also ends the armor once the shield is spent.
 */
using UnityEngine;

public class PlayerBuffs : MonoBehaviour
{
	private PlayerMovement playerMovement;
	private PlayerLife playerLife;
	private PlayerShoot playerShoot;

	public GameObject Speed1;
	public GameObject Speed2;
	public GameObject Armor;
	public GameObject Shot;

	/// <summary>
	/// Seconds spent moving in the current window. The speed rule needs more than 1.7.
	/// </summary>
	private float movementCount;
	private int speedCount;
	private int shootCount;
	private int shootPowerIncrease;
	private bool armorActivated;
	private bool speedActivated;

	private float buffCountDown = 5f;

	// Use this for initialization
	void Start () 
	{
		playerMovement = GetComponent<PlayerMovement> ();
		playerLife = GetComponent<PlayerLife> ();
		playerShoot = GetComponent<PlayerShoot> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		BuffsUpdate ();

		if (armorActivated) 
		{
			// PlayerLife drains the shield on hits. At zero or below, the armor ends and the
			// shield is refilled for the next buff.
			if (playerLife.GetShieldLife() <= 0)
			{
				armorActivated = false;
				Armor.SetActive (false);
				playerLife.ResetShield ();
			}
		}
	}

	private void BuffsUpdate()
	{
		if (playerMovement.GetIsMoving() == true)
		{
			movementCount += Time.deltaTime;
        }

		if (playerShoot.GetShootSpawned()) 
		{
			shootCount += 1;
		}

		buffCountDown -= Time.deltaTime;

		if (buffCountDown <= 0) 
		{
			buffCountDown = 5f;

			// Order matters: SpeedUpdate always zeroes movementCount, so ArmorUpdate runs first
			// to see whether the window was still.
			ArmorUpdate ();
			SpeedUpdate ();
			ShootUpdate ();
		}
	}

	private void SpeedUpdate()
	{
		// If the player moved for 2 of the 5 seconds, speed rises one level. If they moved for 1.7
		// seconds or less, it drops one level, so base speed returns after two quiet windows.
		if (movementCount > 1.7f) 
		{
			movementCount = 0f;

			if (speedCount == 0) 
			{
				if (armorActivated) 
				{
					armorActivated = false;
					playerLife.ResetShield ();
					Armor.SetActive (false);
				}

				Speed1.SetActive (true);
				// SetCurrentSpeed adds its argument, so each level adds its increase and the drop
				// branches subtract that same amount.
				playerMovement.SetCurrentSpeed (GAMEDESIGN.PLAYER_MOVEMENT_SPEED_INCREASE_1);
				speedCount += 1;
			} 

			else if (speedCount == 1 ) 
			{
				Speed2.SetActive (true);
				speedActivated = true;
				playerMovement.SetCurrentSpeed (GAMEDESIGN.PLAYER_MOVEMENT_SPEED_INCREASE_2);
				speedCount += 1;
			}
		} 

		else 
		{
			movementCount = 0f;

			if (speedCount == 1) 
			{
				Speed1.SetActive (false);
				playerMovement.SetCurrentSpeed (-GAMEDESIGN.PLAYER_MOVEMENT_SPEED_INCREASE_1);
				speedCount -= 1;
			}
				
			else if (speedCount == 2 ) 
			{
				Speed2.SetActive (false);
				speedActivated = false;
				playerMovement.SetCurrentSpeed (-GAMEDESIGN.PLAYER_MOVEMENT_SPEED_INCREASE_2);
				speedCount -= 1;
			}
		}
	}

	private void ArmorUpdate()
	{
		// Armor only starts after a window with no movement at all and no speed level held.
		if (movementCount == 0f && !armorActivated && speedCount == 0) 
		{
			armorActivated = true;
			playerLife.SetShield (true);
			Armor.SetActive (true);
		}
	}
		
	private void ShootUpdate()
	{
		// Shot rate moves at most one step per window: 12 shots at level 0 reach only level 1, and
		// level 2 needs another window of 10 or more. Counts of 7 to 9 leave level 1 unchanged.
		if (shootCount >= 7 && shootPowerIncrease == 0) 
		{
			shootPowerIncrease += 1;
			playerShoot.SetShootDelay (GAMEDESIGN.SHOT_TIME_INTERVAL_REDUCTION_1);
		} 

		else if (shootCount >= 10 && shootPowerIncrease == 1) 
		{
			shootPowerIncrease += 1;
			playerShoot.SetShootDelay (GAMEDESIGN.SHOT_TIME_INTERVAL_REDUCTION_2);
		} 

		else if (shootCount < 10 && shootPowerIncrease == 2) 
		{
			shootPowerIncrease -= 1;
			playerShoot.SetShootDelay (GAMEDESIGN.SHOT_TIME_INTERVAL_REDUCTION_1);
		} 

		else if (shootCount < 7 && shootPowerIncrease == 1) 
		{
			shootPowerIncrease -= 1;
			playerShoot.SetShootDelay (GAMEDESIGN.SHOT_TIME_INTERVAL);
		}

		shootCount = 0;
		Debug.Log (shootPowerIncrease);
	}
		


	public bool GetArmorActivated()
	{
		return armorActivated;
	}

	public bool GetSpeedActivated()
	{
		return speedActivated;
	}
}
