/*
 * Returns the name of the object clicked on one layer this frame, else NULL.
 */
using UnityEngine;

public class ClickCheck : MonoBehaviour
{
	public static string check (int button, int layer)
	{
		if (Input.GetMouseButtonDown (button)) {
			Vector3 pos = Input.mousePosition;
			pos.z = 10;
			// Zero direction tests just the clicked point; the mask keeps hits to one layer.
			RaycastHit2D hitInformation = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (pos), Vector2.zero,(1 << layer));
		
			if (hitInformation) {
				return hitInformation.transform.gameObject.name;
			} else {
				return "NULL";
			}
		}
		return "NULL";
	}

}
