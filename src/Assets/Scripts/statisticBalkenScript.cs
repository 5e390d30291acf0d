using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class statisticBalkenScript : MonoBehaviour
{
	private mainScript mS_;

	public Image myImage;

	public GameObject myText;

	public float value;

	public statisticBalkenScript()
	{
		value = 100;
	}

	public virtual void Start()
	{
		FindScripts();
	}

	public virtual void FindScripts()
	{
		if (!(bool)(UnityEngine.Object)mS_)
		{
			mS_ = (mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
		}
		if (!(bool)(UnityEngine.Object)myImage)
		{
			myImage = (Image)((Component)this).GetComponent(typeof(Image));
		}
		if (!(bool)(UnityEngine.Object)myText)
		{
			myText = ((Component)((Component)this).transform.Find("Text")).gameObject;
		}
	}

	public virtual void Update()
	{
		((Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
		if (myImage.fillAmount >= 1f)
		{
			return;
		}
		myImage.fillAmount = Mathf.Lerp(myImage.fillAmount, 1f, 0.1f);
		if (!(myImage.fillAmount < 0.99f))
		{
			myImage.fillAmount = 1f;
			if (!(((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta.y <= 55))
			{
				myText.SetActive(true);
			}
		}
	}

	public virtual void SetBalken(float i, float highest, float size, float width, string t, int col)
	{
		FindScripts();
		float num = size / highest;
		num *= i;
		if (!(num >= 3))
		{
			num = 3;
		}
		value = i;
		myText.SetActive(false);
		if (t != "null")
		{
			if (Extensions.get_length(t) <= 1)
			{
				((Text)myText.GetComponent(typeof(Text))).text = RuntimeServices.op_Addition(t, mS_.GetMoney((long)i));
			}
			else
			{
				((Text)myText.GetComponent(typeof(Text))).text = t;
			}
		}
		else
		{
			((Text)myText.GetComponent(typeof(Text))).text = string.Empty;
		}
		myImage.fillAmount = (float)0;
		float num2 = width;
		UnityEngine.Vector2 sizeDelta = ((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta;
		float num3;
		UnityEngine.Vector2 vector;
		float num4;
		sizeDelta.x = num4 = num2;
		UnityEngine.Vector2 vector2;
		((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta = vector2 = sizeDelta;
		num3 = num;
		vector = ((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta;
		float num5;
		vector.y = num5 = num3;
		UnityEngine.Vector2 vector3;
		((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta = vector3 = vector;
		if (col == -1)
		{
			if (i == highest && !(i <= 0))
			{
				((Graphic)myImage).color = mS_.menuScript_.colors[5];
			}
		}
		else
		{
			((Graphic)myImage).color = mS_.menuScript_.colors[col];
		}
	}

	public virtual void Main()
	{
	}
}
