/*
 * Resizes this UI element every frame to realwidth by realheight, scaled by the smaller of its
 * parent's width/1032 and height/600 ratios.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {
	public RectTransform parentsize;
	public float realwidth;
	public float realheight;

	void Update () {

		float wRate = parentsize.rect.width/1032;
		float hRate = parentsize.rect.height/600;
		
		float final = 0f;
		
		if (wRate<hRate) {
			final = wRate;
		}
		else{
			final = hRate;
		}

		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*final,realheight*final);
		}
}
