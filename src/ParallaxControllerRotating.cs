/*
 * Drives target through a timed sequence of ParralaxTimeDef phases from one coroutine started in
 * Start. Each frame the current speed and rotation speed ease toward the active phase's values. A
 * turning phase flags the joystick and pauses spawning, and a straight phase unpauses it.
 * PauseParallax stops the coroutine, and nothing in this class restarts it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParallaxControllerRotating : MonoBehaviour {
	
	public float transitionSpeed = 1f;
	public Transform target;
	public Vector3 startPos;
	public Vector3 startRot;

	float time = 0f;
	int i;

	public float testI;

	Vector3 currentSpeed;
	Vector3 currentRotSpeed;

	public ParralaxTimeDef[] timeDef;
	private JoystickMovement joystick;
	private LevelActivationScript LevelActivator;
	public bool DoesCameraRotate;

	// Use this for initialization
	void Start () {
		LevelActivator = FindObjectOfType<LevelActivationScript>();
		// Seeds the speeds from the first phase, since i starts at 0, so timeDef needs at least
		// one entry.
		currentSpeed = timeDef[i].speed;
		currentRotSpeed = timeDef[i].rotationSpeed;
		StartCoroutine(ParallaxMovement());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PauseParallax()
	{
		StopAllCoroutines();
	}

	IEnumerator ParallaxMovement()
	{
		target.localPosition = startPos;
		target.localRotation = Quaternion.Euler(startRot);

		joystick = FindObjectOfType<JoystickMovement>();
		while(true)
		{
			time+=Time.deltaTime;
			float transitionLoss = 0f;

			if(time > timeDef[i].duration)
			{
				// Overshoot past the phase end is taken off this frame's step. For example, with a
				// duration of 10, time reaching 10.02 after a 0.03 s frame gives a loss of 0.02,
				// so the frame moves by only 0.01 s worth. After the final phase, i stays on the
				// last entry.
				transitionLoss = time - timeDef[i].duration;
				time = 0;
				i+=1;if (i>=timeDef.Length){i=timeDef.Length-1;}
			}

			currentSpeed = Vector3.Lerp(currentSpeed,timeDef[i].speed,(Time.deltaTime - transitionLoss)*transitionSpeed);
			currentRotSpeed = Vector3.Lerp(currentRotSpeed,timeDef[i].rotationSpeed,(Time.deltaTime - transitionLoss)*transitionSpeed);

			if (!Constant.IsSeaLevel)
			{
				// Outside sea levels, turning is read from z rotation, and on sea levels from y. A
				// positive value uses an offset of -50 and a negative value uses +50.
				if(timeDef[i].rotationSpeed.z > 0)
				{
					joystick.isTurning = true;
					joystick.RotationYOffsetForTurning = -50f;
					LevelActivator.PauseSpawning();
				}
				else if(timeDef[i].rotationSpeed.z < 0)
				{
					joystick.isTurning = true;
					joystick.RotationYOffsetForTurning = 50f;
					LevelActivator.PauseSpawning();
				}
				else
				{
					joystick.isTurning = false;
					LevelActivator.UnPauseSpawning();
				}
			}
			else
			{
				if (timeDef[i].rotationSpeed.y > 0)
				{
					joystick.isTurning = true;
					joystick.RotationYOffsetForTurning = -50f;
					LevelActivator.PauseSpawning();
				}
				else if(timeDef[i].rotationSpeed.y < 0)
				{
					joystick.isTurning = true;
					joystick.RotationYOffsetForTurning = 50f;
					LevelActivator.PauseSpawning();
				}
				else
				{
					if(joystick != null)
						joystick.isTurning = false;
					LevelActivator.UnPauseSpawning();
				}
			}

			// Without camera rotation, target moves in world space and orbits the joystick around
			// z. Otherwise it moves and yaws in its own space.
			if(!DoesCameraRotate)
			{
				target.Translate(currentSpeed*(Time.deltaTime - transitionLoss),Space.World);
				target.RotateAround(joystick.transform.position,Vector3.forward,currentRotSpeed.z*(Time.deltaTime - transitionLoss));
			}
			else
			{
				target.Translate(currentSpeed*Time.deltaTime, Space.Self);
				target.Rotate(Vector3.up, currentRotSpeed.y * Time.deltaTime, Space.Self);
			}

			yield return Constant._sync(this);
		}
	}
}
