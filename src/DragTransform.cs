/*
 * Drags the object with the mouse by keeping a fixed offset to the cursor's world point, taken at
 * the object's screen depth.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Scripts/DragTransform")]
public class DragTransform : MonoBehaviour
{
    protected IEnumerator OnMouseDown()
	{
		Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		// Keeping this offset stops the object from jumping so that its center sits under the
		// cursor.
		Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenSpace.z));
        while(Input.GetMouseButton(0))
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
			transform.position = curPosition;
						
			yield return 1;
    	}
	}
}
