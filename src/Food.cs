/*
 * Moves one spawned mob around a serialized rectangle. Awake picks a random speed and frame rate,
 * pulses the scale and makes the first move. Each foodMove call aims at a new clamped target,
 * flips the sprite to face it and checks for removal. Update sets the draw depth from y every
 * frame. Removal goes through the shared GameSettingMng cap and iDisplayMobNo count, which
 * destryObj decrements for mobs not tagged TapMob.
 */
using UnityEngine;
using MyLibrary;
using System.Collections;

// 猫じゃらし
public class Food : MonoBehaviour {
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
	private float fDurationTime = 1.0f;
	private float fMoveInterval = 2.0f;
	private TweenAlpha twaObj;
	private float fTwaDurationTime = 0.5f;
	private TweenScale twsObj;
	private float ftwsDurationTime = 0.05f;
	private UISprite uisObj;
	private UISpriteAnimation uisAnimObj;
	private float DestroyYpos = -40.0f;
	private float DestroyXposL = -385.0f;
	private float DestroyXposR = 385.0f;

	private bool startMoveFlg;
	private bool spriteChangeFlg;

	/* 初期化 */
	void Awake () {
		twpObj = this.gameObject.GetComponent<TweenPosition>();
		twsObj = this.gameObject.GetComponent<TweenScale>();
		uisObj = this.gameObject.GetComponent<UISprite>();
		twaObj = this.gameObject.GetComponent<TweenAlpha>();
		uisAnimObj = this.gameObject.GetComponent<UISpriteAnimation>();
		// Tween speed is between 0.02 and 0.06; the integer overload makes the frame rate 6, 7 or
		// 8.
		fMoveSpeed = Random.Range(0.02f, 0.06f);
		uisAnimObj.framesPerSecond = Random.Range(6, 9);
		StartCoroutine("mobScalChange");
		foodMove();
	}
	/* 毎フレーム更新 */
	void Update () {
		/* カメラと対峙してるモノと距離で深度を計算 */
		uisObj.depth = Mathf.RoundToInt((this.gameObject.transform.localPosition.y * -1) + 450.0f);
	}

	/* 猫じゃらしの動きを止める */
	public void stopMove() {
		bMove = false;		
	}
	/* 猫じゃらしの移動に関するメソッド */
	public void foodMove() {
		// stopMove resets bMove before this call returns, so every later call passes this check.
		if(!bMove) {
			twpObj.enabled = true;

			bMove = true;
			float fw1 = Random.Range (fXPosMin, fXPosMax);
			// Drawing 50 beyond each bound and then clamping makes the edges more likely. For
			// example, with a range of 0 to 100, a draw of -30 becomes 0.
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
				// Moving right rotates the sprite 180° about y to mirror it; FoodAttic uses the
				// opposite mapping.
				gameObject.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
			}
			else {
				gameObject.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
			// The duration comes from the start and target coordinates together with fMoveSpeed.
			twpObj.duration = MyMethod.getTwpDurationTime(transform.localPosition.x, fw1
			                                            , transform.localPosition.y, fw2
			                                              , fMoveSpeed);
			twpObj.ResetToBeginning();
			twpObj.Play();
			stopMove();

			// 猫じゃらしの削除判定
			judgmentDestroyMob();
			if(!spriteChangeFlg) {
				// Switches to the food_b_ frames 1.05 s later; the flag is set only after the
				// switch.
				StartCoroutine("waitForChangeSprite");
			}
		}
	}
	/* 猫じゃらしの画像を変更する */
	private IEnumerator waitForChangeSprite() {
		yield return new WaitForSeconds (1.05f);
		this.gameObject.GetComponent<UISprite>().spriteName = "food_b_1";
		this.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "food_b_";
		this.gameObject.GetComponent<UISprite>().SetDimensions(72, 232);
		// The integer overload gives a frame rate of 1 or 2 after the switch.
		uisAnimObj.framesPerSecond = Random.Range(1, 3);
		spriteChangeFlg = true;
	}
	
	/* beginnningPhaseフラグがエラー詰まりしないように */
	public void removeTest() {
		// Detaches foodMove from the position tween's finish list; Exit calls this on tapped
		// clones.
		EventDelegate.Remove(twpObj.onFinished, this.foodMove);
	}
	
	/* スポーン時のスケーリング */
	private IEnumerator mobScalChange() {
		twsObj.ResetToBeginning();
		twsObj.enabled = true;
		yield return new WaitForSeconds (ftwsDurationTime * 2);
		twsObj.enabled = false;
	}
	/* 猫じゃらしの削除判定メソッド */
	private void judgmentDestroyMob() {
		// Removal happens only at or above the cap, and only when the mob is below y -40 or
		// outside x ±385. It then fades for 0.5 s before destryObj runs.
		if(GameSettingMng.iDisplayMobNo >= GameSettingMng.iDisplayMaxMobNo) {
			if(this.gameObject.transform.localPosition.y < DestroyYpos 
			   || this.gameObject.transform.localPosition.x < DestroyXposL
			   || this.gameObject.transform.localPosition.x > DestroyXposR) {
				twaObj.duration = fTwaDurationTime;
				twaObj.enabled = true;
				Invoke("destryObj", fTwaDurationTime);
			}
		}
	}

	/* 猫じゃらし削除メソッド */
	public void destryObj() {
		// TapMob clones were never counted in iDisplayMobNo, so skipping them keeps the count
		// balanced.
		if(this.gameObject.tag != "TapMob") {
			GameSettingMng.iDisplayMobNo--;
		}
		Destroy(this.gameObject);
	}
}
