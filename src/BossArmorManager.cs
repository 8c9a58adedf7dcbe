using UnityEngine;

public class BossArmorManager : MonoBehaviour {
	
	public int left_Wing_Shots_Received = 0;					// track the shots received to left wing
	public int right_Wing_Shots_Received = 0;					// track the shots received to right wing
	public int front_Wing_Shots_Received = 0;					// track the shots received to front wing
	public int shots_received = 0;								// track the shots received to body
	public int boss_HP;											// boss current HP
	public bool checkArmor = false;								// for any of the change in shots received
																// update the armor details
	void Start () {
		// Overwrites any Inspector value at Start.
		boss_HP = GAMEDESIGN.BOSS_HP;							// initialize the boss HP
	}
	
	
	void Update () {
		// Uses <= so damage that overshoots zero still counts; the flag is set again every frame
		// and never cleared here.
		if (boss_HP <= 0)										// if the boss is destroyed
		{
			checkArmor = true;									// destory all the armor in this phase
		}
	}
}
