/*
 * Wanders a mob around a serialized rectangle like Food. Here, though, foodMove reschedules itself
 * every fMoveInterval through Invoke. There is no removal check, no sprite switch and no depth
 * update. Each instance keeps one random interval for its whole life.
 */
using UnityEngine;
using MyLibrary;

// 猫じゃらし
public class FoodAttic : MonoBehaviour {
	private bool bMovingFlg;	// 処理中
	
	[HideInInspector]
	public bool bDepth = true;
	[SerializeField]
	private float fXPosMin;
	[SerializeField]
	private float fXPosMax;
	[SerializeField]
	private float fYPosMin;
	[SerializeField]
	private float fYPosMax;
	private float fMoveSpeed;
	private bool bMove;
	
	private TweenPosition twpObj;
	private float fDurationTime;	// Tweenポジション時間
	private float fMoveInterval;	// Tweenポジション回数
	private TweenAlpha twaObj;
	private float fTwaDurationTime = 0.5f;
	private TweenScale twsObj;
	private float ftwsDurationTime = 0.05f;
	private UISprite uisObj;
	private UISpriteAnimation uisAnimObj;
	
	/* 初期化 */
	void Awake () {
		twpObj = this.gameObject.GetComponent<TweenPosition>();
		twsObj = this.gameObject.GetComponent<TweenScale>();
		uisObj = this.gameObject.GetComponent<UISprite>();
		twaObj = this.gameObject.GetComponent<TweenAlpha>();
		uisAnimObj = this.gameObject.GetComponent<UISpriteAnimation>();
		// The interval is drawn once, between 1.5 and 7 s, and reused for every move.
		fMoveInterval = Random.Range(1.5f,7.0f);
		fDurationTime = Random.Range(1.0f,2.0f);
		fMoveSpeed = Random.Range(0.02f, 0.06f);
		// The integer overload gives a frame rate of 1 or 2.
		uisAnimObj.framesPerSecond = Random.Range(1, 3);
		foodMove();
	}
	/* 毎フレーム更新 */
	void Update () {
		
	}
	
	/* 猫じゃらしの動きを止める */
	public void stopMove() {
		bMove = false;		
	}
	/* 猫じゃらしの移動に関するメソッド */
	public void foodMove() {
		// stopMove clears bMove before this call returns, so every scheduled call passes this
		// check.
		if(!bMove) {
			twpObj.enabled = true;
			
			bMove = true;
			float fw1 = Random.Range (fXPosMin, fXPosMax);
			// The target y is drawn 50 beyond each bound and then clamped, so the edges are
			// favoured.
			float fw2 = Random.Range (fYPosMin - 50.0f, fYPosMax + 50.0f);
			if(fYPosMin > fw2) {
				fw2 = fYPosMin;
			}
			else if(fYPosMax < fw2) {
				fw2 = fYPosMax;
			}

			twpObj.style = UITweener.Style.Once;
			twpObj.from = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			twpObj.to = new Vector3(fw1, fw2, 0.0f);
			// Position.xを比較し、どちらに向かっていくのかで画像を反転させる
			if(transform.localPosition.x < fw1) {
				// Moving right keeps rotation 0, the reverse of Food's facing.
				gameObject.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
			else {
				gameObject.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
			}
			twpObj.duration = MyMethod.getTwpDurationTime(transform.localPosition.x, fw1
			                                              , transform.localPosition.y, fw2
			                                              , fMoveSpeed);
			twpObj.ResetToBeginning();
			twpObj.Play();
			stopMove();

			// This keeps the wander loop running. removeTest only detaches foodMove from the
			// tween's finish list and does not stop this Invoke.
			Invoke("foodMove", fMoveInterval);
		}
	}
	
	/* beginnningPhaseフラグがエラー詰まりしないように */
	public void removeTest() {
		EventDelegate.Remove(twpObj.onFinished, this.foodMove);
	}
}
