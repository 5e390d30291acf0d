/*
 * Labels a floor marker once at start and then removes this component. The floor is world y
 * halved, rounded and offset by 10. Floor 10 shows text 123; lower floors show text 122 plus the
 * depth, so y 14 gives floor 7 and depth 3; higher floors show the plain number.
 */
using System;
using UnityEngine;
using Boo.Lang;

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
			int etage = Mathf.RoundToInt(((Component)this).transform.position.y / 2);
			if (etage == 10)
			{
				textMesh.text = textScript.text[123];
			}
			if (etage < 10)
			{
				textMesh.text = textScript.text[122] + Mathf.Abs(etage - 10).ToString();
			}
			if (etage > 10)
			{
				textMesh.text = (etage - 10).ToString();
			}
			// Floor 110 overrides the number that was set just above.
			if (etage == 110)
			{
				textMesh.text = textScript.text[124];
			}
		}
		UnityEngine.Object.Destroy(this);
	}
}
