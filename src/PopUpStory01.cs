/*
 * First story pop-up. Start hides the ads, plays the STORY BGM and shows the opening line. Each
 * changeStory call advances iTapNo to the next scripted line between the two characters. Step 7
 * calls setFadeInOut(1), which opens gpMng.goBgLock[0] after the fade.
 */
using UnityEngine;

public class PopUpStory01 : PopUpStory
{

	void Awake()
	{
		initObj ();
	}

	void Start () {
        // 広告表示
        AdsManager.instance.ctrlShowBanner(1, false);
        AdsManager.instance.ctrlShowIcon(1, false);

        SoundManager.Instance.PlayBGM(SoundManager.GameBGM.STORY);

		goStoryText.SetActive ( true );

		changeTextName ("Urara");
		changeRightChar ( false , true  , "Chara_noroko_me" );
		changeLeftChar ( true , true ,  "Chara_urara_tinmoku" );
		changeText ( "本当に増えるのね…" );

		// Marks the story as active. waitForDestroy clears the flag again after the fade.
		GameStatusMng.bStoryActiveFlg = true;

	}

	/// <summary>
	/// The counter is incremented before the switch, so the first tap runs case 1. Calls past 7
	/// match no case and only replay the tap tween.
	/// </summary>
	private void changeStory()
	{
		tapActive ();
		iTapNo ++;
		switch( iTapNo )
		{
		case 1 :
              changeLeftChar ( true , true , "Chara_urara_arere" );
		      changeRightChar ( false , true , "Chara_noroko_me" );
		      changeText ( "でも、こんな数じゃ\nまだまだ足りない…！\nもっとダビングしないと" );
			break;
		case 2 :
			    // The jump starts in the same call as the face change, so the left character jumps
			    // with the new face. Taps stay blocked for 0.4 s.
			    jump( "Urara" );
                changeLeftChar ( true , true ,"Chara_urara_doya" );
				changeRightChar ( false , true , "Chara_noroko_me" );
				changeText ( "そうだ\n隣の部屋にもビデオデッキが\nあったはずだわ" );
			break;
		case 3 :
			changeText ( "呪子隣の部屋を使って\nダビングを手伝いなさい！" );
			break;
		case 4 :
			changeTextName ("Noroko" );
			changeLeftChar ( false , true , "Chara_urara_me" );
			changeRightChar ( true , true  , "Chara_noroko_ase" );
			changeText ( "わ…私が…ですか…？" );		        
			break;
		case 5 :
			changeTextName ("Urara" );
			changeLeftChar ( true , true , "Chara_urara_ikari" );
			changeRightChar ( false , true   , "Chara_noroko_toboke" );
			changeText ( "何？\n文句でもあるの？" );
			break;
		case 6 :
			changeTextName ("Noroko" );
			changeLeftChar ( false , true  , "Chara_urara_me" );
			changeRightChar ( true , true  , "Chara_noroko_ase" );
			changeText ( "い…いえ\n分かりました" );
			break;
		case 7 :
            setFadeInOut(1);
			break;
		}
	}
}
