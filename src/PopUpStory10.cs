/*
 * Plays a 19-step dialogue scene with the illustration shown throughout. Awake only looks up the
 * Illust child; unlike the other scene files, icon ads are hidden in Start alone. Start plays
 * music by passing a number rather than a GameBGM value, shows the opening line, calls jump for
 * Urara and sets the story-active flag. Each changeStory call raises iTapNo, and the matching case
 * updates portraits, name and text; case 19 fades out with 10.
 */
using UnityEngine;

public class PopUpStory10 : PopUpStory
{ 
	GameObject goIllust;

	void Awake()
	{
		initObj ();
		goIllust = this.gameObject.transform.FindChild ("Illust").gameObject;
	}

	void Start ()
	{
		// 広告非表示
		AdsManager.instance.ctrlShowBanner (1, false);
		AdsManager.instance.ctrlShowIcon (1, false);

		//　BGM開始
		SoundManager.Instance.PlayBGM (3);

		goStoryText.SetActive (true);

		changeLeftChar (true, true, "Chara_urara_doya");
		changeRightChar (false, true, "Chara_noroko_bikkuri");
		changeTextName ("Urara");
		changeText("全世界呪い化計画はついに\nここまで来たわ！");

		// Here jump runs in Start, so the opening line already carries it, unlike the scenes that
		// call jump only from cases.
		jump ("Urara");

		// シナリオ画面使用中
		GameStatusMng.bStoryActiveFlg = true;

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
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("…誰ひとり\n死んではいませんけど…");

			break;
		

		case 2:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("私は私より幸せな奴が憎い！");

			break;


		case 3:

			changeLeftChar (true, true, "Chara_urara_ikari");
			// Cases 3 to 8 change only the left portrait and the text; the right portrait and the
			// name stay as case 2 set them.
			changeText ("私よりスタイルが良い奴が憎い！");
			break;


		case 4:
			
			// Cases 4 and 5 change only the text, so the left portrait set in case 3 stays.
			changeText ("健康な身体を持ってる奴が憎い！");
			break;
				

		case 5:
			
			changeText ("家族がいる奴が憎い！");
			break;
				

		case 6:

			changeLeftChar (true, true, "Chara_urara_jito");
			changeText ("私を残して死んだ\n両親が憎い！");

			break;


		case 7:

			changeLeftChar (true, true, "Chara_urara_ikari");
			changeText ("そんな奴らと仲良くなんか\nなれるかっ！\n分かり合えるはずない！");
			break;


		case 8:

			changeLeftChar (true, true, "Chara_urara_doya");
			changeText ("だから…呪ってやるの！");

			break;


		case 9:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_tinmoku");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("え…と\n猫背だからスタイル悪いし…\n死んでるから健康でもない");

			break;


		case 10:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_jito");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("何をブツブツ言ってるの？");

			break;



		case 11:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_jito");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("私…どれにも\n当てはまってません…");

			break;


		case 12:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_arere");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("？");

			break;



		case 13:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_tinmoku");
			changeRightChar (true, true, "Chara_noroko_toboke");
			changeText ("私は…うららさんと");

			break;


		case 14:

			jump ("Urara");

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_bikkuri");
			changeText ("そうよ！あんたがいないと\n呪い化計画が進まないじゃない！");

			break;


		case 15:

			// Cases 15 and 16 change only the right portrait and the text, leaving the name and
			// the left portrait from case 14.
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("私より幸せな\n全生命を呪うために！");
			break;


		case 16:
			
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("次は人工衛星ジャックよ！\n全世界に向け呪いのビデオを\n配信するわよ！");
			break;


		case 17:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_fufun");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("………");
			break;
				

		case 18:

			// This is the only jump call in this file aimed at Noroko; the others target Urara.
			jump ("Noroko");
			changeRightChar (true, true, "Chara_noroko_niko");
			changeText ("はい");

			break;


		case 19:

			// Passes 10, the same number as the class name.
			setFadeInOut(10);
			break;
		}
	}

}
