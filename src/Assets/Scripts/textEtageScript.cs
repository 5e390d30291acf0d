using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class textEtageScript : MonoBehaviour
{
	public textEtageScript()
	{
	}

	public virtual void Start()
	{
		textScript textScript = (textScript)GameObject.Find("Main").GetComponent(typeof(textScript));
		TextMesh textMesh = (TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh));
		if ((bool)(UnityEngine.Object)textMesh)
		{
			int num = Mathf.RoundToInt(((Component)this).transform.position.y / 2);
			if (num == 10)
			{
				textMesh.text = textScript.text[123];
			}
			if (num < 10)
			{
				textMesh.text = RuntimeServices.op_Addition(textScript.text[122], Mathf.Abs(num - 10).ToString());
			}
			if (num > 10)
			{
				textMesh.text = (num - 10).ToString();
			}
			if (num == 110)
			{
				textMesh.text = textScript.text[124];
			}
		}
		UnityEngine.Object.Destroy(this);
	}

	public virtual void Main()
	{
	}
}
