/*
 * Extends ScrollRect with empty drag handlers, so dragging over the content never scrolls it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class MyScrollRect : ScrollRect	{

	public override void OnBeginDrag (PointerEventData eventData)	{
	}

	public override void OnDrag (PointerEventData eventData)	{
	}

	public override void OnEndDrag (PointerEventData eventData)	{
	}
}
