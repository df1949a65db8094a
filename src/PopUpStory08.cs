/*
 * Runs the longest of these dialogue scenes, with 22 steps. Awake fetches the Illust child and
 * hides icon ads. Start shows the opening line with both portraits, plays the story music, sets
 * the story-active flag and hides the illustration. Each changeStory call raises iTapNo by one,
 * and the matching case swaps portraits, speaker name and text. Case 2 reveals the illustration,
 * several cases call jump, and case 22 fades out with 8.
 */
using UnityEngine;

public class PopUpStory08 : PopUpStory
{ 
	GameObject goIllust;

	void Awake()
	{
		initObj ();

		AdsManager.instance.ctrlShowIcon (1, false);
		// Start and case 2 both need goIllust, so it is looked up here, before either runs; a
		// missing Illust child makes this line throw.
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

		changeLeftChar (true, true, "Chara_urara_me");
		changeRightChar (false, true, "Chara_noroko_me");
		changeTextName ("Urara");
		changeText("ねえ、呪子！");

		// シナリオ画面使用中
		GameStatusMng.bStoryActiveFlg = true;

		// Case 2 is the only step that turns it back on.
		goIllust.SetActive(false);
	}

	void changeStory()
	{
		tapActive ();

		// The counter is raised before the switch, so a tap moves to the next case; after case 22,
		// further taps find no case and change nothing here.
		iTapNo++;

		switch (iTapNo) {

		case 1:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("はい");

			break;


		case 2:

			goIllust.SetActive(true);
			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("現在、何人くらいの人間を\n呪い殺せたのかしら？");

			break;


		case 3:

			changeTextName ("Noroko");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("え？");

			break;


		case 4:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("え？");

			break;


		case 5:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_tinmoku");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("ノロイコロス…？");

			break;
		

		case 6:

			jump ("Urara");
			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_bikkuri");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("え？");

			break;


		case 7:

			// Only the text changes; this step does not touch the portraits or the name from case
			// 6.
			changeText ("ちょっと待って！");

			break;


		case 8:

			changeLeftChar (true, true, "Chara_urara_bikkuri");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("呪い殺せるんじゃないの？\nじゃあ…呪われると具体的に\nどうなるのよ!?");

			break;


		case 9:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_jito");
			changeText ("不幸な事が起こります");

			break;


		case 10:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("例えば？");

			break;



		case 11:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_jito");
			changeText ("大好物を食べる夢を\n見ている時に…");

			break;


		case 12:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("見ている時に…");

			break;


		case 13:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_jito");
			changeText ("食べる直前で起きてしまって\nとても悔しい思いをします！");

			break;


		case 14:

			jump ("Urara");

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_bikkuri");
			changeRightChar (false, true, "Chara_noroko_bikkuri");
			changeText ("ショボっ!!!");

			break;


		case 15:

			// There is no name change here, so this line stays under the name set at case 14.
			changeLeftChar (true, true, "Chara_urara_ikari");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("って言うか、夢の中でいつも\nバケツプリンが食べられないのは、お前のせいかっ！");

			break;


		case 16:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("も…もっと人数が増えれば\n呪いの力も高まって\n呪い殺せるように…");

			break;


		case 17:

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("なるのね！");

			break;


		case 18:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_doya");
			changeRightChar (true, true, "Chara_noroko_toboke");
			changeText ("なると良いですね…（ﾎﾞｿﾎﾞｿ）");

			break;



		case 19:

			jump ("Urara");

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			// The sentence continues in case 20, which also leaves the name alone, so one line is
			// spread over two taps.
			changeText ("よし！\n取りあえず撮り下ろした新作を");

			break;


		case 20:

			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("近所の寂れたナイトシアターで\n劇場公開するわよ！");

			break;


		case 21:

			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_fufun");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("はい");
			break;


		case 22:

			// Passes 8, the same number as the class name, just as the other scenes pass their own
			// numbers.
			setFadeInOut(8);
			break;
		}
	}

}
