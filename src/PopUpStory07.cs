/*
 * Uses the same tap-driven dialogue pattern for another scene. Awake finds Illust and hides icon
 * ads. Start sets the opening portraits and line, starts the music, sets the story-active flag and
 * keeps the illustration hidden. Each changeStory call advances iTapNo by one step; the
 * illustration appears at case 6, a shake on the right portrait spans cases 11 and 12, and case 12
 * fades out with 7.
 */
using UnityEngine;

public class PopUpStory07 : PopUpStory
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

		changeLeftChar (true, true, "Chara_urara_arere");
		changeRightChar (false, true, "Chara_noroko_me");
		changeTextName ("Urara");
		changeText("この呪いのビデオの内容\nもう飽きたわね…");

		// シナリオ画面使用中
		GameStatusMng.bStoryActiveFlg = true;

		// Kept hidden until case 6 turns it on.
		goIllust.SetActive(false);
	}

	void changeStory()
	{
		tapActive ();

		// There is no default branch, so any value above 12 leaves the scene untouched apart from
		// the tapActive call.
		iTapNo++;

		switch (iTapNo) {

		case 1:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_tinmoku");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("え…\nそんなこと言われましても…");

			break;


		case 2:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("大体観る人を飽きさせない為の\n演出が皆無なのよ！");

			break;


		case 3:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("あの…そもそも\nそういった類の娯楽映像では\nないので…");

			break;


		case 4:

			jump ("Urara");
			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_bikkuri");
			changeRightChar (false, true, "Chara_noroko_bikkuri");
			changeText("そうだわ！");

			break;


		case 5:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_doya");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("？");

			break;


		case 6:

			goIllust.SetActive(true);
			changeTextName ("Urara");
			goIllust.SetActive(true);
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("新作よ！\n新作を撮り下ろすのよ！");

			break;


		case 7:

			// Case 7 sets no speaker name, so this step does not touch the name set in case 6.
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("このジメジメした映像の\nイメージを新作で改善すれば\nきっと良い物になるわ！");	

			break;


		case 8:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("あんただって沢山の人に\n観てもらったほうが嬉しいでしょ？");

			break;


		case 9:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("そ…それはそうなのですが…");

			break;


		case 10:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_fufun");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("ロケ地は開放的な南の島が\n良いわね！");

			break;


		case 11:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_fufun");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("水着は事務所的にNGです…");

			// This is started with true here and matched by a false call on the same object at
			// case 12, so it lasts for exactly one tap.
			shakeObj (goRightChar, true);

			break;
			

		case 12:

			shakeObj (goRightChar, false);
			// The false call on goRightChar comes before the fade, pairing with case 11's true
			// call.
			setFadeInOut (7);
			break;

		}
	}

}
