/*
 * Holds the game-wide status that other scripts read and set. The static flags are shared by every
 * script with no instance needed, and shop, status, story and effect state lives there. The
 * instance methods read and write tutorial progress and one-off markers in PlayerPrefs. The
 * tutorial step is an integer from 1 to 8 that only setPPTutorial saves to disk immediately.
 */
using UnityEngine;

public class GameStatusMng : MonoBehaviour
{
	//Tutorial 0~8between

	#region dataResist property
	public static bool bShopActiveFlg;
	public static bool bStatusActiveFlg;
	public static bool bEffectNowFlg;
	public static bool bNewItemFlg;
	public static bool bStoryActiveFlg;
	public static bool bTutorialDoneFlg;
	#endregion
	//game body
	public static bool bMainPlayFlg = false;
	//ゲームを再開できる
	public bool GSMNGPause(){
		//ゲームモードの時

		if(PlayerPrefs.GetInt("Tutorial") > 7 && PlayerPrefs.HasKey("Tutorial")){
			// This branch is taken only once the tutorial step is 8. A missing key reads as 0, so
			// the method returns true.
			return false;
		}else{
			return true;
		}

	}
	//チュートリアルの次の段階に進む
	public void setPPTutorial(int tutoNo = 0){
		// Only steps 1 to 8 are written. Any other value, including the default 0, returns before
		// the value is set or saved.
		switch(tutoNo){
		case 1:
			PlayerPrefs.SetInt("Tutorial",1);
			break;
		case 2:
			PlayerPrefs.SetInt("Tutorial",2);
			break;
		case 3:
			PlayerPrefs.SetInt("Tutorial",3);
			break;
		case 4:
			PlayerPrefs.SetInt("Tutorial",4);
			break;
		case 5:
			PlayerPrefs.SetInt("Tutorial",5);
			break;
		case 6:
			PlayerPrefs.SetInt("Tutorial",6);
			break;
		case 7:
			PlayerPrefs.SetInt("Tutorial",7);
			break;
		case 8:
			PlayerPrefs.SetInt("Tutorial",8);
			break;
		default:
			return;
		}
		// The new step is flushed to disk at once, so progress survives a crash right after it is
		// set.
		PlayerPrefs.Save();
	}

	public void setFirstEnemy(){
		// Sets the key without calling PlayerPrefs.Save; it is written to disk by whichever later
		// Save call runs.
		PlayerPrefs.SetInt("FirstEnemy",1);
	}

	//Get Tutorial Flg
	public int getPPTutorial(){
		// A missing key gives 0, which is below every step that callers compare against.
		return PlayerPrefs.GetInt("Tutorial");
	}

	public bool getFirstEnemy(){


		//敵が出現して食事をして
		if(PlayerPrefs.GetInt("FirstEnemy",0) == 1){
			// True only when the key was stored as exactly 1. Before setFirstEnemy has run, the
			// default of 0 makes this false.
			return true;
		}else{
			return false;
		}
	}

	public void changeEffectFlg(bool Flg){
	//タップエフェクト更新フラグ
		bEffectNowFlg = Flg;
	}

	public void finishOP(){
		// Like setFirstEnemy, this only sets the key and leaves saving to a later
		// PlayerPrefs.Save.
		PlayerPrefs.SetInt("OpFinish",1);
	}

	public void newItemFlgOn(){
		bNewItemFlg = true;
	}
}
