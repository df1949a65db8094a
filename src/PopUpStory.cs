/*
 * Shared base for the story pop-ups. Each subclass calls initObj in Awake to cache the pop-up's
 * child widgets, then shows each line of dialogue through changeTextName, changeLeftChar,
 * changeRightChar and changeText, adding motion with jump, shakeObj and tapActive. iTapNo is the
 * step counter that subclasses advance on each tap. setFadeInOut ends a story: it spawns a fade
 * object, and 1.5 s later it restores ads and BGM, clears GameStatusMng.bStoryActiveFlg, and calls
 * destorySelf, which opens a lock object and destroys the pop-up. Any change method called before
 * initObj meets null fields.
 */
using UnityEngine;
using System.Collections;

public class PopUpStory : MonoBehaviour
{
    protected GameObject goUIRoot; protected GamePlayMng gpMng; protected GameObject goUi;
	protected GameObject goTapBtn; protected BoxCollider bcTapBtn;
	protected TweenScale twsTapBtn;
	protected GameObject goCharNameText;
	protected UISprite uisCharNameText;
	protected GameObject goStoryText;
	protected UILabel uilStoryText;
	protected GameObject goLeftChar;
	protected UISprite uisLeftChar;
	protected GameObject goLeftCharFace;
	protected UISprite uisLeftCharFace;
	protected GameObject goLeftCharFaceBase;
	protected UISprite uisLeftCharFaceBase;
	protected TweenPosition twpLeftChar;
	protected GameObject goRightChar;
	protected GameObject goRightCharFace;
	protected GameObject goRightCharFaceBase;
	protected UISprite uisRightCharFaceBase;
	protected UISprite uisRightCharFace;
	protected UISprite uisRightChar;
	protected TweenPosition twpRightChar;
    /// <summary>
    /// Dialogue step counter that starts at zero. Subclasses increment it once per tap, before
    /// switching on it, so the line set in Start counts as step 0.
    /// </summary>
    protected int iTapNo;
    /// <summary>
    /// Length of one leg of the jump tween in seconds. waitForJump waits four times this value,
    /// which is 0.4 s at the default.
    /// </summary>
    protected float fJumpduration=0.1f;

    /// <summary>
    /// Starts or stops a horizontal shake on obj. With Flg true, iTween ping-pongs obj's x toward
    /// shakeXPos, taking shakeTime per leg, until a later call with Flg false stops every iTween on
    /// obj. A null obj does nothing in either case.
    /// </summary>
    protected void shakeObj( GameObject obj ,bool Flg ) {
		if ( Flg && obj != null ) {
			iTween.MoveTo(obj,iTween.Hash("x",shakeXPos,"looptype",iTween.LoopType.pingPong,"time",shakeTime));
		} else if( !Flg && obj!=null) {
			iTween.Stop ( obj);
		} else {
			return;
		}
	}

    /// <summary>
    /// Shake target x and the time per leg. At 0.01 s per leg, one out-and-back cycle takes 0.02 s.
    /// </summary>
    private float shakeXPos = 0.012f;
    private float shakeTime = 0.01f;


    /// <summary>
    /// Caches the GamePlayMng found on the object named "UI Root". initObj repeats the same lookup,
    /// so a subclass whose own Awake calls only initObj still has gpMng set.
    /// </summary>
    void Awake()
    {
        goUIRoot = GameObject.Find("UI Root");
        gpMng = goUIRoot.GetComponent<GamePlayMng>();
    }
    /// <summary>
    /// Ends the story. lockNo passes through waitForDestroy to destorySelf, where it selects the
    /// lock object to open: 3 opens gpMng.goBgLock[2], and 100 opens none.
    /// </summary>
    protected void setFadeInOut(int lockNo)
    {
        // 広告表示
        AdsManager.instance.ctrlShowIcon(1, true);

        GameObject goFade = MyLibrary.MyMethod.setInstantiate("FadeIn");
		// Parents the fade object under goUi at unit scale and zero position, so initObj must
		// already have set goUi.
		MyLibrary.MyMethod.setParrent(ref goFade, ref goUi, Vector3.one, new Vector3(0f, 0f, 0f), "Under");
		StartCoroutine("waitForDestroy" ,lockNo);
    }
	IEnumerator waitForDestroy(int lockNo)
	{
		yield return new WaitForSeconds(1.5f);
        AdsManager.instance.ctrlShowIcon(1, true);
        AdsManager.instance.ctrlShowBanner(1, true);
        // The first tutorial pop-up and arrow are shown only when the PP tutorial value is still
        // 0. PopUpStory02 raises values of 5 or less to 6 before its fade, so this branch is
        // skipped after that story.
        if (GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() == 0) {
            gpMng.tutorialPopUp(1);
            gpMng.tutoArrowDisplay(1);
        }
        // Clears the flag that each subclass sets in Start, before the BGM switches away from the
        // STORY track.
        GameStatusMng.bStoryActiveFlg = false;

        // Returns to the MONSTER BGM when GameSettingMng.bActMonstar is set, and to the BEH track
        // otherwise.
        if (GameSettingMng.bActMonstar)
        {
            SoundManager.Instance.PlayBGM(SoundManager.GameBGM.MONSTER);
        }
        else
        {
            SoundManager.Instance.PlayBGM(SoundManager.GameBGM.BEH);
        }

        // Runs last because it destroys this object, which also ends the coroutine.
        destorySelf(lockNo);
	}

	/// <summary>
	/// Looks up each child widget by a fixed hierarchy path. If a path is missing, FindChild
	/// returns null and the .gameObject access throws. The prefab therefore needs TapBtn,
	/// Text/NameText, Text/StoryTextLabel, and Char/Urara and Char/Noroko, each with Face and Base
	/// children.
	/// </summary>
	protected void initObj()
	{
		goUIRoot = GameObject.Find ("UI Root");
		gpMng = goUIRoot.GetComponent<GamePlayMng>();

        // goUi is the parent that setFadeInOut gives the fade object.
        goUi = GameObject.Find("UI");
		goTapBtn = gameObject.transform.FindChild ("TapBtn").gameObject;
		bcTapBtn = goTapBtn.GetComponent<BoxCollider> ();
		twsTapBtn = goTapBtn.GetComponent<TweenScale> ();

		goCharNameText = gameObject.transform.FindChild ("Text/NameText").gameObject;
		uisCharNameText = goCharNameText.GetComponent<UISprite> ();

		goStoryText = gameObject.transform.FindChild ("Text/StoryTextLabel").gameObject;
		uilStoryText = goStoryText.GetComponent<UILabel> ();

		goLeftChar = gameObject.transform.FindChild ("Char/Urara").gameObject;
		goLeftCharFace = goLeftChar.transform.FindChild ("Face").gameObject;
		uisLeftChar = goLeftChar.GetComponent<UISprite> ();
		uisLeftCharFace = goLeftCharFace.GetComponent<UISprite> ();

		goLeftCharFaceBase = goLeftChar.transform.FindChild ("Base").gameObject;
		uisLeftCharFaceBase = goLeftCharFaceBase.GetComponent<UISprite> ();

		twpLeftChar = goLeftChar.GetComponent<TweenPosition> ();

		goRightChar = gameObject.transform.FindChild ("Char/Noroko").gameObject;
		goRightCharFace = goRightChar.transform.FindChild ("Face").gameObject;
		uisRightCharFace = goRightCharFace.GetComponent<UISprite> ();

		uisRightChar = goRightChar.GetComponent<UISprite> ();
		goRightCharFaceBase = goRightChar.transform.FindChild ("Base").gameObject;
		uisRightCharFaceBase = goRightCharFaceBase.GetComponent<UISprite> ();

		twpRightChar = goRightChar.GetComponent<TweenPosition> ();
	}

	/// <summary>
	/// Drops the cached widget references. Then, unless lockObjNo is 100, it sends shakeOpen with
	/// the number to the lock at index lockObjNo-1, so 1 goes to goBgLock[0]. gpMng is not cleared
	/// because that send needs it. Finally the pop-up is destroyed and assets that nothing
	/// references are unloaded.
	/// </summary>
	protected void destorySelf(int lockObjNo)
	{
        goUi = null;
		goTapBtn = null; bcTapBtn = null;
		goCharNameText = null; uisCharNameText = null;
		goStoryText = null; uilStoryText = null;
		goLeftChar = null; uisLeftChar = null;
		goLeftCharFace = null; uisLeftCharFace = null;
		twpLeftChar = null;
		goRightChar = null; goRightCharFace = null;
		uisRightCharFace = null; uisRightChar = null;
		twpRightChar = null; 
        if(lockObjNo!=100) gpMng.goBgLock[lockObjNo-1].SendMessage("shakeOpen", lockObjNo);
        Destroy(this.gameObject);
        Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// The face child is shown only for a sprite other than the default one. The default hides it,
	/// so the result of NormalFaceFlg is overwritten by the final branch.
	/// </summary>
	protected void changeRightChar( bool activeFlg , bool NormalFaceFlg=true , string faceSpriteName="Chara_noroko_me" )
	{
		if (NormalFaceFlg) {
			goRightCharFace.SetActive(true);
		} else {
			goRightCharFace.SetActive(false);
		}
		
		// The speaking character is drawn at full white. The listener gets a 200 grey tint on
		// body, face and base alike, so all three parts match.
		if( activeFlg )
		{
			uisRightChar.color       = new Color32( 255 , 255 , 255 , 255 );
			uisRightCharFace.color   = new Color32( 255 , 255 , 255 , 255 );
			uisRightCharFaceBase.color = new Color32( 255 , 255 , 255 , 255 );
		}
		else
		{
			uisRightChar.color       = new Color32( 200 , 200 , 200 , 255 );
			uisRightCharFace.color   = new Color32( 200 , 200 , 200 , 255 );
			uisRightCharFaceBase.color = new Color32( 200 , 200 , 200 , 255 );
		}
			
		if( faceSpriteName == "Chara_noroko_me" )
		{
			goRightCharFace.SetActive ( false );
		}
		else
		{
			goRightCharFace.SetActive ( true );
			uisRightCharFace.spriteName = faceSpriteName;
		}
	}
	
	/// <summary>
	/// Follows the same rules as changeRightChar, with Chara_urara_me as the default face that
	/// hides the Face child. NormalFaceFlg has no default here, so callers must pass it. The face
	/// is set before the tint, which gives the same end result because the two steps touch separate
	/// properties.
	/// </summary>
	protected void changeLeftChar( bool activeFlg  , bool NormalFaceFlg , string faceSpriteName="Chara_urara_me" )
	{
		if (NormalFaceFlg) {
			goLeftCharFace.SetActive(true);
		} else {
			goLeftCharFace.SetActive(false);
		}
		
		if( faceSpriteName == "Chara_urara_me" )
		{
			goLeftCharFace.SetActive ( false );
		}
		else
		{
			goLeftCharFace.SetActive ( true );
			uisLeftCharFace.spriteName = faceSpriteName;
		}
			
		if( activeFlg )
		{
			uisLeftChar.color       = new Color32( 255 , 255 , 255 , 255 );
			uisLeftCharFace.color   = new Color32( 255 , 255 , 255 , 255 );
			uisLeftCharFaceBase.color = new Color32( 255 , 255 , 255 , 255 );
		}
		else
		{
			uisLeftChar.color       = new Color32( 200 , 200 , 200 , 255 );
			uisLeftCharFace.color   = new Color32( 200 , 200 , 200 , 255 );
			uisLeftCharFaceBase.color = new Color32( 200 , 200 , 200 , 255 );
		}
	}
	
	/// <summary>
	/// Maps a speaker to a name-plate sprite: Noroko gives Name_Rabbit, Double gives Name_Double,
	/// and Urara or any other string gives Name_Queen.
	/// </summary>
	protected void changeTextName( string charName )
	{
		if( charName == "Noroko" ) {
			uisCharNameText.spriteName = "Name_Rabbit";
		}
        else if (charName == "Double")
        {
            uisCharNameText.spriteName = "Name_Double";

        }
        else if (charName == "Urara")
        {
            uisCharNameText.spriteName = "Name_Queen";

        }
        else {
			uisCharNameText.spriteName = "Name_Queen";
		}
	}
	protected void changeText( string text  )
	{
		uilStoryText.text = text;
	}

	/// <summary>
	/// Any value other than "Urara" jumps the right character, so jump("Noroko") in PopUpStory04
	/// moves Char/Noroko.
	/// </summary>
	protected void jump( string chara )
	{
		StartCoroutine(waitForJump(chara));
	}
	IEnumerator waitForJump( string chara )
	{
		// The tap collider stays off for the whole jump, so a tap cannot advance the dialogue
		// mid-tween. It is re-enabled at the end.
		bcTapBtn.enabled = false;

		if( chara == "Urara" )
		{
			twpLeftChar.style = UITweener.Style.PingPong  ;
			twpLeftChar.duration = fJumpduration;
			twpLeftChar.ResetToBeginning();
			twpLeftChar.enabled = true;
			// In PingPong style, one forward-and-back cycle takes two durations. So 4 × 0.1 s =
			// 0.4 s covers two up-and-down cycles before the tween is switched off.
			yield return new WaitForSeconds( twpLeftChar.duration*4.0f );
			twpLeftChar.enabled = false;
			// Snaps the character to the fixed rest position (0, -120.9, 0), whatever point the
			// tween stopped at.
			goLeftChar.transform.localPosition = new Vector3 (0f, -120.9f, 0f);
		}
		else
		{
			twpRightChar.style = UITweener.Style.PingPong  ;
			twpRightChar.duration = fJumpduration;
			twpRightChar.ResetToBeginning();
			twpRightChar.enabled = true;
			yield return new WaitForSeconds( twpRightChar.duration*4.0f );
			twpRightChar.enabled = false;
			goRightChar.transform.localPosition = new Vector3 (0f, -120.9f, 0f);
		}

		bcTapBtn.enabled = true;
	}

	/// <summary>
	/// Replays the tap button's scale tween from its start and switches it off after 0.32 s. Each
	/// subclass calls this at the top of every changeStory step.
	/// </summary>
	protected void tapActive()
	{
		StartCoroutine ( "waitForTapActive" );
	}
	IEnumerator waitForTapActive()
	{
		twsTapBtn.ResetToBeginning();
		twsTapBtn.enabled = true;
		yield return new WaitForSeconds( 0.32f );
		twsTapBtn.enabled = false;
	}

}
