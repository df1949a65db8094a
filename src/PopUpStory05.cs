/*
 * Fifth story pop-up, opening with Noroko as speaker and Urara tinted grey. changeStory runs nine
 * steps, and the illustration appears at step 4 and stays up. Step 9 calls setFadeInOut(5), which
 * opens gpMng.goBgLock[4] once the fade ends.
 */
using UnityEngine;

public class PopUpStory05 : PopUpStory {
	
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

		// Unlike the other stories, the left character starts inactive, so the full tint and the
		// name plate both point at Noroko.
		changeLeftChar  ( false , true , "Chara_urara_doya" );
		changeRightChar ( true , true ,  "Chara_noroko_me" );
		changeTextName ("Noroko" );
		changeText ( "ここら辺一体の\nレンタルビデオ店は\n制覇しました" );
		GameStatusMng.bStoryActiveFlg = true;
		
		goIllust.SetActive(false);
	}
	
	private void changeStory()
	{
		tapActive ();
		iTapNo ++;
		switch (iTapNo) {
		case 1 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "良くやったわ次は隣町ね" );
			break;
		case 2 :			
			// Steps 2, 5 and 7 update only part of the scene. Any part they leave unchanged keeps
			// what the step before set.
			changeLeftChar ( true , true , "Chara_urara_arere" );		
			changeText ( "う～ん\nでもレンタルビデオ店だけじゃ\n心もとないのよね" );
			break;
		case 3 :			
			// The jump blocks taps for 0.4 s, while the face change below applies at once.
			jump ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_bikkuri" );
			changeText ( "そうだ！" );
			break;
		case 4 :		
			goIllust.SetActive(true);		
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_ase" );
			changeText ( "書籍のオマケにDVDが\n挟まってるのってあるじゃない\nあれに紛れ込ませれば良いのよ！" );
			break;
		case 5 :			
			changeLeftChar ( true , true , "Chara_urara_fufun" );
			changeText ( "そしたら本屋やコンビニにも\n置けるわ！" );
			break;
		case 6 :			
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "いや紛れ込ませるなんて面倒ね\n自費出版で一気に\n大ヒットを狙うわよ！" );
			break;
		case 7 :
			changeText ( "呪ってやるわ\nパンの耳を貪ってでも\nこの世の全ての人を" );
			break;
		case 8 :
			
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_doya" );
			changeRightChar ( true , true , "Chara_noroko_jito" );
			changeText ( "………" );
			break;
		case 9 :
                        setFadeInOut(5);
			break;
		}
	}
}
