/*
 * Second story pop-up, with an extra Illust child that Awake caches and Start hides. changeStory
 * runs seventeen tap steps. Steps 7 to 9 toggle the illustration and swap its sprite, and steps 15
 * and 16 start and stop a shake of the left character. Step 17 updates the PP tutorial value, then
 * calls setFadeInOut(2), which opens gpMng.goBgLock[1]. Steps 10 and 15 keep the name plate from
 * the step before.
 */
using UnityEngine;

public class PopUpStory02 : PopUpStory
{
	/// <summary>
	/// Hidden at start, then shown with sprite Story02 at step 7, hidden at step 8, and shown again
	/// with Story02_2 at step 9.
	/// </summary>
	private GameObject goIllust;

	void Awake()
	{
		initObj ();

        AdsManager.instance.ctrlShowIcon(1, false);

        goIllust = gameObject.transform.FindChild("Illust").gameObject;
	}

	void Start () {

        // 広告表示
        AdsManager.instance.ctrlShowBanner(1, false);
        AdsManager.instance.ctrlShowIcon(1, false);

        SoundManager.Instance.PlayBGM(SoundManager.GameBGM.STORY);

        goStoryText.SetActive ( true );

		changeLeftChar ( true , true ,  "Chara_urara_me");
		changeRightChar ( false , true ,  "Chara_noroko_me" );
		changeTextName ("Urara" );
		changeText ( "何とか霊子の奴を追い払ったわね\nあいつはいつも勝手にひとの家に\n上がり込んで来るのよね" );
		GameStatusMng.bStoryActiveFlg = true;
		
        goIllust.SetActive(false);
	}
	
	private void changeStory()
	{
		tapActive ();
		iTapNo ++;
		switch (iTapNo) {
		case 1 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_me");
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "あの…どちら様でしょうか…？" );
			break;
		case 2 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_arere" );
			changeRightChar ( false , true , "Chara_noroko_me" );			
			changeText ( "あぁ…さっきのは\n近所に住んでる巫女よ" );
			break;
		case 3 :
			
			changeLeftChar ( true , true , "Chara_urara_me" );
			changeRightChar ( false  , true , "Chara_noroko_ase" );
            changeText ("私の良からぬ企みを\n式神を使って監視して\n邪魔しにくるのよ！");
			break;
		case 4 :
			
			changeLeftChar ( true , true , "Chara_urara_ikari" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "嫌な奴だわ！" );
			break;
		case 5 :
			
			changeTextName ("Noroko" );
			changeLeftChar ( false , true , "Chara_urara_me"  );
			changeRightChar ( true , true , "Chara_noroko_ase" );
			changeText ( "自分で良からぬって\n言ってしまってますが…" );
			break;
		case 6 :
			
			changeTextName ("Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "アイツが来ないうちに\nもっとたくさんビデオを\nダビングしておかないと" );
			break;
		case 7 :
			
			// The object is activated first, then its sprite name is replaced at each showing.
			goIllust.SetActive(true);
			goIllust.GetComponent<UISprite> ().spriteName = "Story02";

			changeLeftChar ( true , true , "Chara_urara_arere" );
			changeRightChar ( false , true , "Chara_noroko_me" );
			changeText ( "ん？ 誰だろ？\n霊子のヤツが忘れ物でも\nしたのかしら…" );
			break;
		case 8 :
			goIllust.SetActive(false);
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_tinmoku" );
			changeRightChar ( true , true , "Chara_noroko_me" );
			changeText ( "ダビング効率をあげるため\n先程ビデオデッキを\nポチっておきました" );
			break;
		case 9 :
			goIllust.SetActive(true);
			goIllust.GetComponent<UISprite> ().spriteName = "Story02_2";
			jump( "Urara" );
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true  , "Chara_noroko_me" );
			changeText ( "おおっ！\nこんなに沢山！\nでかしたわ！" );
			break;
		case 10 :
			changeLeftChar ( true , true , "Chara_urara_doya" );
			changeRightChar ( false , true  , "Chara_noroko_me" );
			changeText ( "あんたお金なんて\n持ってたのね" );
			break;
		case 11 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_doya" );
			changeRightChar ( true , true  , "Chara_noroko_me" );
			changeText ( "え？" );
			break;
		case 12 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_tinmoku" );
			changeRightChar ( false , true  , "Chara_noroko_ase" );
			changeText ( "ん？" );
			break;
		case 13 :
			changeTextName ( "Noroko" );
			changeLeftChar ( false , true , "Chara_urara_tinmoku" );
			changeRightChar ( true , true  , "Chara_noroko_ase" );
			changeText ( "いえ…\nパスワードが保存されていたので\nそのままポチりました…" );
			break;
		case 14 :
			changeTextName ( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_bikkuri" );
			changeRightChar ( false , true , "Chara_noroko_ase" );
			changeText ( "ちょ！\nこれ全部でいくらしたのよ!?" );
			break;
		case 15:
			// The left character shakes during this line, keeping the face and tint set at step
			// 14.
			shakeObj( goLeftChar , true );
			changeRightChar ( false , true , "Chara_noroko_ase" );
			changeText ( "いち、じゅう、ひゃく、せん…" );
				break;
			case 16:
			// The shake is stopped here so that only the jump tween moves goLeftChar. The jump
			// then ends by snapping it to the rest position.
			shakeObj( goLeftChar , false );
			jump( "Urara" );
			changeLeftChar ( true , true , "Chara_urara_bikkuri" );
			changeRightChar ( false , true , "Chara_noroko_ase" );
			changeText ( "うわあぁあぁ！\n私の半年分の生活費がぁあぁ！" );
			break;
		case 17:
			// A PP tutorial value of 5 or less is raised to 6 and the tutorial arrow is closed.
			// For example, 0 becomes 6, so the value-0 check in waitForDestroy no longer shows the
			// first tutorial pop-up. Values above 5 are left unchanged. This GamePlayMng comes
			// from the Manager-tagged object, not from gpMng on UI Root.
			if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() <=5){
				GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().setPPTutorial(6);
				GameObject.FindWithTag("Manager").GetComponent<GamePlayMng>().closeTutoArrow();
			}
			// Lock number 2 opens gpMng.goBgLock[1] once the fade ends.
			setFadeInOut(2);
			break;
		}
		}
}
