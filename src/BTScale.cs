/*
 * Every frame, sizes this UI element to realwidth by realheight, scaled by the smaller of the
 * parent's width/1032 and height/600 ratios, so it keeps its aspect ratio and fits both axes.
 */
using UnityEngine;
using UnityEngine.UI;
public class BTScale : MonoBehaviour {

    public RectTransform parentsize;    //원래Scalrrt

    public float realwidth;           
    public float realheight;
    // Update is called once per frame
    void Update () {

        float sizePointX;
        float sizePointY;
        float sizePoint;

        sizePointX = parentsize.rect.width / 1032f;                                                         //기기1032, 온알(폰)1920.
        sizePointY = parentsize.rect.height / 600f;                                                         //기기600 , 온알(폰)1080.

        // Taking the smaller ratio makes the element fit both axes; a 1920×1080 parent gives 1.86
        // and 1.8, so 1.8 scales both sides.
        if (sizePointX < sizePointY) {  //축소화
            sizePoint = sizePointX;
        } else {
            sizePoint = sizePointY;
        }
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth * sizePoint, realheight * sizePoint);     //크기주기
    }
}
