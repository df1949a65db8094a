/*
 * Shows a string as a row of sprites, one per character, laid out right to left. Child 0 serves as
 * the template. Its scale sets the spacing, and more children are cloned from it as the string
 * gets longer. Characters get a sprite built from the prefix, the character and the suffix, except
 * comma and dot, which use fixed names. Children beyond the string's length are destroyed.
 */
using UnityEngine;

public class NumbersSprite : MonoBehaviour
{
	public float padding;
	public string spriteNamePrefix = string.Empty;
	public string spriteNameSuffix = string.Empty;

	public void setNumber(string score)
	{

		// 桁数を取得する
		int length = score.Length;
		// 画像をコピーする
		GameObject baseObject = this.transform.GetChild(0).gameObject;
		// コピー元画像のスケールとポジションを取得する
		Vector3 scale = baseObject.transform.localScale;
		// Only y and z of the template are reused. Every x comes from the character index, so
		// child 0 is assumed to sit at x = 0.
		Vector3 pos = baseObject.transform.localPosition;

		// 桁数分、繰り返す
		GameObject number = null;
		for (int i = 0; i < length; i++)
		{
			// 数値を一桁ずつ切り出す
			int reverseIndex = (length - 1 - i);
			// Index i counts from the right. For "1,234", i = 0 is "4" and i = 1 is "3".
			string n = score.Substring(reverseIndex, 1);

			if (this.transform.GetChildCount() <= i)
			{
				// 画像をコピーして、位置を決める
				number = GameObject.Instantiate(baseObject) as GameObject;
				number.transform.parent = this.transform;
				// Each slot steps one template width plus padding to the left. With a width of 20
				// and padding of 2, slot 3 sits at x = -66.
				number.transform.localPosition = new Vector3(-(scale.x + this.padding) * i, pos.y, pos.z);
				number.transform.localScale = scale;
			}
			else
			{
				number = this.transform.GetChild(i).gameObject;
			}
			// 数値にあった画像に差し替える
			UISprite sprite = number.GetComponent<UISprite>();
			if (n == ",") {
				sprite.spriteName = "numbersmallkanma";

			} else if(n == ".") {
				sprite.spriteName = "numbersmalldot";
			}else{
				sprite.spriteName = this.spriteNamePrefix + n + this.spriteNameSuffix;
			}
		}

		// The child count is taken once before the loop. With an empty string every child is
		// destroyed, including the template at index 0.
		if (length < this.transform.GetChildCount())
		{
			// 減った桁は消す
			int limit = this.transform.GetChildCount();
			for (int i = length; i < limit; i++)
			{
				Destroy(this.transform.GetChild(i).gameObject);
			}
		}
	}
}
