/*
 * Moves the player with the W, A, S and D keys through its 2D rigidbody and keeps it inside a
 * fixed box. Each frame, input flags are refreshed first, then velocity is set from them and the
 * position is clamped.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour 
{
	private bool rightButtonDown;
	private bool leftButtonDown;
	private bool upButtonDown;
	private bool downButtonDown;
	private bool isMoving;

	private float currentSpeed;
	private float xDeslocation;
	private float yDeslocation;
	private float xPosition;
	private float yPosition;
	private float tempXPosition;
	private float tempYPosition;

	private float maxBoundX = 15;
	private float minBoundX = -15;
	private float maxBoundY = 8;
	private float minBoundY = -8;

	void Start()
	{
		currentSpeed = GAMEDESIGN.LOWER_PLAYER_MOVEMENT_SPEED;
		xPosition = transform.position.x;
		tempXPosition = xPosition;
		yPosition = transform.position.y;
		tempYPosition = yPosition;
	}

	void Update()
	{
		InputUpdate ();
		MovementUpdate ();
	}

	/// <summary>
	/// A flag is set on the frame its key is pressed and cleared on the frame it is released, so it
	/// stays true while the key is held.
	/// </summary>
	private void InputUpdate()
	{
		if (Input.GetKeyDown (KeyCode.D))
		{
			rightButtonDown = true;
		}
		if (Input.GetKeyDown (KeyCode.A))
		{
			leftButtonDown = true;
		}
		if (Input.GetKeyDown (KeyCode.W))
		{
			upButtonDown = true;
		}
		if (Input.GetKeyDown (KeyCode.S))
		{
			downButtonDown = true;
		}

		if (rightButtonDown && Input.GetKeyUp(KeyCode.D))
		{
			rightButtonDown = false;
		}
		if (leftButtonDown && Input.GetKeyUp(KeyCode.A))
		{
			leftButtonDown = false;
		}
		if (upButtonDown && Input.GetKeyUp(KeyCode.W))
		{
			upButtonDown = false;
		}
		if (downButtonDown && Input.GetKeyUp(KeyCode.S))
		{
			downButtonDown = false;
		}
	}

	private void MovementUpdate()
	{
		// With both keys of an axis held, right and up win. Diagonal moves are about 1.41 times
		// currentSpeed.
		if (rightButtonDown == true)
		{
			xDeslocation = 1f;
		}
		else if (leftButtonDown == true)
		{
			xDeslocation = -1f;
		}
		else
		{
			xDeslocation = 0f;
		}

		if (upButtonDown == true)
		{
			yDeslocation = 1f;
		}
		else if (downButtonDown == true)
		{
			yDeslocation = -1f;
		}
		else
		{
			yDeslocation = 0f;
		}

		rigidbody2D.velocity = new Vector2 (xDeslocation * currentSpeed, yDeslocation * currentSpeed);
		xPosition =  Mathf.Clamp (transform.position.x, minBoundX , maxBoundX); 
		yPosition =  Mathf.Clamp (transform.position.y, minBoundY , maxBoundY); 

		// This is compared after clamping, so pushing against an edge leaves the position
		// unchanged and counts as not moving.
		if (tempXPosition != xPosition || tempYPosition != yPosition) 
		{
			isMoving = true;
			tempXPosition = xPosition;
			tempYPosition = yPosition;
		} else 
		{
			isMoving = false;
		}
		transform.position = new Vector3 (xPosition, yPosition, 0);
	}


	public bool GetIsMoving()
	{
		return isMoving;
	}

	/// <summary>
	/// This adds rather than sets: callers pass an increase, and later its negative to undo it.
	/// </summary>
	public void SetCurrentSpeed(float currentSpeed)
	{
		this.currentSpeed += currentSpeed;
	}

}
