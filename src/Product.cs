/*
 * Gives a sprite object a random animation speed and move speed, then tweens it toward a random
 * point inside a configured box. Awake caches the TweenPosition, UISprite and UISpriteAnimation on
 * the same object and starts the first move unless the tag is "NotMove". Each frame, Update sets
 * the sprite depth from its height.
 */
using UnityEngine;

public class Product : MonoBehaviour
{

	bool bMovingFlg;

	[SerializeField] float fXPosMin;
	[SerializeField] float fXPosMax;
	[SerializeField] float fYPosMin;
	[SerializeField] float fYPosMax;
	float fMoveSpeed;

	private bool bMove = false;

	private TweenPosition twpObj;
	private UISprite uisObj;
	private UISpriteAnimation uisAnimObj;


	void Awake(){
		twpObj = this.gameObject.GetComponent<TweenPosition> ();
		uisObj = this.gameObject.GetComponent<UISprite> ();
		uisAnimObj = this.gameObject.GetComponent<UISpriteAnimation> ();

		// The integer overload of Random.Range excludes its upper bound, so the frame rate is 1 or
		// 2.
		uisAnimObj.framesPerSecond = UnityEngine.Random.Range (1,3);

		// Objects tagged "slow" or "Eisei" get the larger range, 0.08 to 0.1; all others get 0.02
		// to 0.06.
		if (this.gameObject.tag == "slow" || this.gameObject.tag == "Eisei") {
			fMoveSpeed = UnityEngine.Random.Range (0.08f, 0.1f);
		} else {
			fMoveSpeed = UnityEngine.Random.Range (0.02f, 0.06f);
		}
		
		if (this.gameObject.tag != "NotMove") {

			productMove ();

		}
	}

	void Update () {
	
		//深度設定
		uisObj.depth = Mathf.RoundToInt( this.gameObject.transform.localPosition.y*-1+500);
		

	}

	public void stopMove(){
		bMove = false;
	}

	public void productMove(){
		if (!bMove) {
			
			twpObj.enabled = true;
			bMove = true;

			float tEndPosX = Random.Range (fXPosMin, fXPosMax);
			// The range is widened by 50 and then clamped, so the box edges come up more often.
			// For example, with min 0 and max 100, a roll of -30 becomes 0.
			float tEndPosY = Random.Range (fYPosMin-50, fYPosMax+50);//調整用にmin y や max y から+-50している
			
			//↑のままだとはみ出す可能性があるので、もう一度見直す。
			
			if(fYPosMin > tEndPosY){
				tEndPosY = fYPosMin;
			}else if(fYPosMax < tEndPosY){
				tEndPosY = fYPosMax;
			}

			twpObj.style = UITweener.Style.Once;
			twpObj.from = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			twpObj.to = new Vector3 (tEndPosX, tEndPosY, 0);
			
			// The object is turned 180 degrees about Y when it heads right, except when it is
			// tagged "Eisei".
			if (transform.localPosition.x < tEndPosX && this.gameObject.tag != "Eisei") {
				gameObject.transform.rotation = Quaternion.Euler (0, 180, 0);
				
			} else {
				gameObject.transform.rotation = Quaternion.Euler (0, 0, 0);
				
			}
			
			// The duration comes from the start point, the end point and fMoveSpeed.
			twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime (transform.localPosition.x, tEndPosX, transform.localPosition.y, tEndPosY, fMoveSpeed);//移動秒数の設定
			
			twpObj.ResetToBeginning ();
			twpObj.Play ();
			
			stopMove ();
		}
	}
	
	public void destryObj(){
		Destroy(gameObject);
	}

}
