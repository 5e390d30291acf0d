/*
 * Draws one bar of a bar chart. SetBalken sizes, labels and colors the bar and resets its fill to
 * zero, and Update then animates the fill back up to full.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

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
		// The fill moves 10% of the remaining gap each frame, for example 0 to 0.1 to 0.19. Past
		// 0.99 it snaps to 1, and the label appears only if the bar is taller than 55.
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
		// Height is proportional to the value: size 200, highest 50 and i 10 give 40. A minimum of
		// 3 keeps zero-valued bars visible.
		float height = size / highest;
		height *= i;
		if (!(height >= 3))
		{
			height = 3;
		}
		value = i;
		myText.SetActive(false);
		// The string "null" clears the label. A one-character t becomes a prefix to i formatted by
		// GetMoney, and a longer t replaces the label outright.
		if (t != "null")
		{
			if (t.Length <= 1)
			{
				((Text)myText.GetComponent(typeof(Text))).text = t + mS_.GetMoney((long)i);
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
		UnityEngine.Vector2 sizeDelta = ((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta;
		sizeDelta.x = width;
		sizeDelta.y = height;
		((RectTransform)((Component)this).gameObject.GetComponent(typeof(RectTransform))).sizeDelta = sizeDelta;
		// With col -1, only the bar whose value equals the positive highest gets menu color 5, and
		// other bars keep their color. Any other col is used as a color index.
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
}
