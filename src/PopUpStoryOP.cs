/*
 * Runs the opening sequence: a slideshow of sprites OP01 to OP05 with no speaker, then a dialogue
 * between two characters. Awake looks up the illustration and its LateObj child, the text boxes,
 * the UI root, and the GameStatusMng on the object tagged Manager. Start hides both portraits,
 * LateObj and the name UI. Each changeStory call raises iTapNo: cases 1 to 4 swap the sprite, case
 * 5 starts waitForLate, case 6 switches the music and brings in the name UI and Urara, and case 23
 * calls finishOP and fades out with 100.
 */
using UnityEngine;
using System.Collections;

public class PopUpStoryOP : PopUpStory
{ 
	GameObject goIllust;
	UISprite uisIllust;

	GameObject goCharNameTextBox;
	GameObject goStoryTextBox;

	GameObject goUI;
	GameObject goBlack;

	GameStatusMng gsMng;

	GameObject goLateObj;


	void Awake()
	{
		initObj ();

		goIllust = this.gameObject.transform.FindChild ("Illust").gameObject;
		// LateObj is looked up under Illust, not under this object, so it is hidden and shown
		// along with the illustration's hierarchy.
		goLateObj = goIllust.transform.FindChild ("LateObj").gameObject;

		uisIllust = goIllust.GetComponent<UISprite> ();

		goCharNameTextBox = this.gameObject.transform.FindChild ("Text/NameTextBox").gameObject;
		goStoryTextBox = this.gameObject.transform.FindChild ("Text/StoryTextBox").gameObject;

		goUI = GameObject.Find("UI");

		// FindWithTag returns null when no object has the Manager tag, and then this line throws;
		// gsMng is used only at case 23.
		gsMng = GameObject.FindWithTag ("Manager").GetComponent<GameStatusMng> ();

	}

	void Start ()
	{
		// 広告非表示
		AdsManager.instance.ctrlShowBanner (1, false);
		AdsManager.instance.ctrlShowIcon (1, false);

		//　BGM開始
		SoundManager.Instance.PlayBGM (4);

		// This is the first slide; cases 1 to 4 step through OP02 to OP05, each with a shorter run
		// of dots.
		uisIllust.spriteName = "OP01";

		goStoryText.SetActive (true);

		goRightChar.SetActive (false);
		goLeftChar.SetActive (false);
		goLateObj.SetActive (false);
		goCharNameText.SetActive (false);
		// The name UI stays hidden through the slideshow and is switched back on at case 6.
		goCharNameTextBox.SetActive (false);

		changeText("……………………");
	}

	IEnumerator waitForBlack()
	{
		goBlack = MyLibrary.MyMethod.setInstantiate("BlackFadeInOut");
		// The overlay is parented under the UI root found in Awake, so goUI must exist before this
		// runs.
		MyLibrary.MyMethod.setParrent (ref goBlack, ref goUI, Vector3.one, Vector3.one, "Under");

		yield return new WaitForSeconds (1f);

		// The step advances one second after the overlay appears, so the change happens while the
		// overlay is on screen.
		changeStory ();

		yield return new WaitForSeconds (1f);

		goBlack.GetComponent<TweenAlpha>().enabled = false;

		// The tween is disabled before Destroy, and the field is cleared so the destroyed object
		// is not referenced again.
		Destroy(goBlack);
		goBlack = null;
		
		Resources.UnloadUnusedAssets ();

		// Re-enabled only once the overlay is gone, two seconds after it appeared.
		bcTapBtn.enabled = true;
	}
		


	void actKyoro()
	{
		// The coroutine is started by a name string, so the string must match the method name
		// exactly, or the coroutine will not start.
		StartCoroutine ("waitForKyoro");
	}

	IEnumerator waitForKyoro()
	{
		// 右回転
		goRightChar.transform.rotation = Quaternion.Euler (0f, -180f, 0f);
		// The portrait is flipped 180 degrees about Y and shifted to x 383.4, so it faces the
		// other way for 0.3 seconds.
		goRightChar.transform.localPosition = new Vector3 (383.4f, 0f, 0f);

		yield return new WaitForSeconds (0.3f);

		// 戻す
		goRightChar.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		// This resets to zero rotation and the local origin, not to the values held before the
		// turn, so it assumes the portrait rests at the origin.
		goRightChar.transform.localPosition = new Vector3 (0f, 0f, 0f);

	}

	IEnumerator waitForLate()
	{
		goLateObj.SetActive (true);

		yield return new WaitForSeconds (1f);

		// The scale tween stops one second after LateObj appears; LateObj itself stays active.
		goLateObj.GetComponent<TweenScale>().enabled = false;

	}


	void changeStory()
	{
		tapActive ();

		iTapNo++;

		switch (iTapNo) {

		case 1:

			uisIllust.spriteName = "OP02";
			changeText ("…………………");
			break;


		case 2:

			uisIllust.spriteName = "OP03";
			changeText ("………………");
			break;


		case 3:

			uisIllust.spriteName = "OP04";
			changeText ("……………");
			break;


		case 4:

			uisIllust.spriteName = "OP05";
			changeText ("………");
			break;


		case 5:
			
			// Started by a name string as well; LateObj was hidden in Start, and this is where it
			// first appears.
			StartCoroutine ("waitForLate");
			// A single space replaces the dots, leaving the text box with no visible words at this
			// step.
			changeText (" ");
			break;


		case 6:


			// The music switches from the track started in Start to the story track once the
			// dialogue begins.
			SoundManager.Instance.PlayBGM (SoundManager.GameBGM.STORY);

			goCharNameTextBox.SetActive (true);
			goCharNameText.SetActive (true);

			goIllust.SetActive (false);

			changeTextName ("Urara");
			// The left portrait was deactivated in Start and is turned back on before its first
			// change; the right portrait follows at case 7.
			goLeftChar.SetActive (true);
			changeLeftChar (true, true, "Chara_urara_ikari");
			changeText ("遅い！！！！");

			jump ("Urara");

			break;


		case 7:


			changeTextName ("Noroko");
			goRightChar.SetActive (true);
			changeLeftChar (false, true, "Chara_urara_ikari");
			changeRightChar (true, true, "Chara_noroko_bikkuri");
			changeText ("え！？");

			jump ("Noroko");

			break;


		case 8:


			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_ikari");
			changeRightChar (false, true, "Chara_noroko_ase");
			changeText ("テレビから出てくる速度が\n遅いって言ってるのよ！");

			break;


		case 9:


			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("もっとキビキビ動きなさい！");

			break;


		case 10:


			changeLeftChar (true, true, "Chara_urara_me");
			changeText ("私はこの世に生きとし生ける物\n全てを呪うと決めているの！");

			break;


		case 11:


			changeLeftChar (true, true, "Chara_urara_ikari");
			changeText ("そんなトロトロしてたら呪う前に\nお婆さんになっちゃうじゃない！");

			break;


		case 12:


			changeText ("無駄に部屋は寒くなるわ、\n待たされるわで、風邪でも\n引いたらどうしてくれるの！");

			break;


		case 13:


			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_ikari");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("す…すみません");

			break;


		case 14:

			jump ("Urara");

			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_me");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("まあ良いわ\n次いくわよ！");

			break;


		case 15:


			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("次…？");

			break;


		case 16:


			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_fufun");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("効率良く人を呪えるように\n呪いのビデオを15本\nダビングしておいたのよ！");

			break;


		case 17:


			changeLeftChar (true, true, "Chara_urara_doya");
			changeText ("これを全部再生してみたら\nどうなるのかしら？");

			break;


		case 18:


			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_doya");
			changeRightChar (true, true, "Chara_noroko_me");
			changeText ("ビデオテープ一本に一人\nもれなく私が現れる\n…はずです");

			break;


		case 19:


			changeTextName ("Urara");
			changeLeftChar (true, true, "Chara_urara_doya");
			changeRightChar (false, true, "Chara_noroko_me");
			changeText ("良いわ！良いわね！\nじゃあビデオテープを\nダビングすればするほど");

			break;


		case 20:


			changeText ("呪える人の数が増えるわけね！");

			break;


		case 21:


			changeLeftChar (true, true, "Chara_urara_fufun");
			changeText ("ふふふ\n全世界呪い化計画が\n今始まるわ！");

			break;


		case 22:


			changeTextName ("Noroko");
			changeLeftChar (false, true, "Chara_urara_me");
			changeRightChar (true, true, "Chara_noroko_ase");
			changeText ("…この人…怖い…");

			// Shake starts with true here and ends with a false call on the same object in case
			// 23.
			shakeObj (goRightChar, true);

			break;


		case 23:

			shakeObj (goRightChar, false);
			// finishOP runs before the fade, and this scene's fade passes 100 rather than a scene
			// number.
			gsMng.finishOP ();
			setFadeInOut (100);

			break;

		}


	}

}
