/*
 * Third story pop-up. Awake caches the widgets and the Illust child, Start shows the opening line
 * and hides the illustration, and each changeStory call moves to the next of eleven steps. The
 * illustration appears at step 5 and stays visible until the pop-up is destroyed. Step 11 calls
 * setFadeInOut(3), which opens gpMng.goBgLock[2] after the fade.
 */
using UnityEngine;

public class PopUpStory03 : PopUpStory {
	
	private GameObject goIllust;
	
	void Awake()
	{
		initObj ();

        AdsManager.instance.ctrlShowIcon(1, false);

        goIllust = gameObject.transform.FindChild ("Illust").gameObject;

	}

	void Start () {

        // 広告表示
        AdsManager.instance.ctrlShowBanner(1, false);
        AdsManager.instance.ctrlShowIcon(1, false);

        SoundManager.Instance.PlayBGM(SoundManager.GameBGM.STORY);

		goStoryText.SetActive ( true );

		changeLeftChar ( true , true , "Chara_urara_tinmoku" );
		changeRightChar ( false , true ,  "Chara_noroko_me" );
		changeTextName ("Urara" );
		changeText ( "思ったんだけど…" );
		GameStatusMng.bStoryActiveFlg = true;
		
		goIllust.SetActive(false);
	}
	
	/// <summary>
	/// iTapNo is incremented before the switch, so the first tap runs case 1. Taps after step 11
	/// match no case.
	/// </summary>
	private void changeStory()
	{
		tapActive ();
		iTapNo ++;
		switch (iTapNo) {
		case 1 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_tinmoku" );
			changeRightChar ( true , true  , "Chara_noroko_me" );
			changeText ( "？" );
			break;
		case 2 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_jito" );
			changeRightChar ( false , true  , "Chara_noroko_me" );
			changeText ( "ダビングって\n時間かかりすぎなのよね\nリアルタイムに再生時間がかかるし" );
			break;
		case 3 :
			changeLeftChar ( true , true , "Chara_urara_arere" );
			changeRightChar ( false , true  , "Chara_noroko_me" );
			changeText ( "呪いのビデオなんだからって\nビデオじゃなきゃって発想が\n良くないのよ" );
			break;
		case 4 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_tinmoku" );
			changeRightChar ( true , true  , "Chara_noroko_me" );
			changeText ( "はぁ…" );
			break;
		case 5 :
			
			goIllust.SetActive(true);
			jump ( "Urara" );
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_bikkuri" );
			changeText ( "DVD！" );
			break;
		case 6 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true  , "Chara_urara_doya" );
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "で～ぶいで～？" );
			break;
		case 7 :
			changeTextName ( "Urara" );
			// The illustration has been active since step 5, so this call leaves it as it is.
			goIllust.SetActive(true);
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "そうよDVDに映像を\nコピーしましょう！" );
			break;
		case 8 :
			
			// Steps 8 and 9 change only the left face and the text. The name plate and right
			// character stay as set at step 7.
			changeLeftChar ( true , true , "Chara_urara_fufun" );
			
			changeText ( "呪いもデジタル！\n時代の最先端じゃなければ！" );
			break;
		case 9 :
			
			changeLeftChar ( true , true , "Chara_urara_me" );
			
			changeText ( "HDリマスターよ！" );
			break;
		case 10 :
			
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_fufun" );
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "え…えいちで～りま…" );
			break;
		case 11:
                        setFadeInOut(3);
			break;
		}
		}
}
