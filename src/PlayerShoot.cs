using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
	public GameObject ShootObj;
	public GameObject ShootPoint;

	private float shootDelay;
	private float delayTimer;
	private bool shootSpawned; //utilizado para contar os tiros pro buff de shoot

	// Use this for initialization
	void Start () 
	{
		shootDelay = GAMEDESIGN.SHOT_TIME_INTERVAL;
	}
	
	// Update is called once per frame
	void Update () 
	{
		ShootUpdate ();
	}

	private void ShootUpdate()
	{
		// The timer stops decreasing once at or below zero, so a new shot is allowed immediately.
		if (delayTimer > 0) 
		{
			delayTimer -= Time.deltaTime;
		}

		// One shot per key press; holding Space does not fire again.
		if (Input.GetKeyDown (KeyCode.Space) && delayTimer <= 0) 
		{
			shootSpawned = true;
			delayTimer = shootDelay;
			Instantiate (ShootObj, ShootPoint.transform.position, transform.rotation);
		} else
		{
			// Cleared every non-firing frame so PlayerBuffs counts each shot once.
			shootSpawned = false;
		}
	}


	public bool GetShootSpawned()
	{
		return shootSpawned;
	}

	public void SetShootDelay(float shootDelay)
	{
		this.shootDelay = shootDelay;
	}
}
