/*
 * Turns one left-button press and release into a swipe name and sends it to the sibling
 * ui_struggle. The screen half where the press began gives L_ or R_, and the larger drag axis
 * gives the direction.
 */
using UnityEngine;

[System.Serializable]
public class swipe : MonoBehaviour
{
	private Vector3 startpoint;
	private bool dragging;

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			startpoint = Input.mousePosition;
			dragging = true;
		}
		if (Input.GetMouseButtonUp(0) && dragging)
		{
			dragging = false;
			Vector3 drag = Input.mousePosition - startpoint;
			if (drag.magnitude == 0) return;
			string finger = startpoint.x < Screen.width / 2 ? "L_" : "R_";
			// A drag of equal x and y length counts as vertical: (5, 5) gives Up.
			if (Mathf.Abs(drag.x) > Mathf.Abs(drag.y)) finger += drag.x > 0 ? "Right" : "Left";
			else finger += drag.y > 0 ? "Up" : "Down";
			transform.parent.FindChild("ui_struggle").SendMessage("swipe", finger);
		}
	}
}
