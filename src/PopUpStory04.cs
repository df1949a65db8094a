/*
 * Fourth story pop-up. It follows the same Awake and Start pattern as the others and runs fifteen
 * tap steps of dialogue. At step 4 the illustration appears and jump is called with "Noroko",
 * which moves the right character because any value other than "Urara" selects it. Step 15 calls
 * setFadeInOut(4), which opens gpMng.goBgLock[3] once the fade ends.
 */
using UnityEngine;

public class PopUpStory04 : PopUpStory {
	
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

		changeLeftChar ( true , true , "Chara_urara_doya" );
		changeRightChar ( false , true ,  "Chara_noroko_me" );
		changeTextName ("Urara" );
		changeText ( "だいぶ生産出来たわね\nそろそろ次のステージに\n移るわよ！" );
		GameStatusMng.bStoryActiveFlg = true;
		
		goIllust.SetActive(false);
	}
	
	/// <summary>
	/// Each call increments iTapNo and then runs its case. After step 15 no case matches.
	/// </summary>
	private void changeStory()
	{
		tapActive ();
		iTapNo ++;
		switch (iTapNo) {
		case 1 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_fufun" );
			changeRightChar ( true , true  , "Chara_noroko_ase" );
			changeText ( "次…ですか？" );
			break;
		case 2 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true  , "Chara_noroko_me" );
			changeText ( "そうよ！増やしたビデオを\n人に観てもわないと\n意味が無いじゃない！" );
			break;
		case 3 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_doya" );
			changeRightChar ( true , true  , "Chara_noroko_me" );
			changeText ( "確かに…\nでもどうすれば…？" );
			break;
		case 4 :
			changeTextName ( "Urara" );
			
			// Taps are blocked for 0.4 s while Char/Noroko jumps. The bikkuri face set below shows
			// during the jump.
			jump ( "Noroko" );
			
			// Never hidden again, so the illustration stays visible until the pop-up is destroyed.
			goIllust.SetActive(true);
			
			changeLeftChar ( true , true , "Chara_urara_me" );
			changeRightChar ( false , true , "Chara_noroko_bikkuri" );
			changeText ( "あんた、このビデオとDVDを\nレンタルビデオ店に並べて\n来なさい！" );
			break;
		case 5 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true  , "Chara_urara_me" );
			changeRightChar ( true , true , "Chara_noroko_me" );
			changeText ( "えぇ…！" );
			break;
		case 6 :
			changeLeftChar  ( false , true , "Chara_urara_me" );
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "きょ…許可して\n頂けますかね…？" );
			break;
		case 7 :
			
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_ikari" );
			changeRightChar ( false , true , "Chara_noroko_ase" );
			changeText ( "何言ってんの\n無断で陳列するのよ！" );
			break;
		case 8 :
			
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_me" );
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "そ…それは\nまずいのでは…" );
			break;
		case 9 :
			
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "幽霊が無断でビデオ店に\n商品を陳列してはダメ\nなんて法律はないわ！" );
			break;
		case 10 :
			
			// Only the text changes. The name plate, faces and tints carry over from step 9.
			changeText ( "安心しなさい！" );
			break;
		case 11 :
			
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_me" );
			changeRightChar ( true , true , "Chara_noroko_jito" );
			changeText ( "…………" );
			break;
		case 12 :
			
			// The name plate and left character carry over from step 11; only the right face
			// changes.
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "つ…ついて来てはくれないの\nですか…？" );
			break;
		case 13 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_ikari" );
			changeRightChar ( false , true , "Chara_noroko_bikkuri" );
			changeText ( "甘ったれるんじゃないわ\nほら、さっさと行った行った！" );
			break;
		case 14 :
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_ase" );
			changeText ( "新作よ！\n新作の棚に並べるのよ！" );
			break;
		case 15:
                        setFadeInOut(4);
			break;
		}
	}
}
