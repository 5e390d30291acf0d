using System;
using UnityEngine;
using Boo.Lang;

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
		audio_ = (AudioSource)((Component)this).GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
		bool flag = true;
		((Component)this).transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed * (float)mS_.speed);
		int num;
		UnityEngine.Vector3 position;
		if (!(((Component)this).transform.position.x >= -145))
		{
			num = 440;
			position = ((Component)this).transform.position;
			float num2;
			position.x = num2 = num;
			UnityEngine.Vector3 vector;
			((Component)this).transform.position = vector = position;
		}
		else if (mS_.DEMOMODE == flag)
		{
			if (audio_.enabled == flag)
			{
				audio_.enabled = false;
			}
		}
		else if (!audio_.enabled)
		{
			audio_.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
