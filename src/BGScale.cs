using UnityEngine;
using UnityEngine.UI;
public class BGScale : MonoBehaviour {

    public RectTransform parentsize;    //원래Scalrrt
	
	// Update is called once per frame
	void Update () {
        // Copies the parent's current rect size every frame, so this element keeps up with screen
        // or layout changes.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width, parentsize.rect.height);     //크기주기
    }
}
