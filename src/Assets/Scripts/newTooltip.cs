using System;
using UnityEngine;
using UnityEngine.EventSystems;

// true, solange die Maus ueber dem UI-Element ist (von tooltipScript angehaengt)
[Serializable]
public class newTooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public bool on;

	public virtual void OnPointerEnter(PointerEventData eventData)
	{
		on = true;
	}

	public virtual void OnPointerExit(PointerEventData eventData)
	{
		on = false;
	}

	public virtual void OnDisable()
	{
		// A disabled object gets no pointer-exit event, so the flag is cleared here instead.
		on = false;
	}
}
