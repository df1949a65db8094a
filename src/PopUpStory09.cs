/*
 * Plays a 13-step dialogue scene in which Start leaves the illustration visible and no case hides
 * it. Awake finds Illust and hides icon ads. Start sets the opening line, the music and the
 * story-active flag. Each changeStory call raises iTapNo, and the matching case updates portraits,
 * name and text until case 13 fades out with 9.
 */
using UnityEngine;

public class PopUpStory09 : PopUpStory
{ 
	GameObject goIllust;

	void Awake()
	{
		initObj ();

		AdsManager.instance.ctrlShowIcon (1, false);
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

		changeLeftChar (true, true, "Chara_urara_doya");
		changeRightChar (false, true, "Chara_noroko_bikkuri");
		changeTextName ("Urara");
		changeText("テレビや映画を観ない人を\n呪い逃さないために直接\n夢枕に立ちに行くわよ！");

		// シナリオ画面使用中
		GameStatusMng.bStoryActiveFlg = true;

		// Shown from the start; nothing in this file turns it off again.
		goIllust.SetActive(true);
	}

	void changeStory()
	{
		tapActive ();

		iTapNo++;

		switch (iTapNo) {


		case 1:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_fufun");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("徹底的ですね…");

			break;


		case 2:

			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_toboke");
			changeText ("あの…");

			break;


		case 3:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_toboke");
			changeText ("ん？");

			break;


		case 4:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_toboke");
			changeText ("どうして…\nそこまでして\n人を呪いたいのですか…？");

			break;


		case 5:

			// Cases 5 and 6 change only the right portrait and the text; they do not touch the
			// left portrait or the name from case 4.
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("何か辛いこと…\nあったのですか…？");

			break;


		case 6:

			changeRightChar (true, true, "Chara_noroko_toboke");
			changeText ("私で良ければ…あの…");

			break;


		case 7:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_tinmoku");
			changeRightChar (false, true, "Chara_noroko_toboke");
			changeText ("………");

			break;


		case 8:

			changeLeftChar (true, true, "Chara_urara_jito");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("ふんっ");

			break;


		case 9:

			// Only the left portrait changes here; the right one keeps the face set in case 8.
			changeLeftChar (true, true, "Chara_urara_me");
			changeText ("あんたに話すわけ\n無いでしょ！");

			break;


		case 10:

			changeLeftChar (true, true, "Chara_urara_ikari");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("良いから睡眠中の人達を\n呪ってきなさい！");

			break;


		case 11:

			changeTextName ("Noroko");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("は…はい");

			break;


		case 12:

			changeRightChar (false, true, "Chara_noroko_jito");
			changeText ("………");

			break;


		case 13:

			// Any tap after this one matches no case and only runs tapActive and the increment.
			setFadeInOut (9);
			break;


		}
	}

}
