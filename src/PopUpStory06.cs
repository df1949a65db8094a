/*
 * Plays one scripted dialogue scene between two characters, one step per tap. Awake finds the
 * Illust child and hides icon ads. Start shows the opening line, starts the music, sets the
 * story-active flag and hides the illustration. Each changeStory call raises iTapNo by one, and
 * the matching case sets the portraits, speaker name and text; case 7 reveals the illustration and
 * case 14 fades out.
 */
using UnityEngine;

public class PopUpStory06 : PopUpStory
{ 
	GameObject goIllust;

	void Awake()
	{
		initObj ();

		AdsManager.instance.ctrlShowIcon (1, false);
		// This must run in Awake, before Start and changeStory use goIllust; if there is no child
		// named Illust, the .gameObject access throws.
		goIllust = this.gameObject.transform.FindChild ("Illust").gameObject;
	}

	void Start ()
	{
		// 広告非表示
		AdsManager.instance.ctrlShowBanner (1, false);
		AdsManager.instance.ctrlShowIcon (1, false);

		//　BGM開始
		SoundManager.Instance.PlayBGM (SoundManager.GameBGM.STORY);

		goStoryText.SetActive (true);

		changeLeftChar (true, true, "Chara_urara_arere");
		changeRightChar (false, true, "Chara_noroko_me");
		changeTextName ("Urara");
		changeText("店頭に並べても\nなかなか手にとってもらうのは\n難しいのね…");

		// シナリオ画面使用中
		GameStatusMng.bStoryActiveFlg = true;

		// Hidden here so the illustration first appears when the story reaches case 7.
		goIllust.SetActive(false);
	}

	void changeStory()
	{
		tapActive ();

		// The counter is raised before the switch, so each tap shows the case for the new value;
		// the opening line from Start comes before case 1.
		iTapNo++;

		switch (iTapNo) {

		case 1:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_jito");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("何が足りないのかしら…？");

			break;


		case 2:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_tinmoku");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("…知名度\nですかね…？");

			break;


		case 3:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("そうね…\nまずは知ってもらわないと…");

			break;


		case 4:

			// Cases 4 and 5 set no speaker name, so nothing in these steps alters the name set at
			// case 3.
			jump ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_bikkuri");
			changeText ("そうよ！\n宣伝！宣伝が必要だわ！");

			break;


		case 5:

			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("あんた呪いのビデオの\n面白さをご町内の皆さんに\n売り込んで来なさい！");

			break;


		case 6:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("えぇ…？\nどうやってですか…？");

			break;


		case 7:

			goIllust.SetActive(true);
			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("もちろん！\nこんな感じに！");

			break;


		case 8:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("か…拡声器…");

			break;


		case 9:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("問題があるの？");

			break;


		case 10:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_toboke");
			changeText ("こ…声を出すの\n…恥ずかしいです…");

			break;


		case 11:

			jump ("Urara");
			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_ikari");
			changeRightChar (false, true, "Chara_noroko_bikkuri");
			changeText ("子供か！\nそんなの慣れよ慣れ！\n気合入れて行って来なさい！");

			break;


		case 12:
			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("………");

			break;
		

		case 13:
			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_ikari");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("いい？腹から声出すのよ\n腹から！");

			break;
				

		case 14:

			// Passes 6, the same number as the class name; the later scenes pass their own numbers
			// and the opening scene passes 100. Taps after this still run tapActive and raise
			// iTapNo, but no case matches past 14, so nothing else changes here.
			setFadeInOut(6);
			break;
		}
	}

}
