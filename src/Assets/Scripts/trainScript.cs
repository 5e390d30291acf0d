/*
 * Moves the object forward at speed times the game speed, so a game speed of 0 stops it. It
 * disables its AudioSource in demo mode and enables it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class trainScript : MonoBehaviour
{
	public mainScript mS_;

	private AudioSource audio_;

	public float speed;

	public trainScript()
	{
		speed = 1f;
	}

	public virtual void Start()
	{
		mS_ = (mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
		audio_ = (AudioSource)GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * Time.deltaTime * speed * mS_.speed);
		// Past x -145 the object jumps back to x 440; the audio check is skipped on that frame.
		if (!(transform.position.x >= -145))
		{
			Vector3 position = transform.position;
			position.x = 440;
			transform.position = position;
		}
		else if (mS_.DEMOMODE == true)
		{
			if (audio_.enabled == true)
			{
				audio_.enabled = false;
			}
		}
		else if (!audio_.enabled)
		{
			audio_.enabled = true;
		}
	}
}
