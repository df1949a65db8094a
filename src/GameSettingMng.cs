/// <summary>
/// Values shared by every script: the counts in play, what is owned, and the fixed settings of the
/// game (tap values, shop prices and incomes, monster timings). GameDataMng puts the saved part back.
/// </summary>
public static class GameSettingMng
{
	//========================
	//　生成数
	//========================
	public static ulong uGenerateMobNo = 0;			//現在の生成数
	/// <summary>
	/// GameDataMng adds to it alongside uGenerateMobNo, but ItemPopUp's purchases subtract only
	/// from uGenerateMobNo.
	/// </summary>
	public static ulong uGenerateMobNoAll = 0;		//全体生成数
	public static ulong uAddTapMob = 1;				//1タップの増加数
	/// <summary>
	/// Sum of the incomes of bought products: each purchase adds that product's
	/// dProductNNAddSecoundMob, and GameDataMng saves it as a double string.
	/// </summary>
	public static double dAddSecoundMob = 0;		//毎秒の増加数
	/// <summary>
	/// Multiplies the income in addSecoundMob and in the header's per-second label; 1 means no
	/// bonus.
	/// </summary>
	public static double dAddBonus = 1;				//ボーナスタイム倍率

	//1タップの増加数 猫じゃらしレベル毎
	public static double dAddTapMobExLv01 = 2;
	public static double dAddTapMobExLv02 = 5;
	public static double dAddTapMobExLv03 = 20;
	public static double dAddTapMobExLv04 = 100;
	public static double dAddTapMobExLv05 = 500;

	//========================
	//　履歴
	//========================
	public static ulong uTapNoHis = 0;				//タップ回数
	public static ulong uTapMobNoHis = 0;			//タップで増やした数
	public static ulong uMonstarAtkNo = 0;			//敵の登場数
	public static ulong uMonstarDestroyNo = 0;		//敵を倒した数
	public static ulong uEatedMobNo = 0;			//敵に食べられた数
	public static int iDefeatMonstarHave = 0;		//ゲーム外で出るざっこ残数

	//========================
	//　表示数
	//========================
	public static int iDisplayMobNo = 0;			//表示中のネコ数
	/// <summary>
	/// Starts at the level-1 value; Exit.changeMaxMobNo runs after loading and after each purchase.
	/// </summary>
	public static int iDisplayMaxMobNo = 5;			//最大表示ネコ数
	public static float fGenerateMobInterval = 3.0f;	//ネコ再生成までの時間

	//最大表示ネコ数 毎秒増加数のレベル毎
	public static int iDisplayMobNoLv01 = 5;
	/// <summary>
	/// Each level adds 2 to the cap, from 5 at level 1 to 23 at level 10.
	/// </summary>
	public static int iDisplayMobNoLv02 = 7;
	public static int iDisplayMobNoLv03 = 9;
	public static int iDisplayMobNoLv04 = 11;
	public static int iDisplayMobNoLv05 = 13;
	public static int iDisplayMobNoLv06 = 15;
	public static int iDisplayMobNoLv07 = 17;
	public static int iDisplayMobNoLv08 = 19;
	public static int iDisplayMobNoLv09 = 21;
	public static int iDisplayMobNoLv10 = 23;

	//========================
	//　敵
	//========================
	public static bool bActMonstar = false;			//敵登場中
	public static int iMonstarNo = 0;				//生成回数
	public static int iMonstarMaxNo = 1;			//同時に出る上限
	public static int iMonstarLv = 1;				//現在の敵レベル
	public static int iMonstarMaxLv = 5;			//敵は5段階
	/// <summary>
	/// Starts equal to fReducePerLv01.
	/// </summary>
	public static float fReducePer = 0.01f;			//現在の減少率

	//減少率 敵レベル毎
	public static float fReducePerLv01 = 0.01f;
	/// <summary>
	/// One hundredth more per level, from 0.01 at level 1 to 0.11 at level 11.
	/// </summary>
	public static float fReducePerLv02 = 0.02f;
	public static float fReducePerLv03 = 0.03f;
	public static float fReducePerLv04 = 0.04f;
	public static float fReducePerLv05 = 0.05f;
	public static float fReducePerLv06 = 0.06f;
	public static float fReducePerLv07 = 0.07f;
	public static float fReducePerLv08 = 0.08f;
	public static float fReducePerLv09 = 0.09f;
	public static float fReducePerLv10 = 0.10f;
	public static float fReducePerLv11 = 0.11f;

	/// <summary>
	/// Seconds: 30 before the first enemy, then a next delay between 60 and 180.
	/// </summary>
	public static float fGenerateMonstarInterval = 30f;		//最初の出現まで(秒)
	public static float fGenerateMonstarIntervalMin = 60f;	//次の出現まで 最短(秒)
	public static float fGenerateMonstarIntervalMax = 180f;	//次の出現まで 最長(秒)
	public static float fAttackMonstarInterval = 5f;		//攻撃間隔(攻撃1回は約3秒)
	public static float fActiveMonstarTime = 30f;			//居座る時間(秒)

	//========================
	//　ボーナスタイム
	//========================
	public static bool bBonusFlg = false;
	public static int iBonusRemainSeconds = 0;
	public static int iBonusRemainMinutes = 0;

	//========================
	//　猫じゃらし(Exit)
	//========================
	public static int iNowExitItem = 0;				//現在の猫じゃらしレベル

	//開放に必要なタップ回数
	public static ulong uOpenTapExit01 = 30;
	/// <summary>
	/// Required uTapNoHis counts for Exit01 to Exit05; ItemPopUp reads uOpenTapExit plus the item
	/// name's last two characters, so these suffixes must match the names.
	/// </summary>
	public static ulong uOpenTapExit02 = 300;
	public static ulong uOpenTapExit03 = 1000;
	public static ulong uOpenTapExit04 = 3000;
	public static ulong uOpenTapExit05 = 10000;

	//新アイテムアイコン 出現済
	public static bool bExit01NewIconFlg = false;
	/// <summary>
	/// GameDataMng saves and restores these under ExitNNNewIcon as 1 or 0.
	/// </summary>
	public static bool bExit02NewIconFlg = false;
	public static bool bExit03NewIconFlg = false;
	public static bool bExit04NewIconFlg = false;
	public static bool bExit05NewIconFlg = false;

	//新アイテムアイコン ショップで確認済
	public static bool bExitShop01NewIconFlg = false;
	/// <summary>
	/// Set to true by ItemPopUp.labelChange when the exit item is viewed in the shop, and saved
	/// under ExitShopNNNewIcon.
	/// </summary>
	public static bool bExitShop02NewIconFlg = false;
	public static bool bExitShop03NewIconFlg = false;
	public static bool bExitShop04NewIconFlg = false;
	public static bool bExitShop05NewIconFlg = false;

	//========================
	//　商品
	//========================
	//所持数
	public static double dItemProductHave01 = 0;
	/// <summary>
	/// Held as double but shown through a ulong cast; GameDataMng, ItemPopUp and Label reach these
	/// as dItemProductHave plus two digits, so the names must keep that pattern.
	/// </summary>
	public static double dItemProductHave02 = 0;
	public static double dItemProductHave03 = 0;
	public static double dItemProductHave04 = 0;
	public static double dItemProductHave05 = 0;
	public static double dItemProductHave06 = 0;
	public static double dItemProductHave07 = 0;
	public static double dItemProductHave08 = 0;
	public static double dItemProductHave09 = 0;
	public static double dItemProductHave10 = 0;

	//棚に並ぶ最大数
	public static int iProduct01Max = 10;
	public static int iProduct02Max = 5;
	public static int iProduct03Max = 1;
	public static int iProduct04Max = 1;
	public static int iProduct05Max = 1;
	public static int iProduct06Max = 7;
	public static int iProduct07Max = 5;
	public static int iProduct08Max = 1;
	public static int iProduct09Max = 5;
	public static int iProduct10Max = 1;

	//値段
	public static ulong uProduct01Price = 10;
	/// <summary>
	/// Read by ItemPopUp as "u" + item name + "Price"; for example, Product03 gives
	/// uProduct03Price, which is 1000.
	/// </summary>
	public static ulong uProduct02Price = 100;
	public static ulong uProduct03Price = 1000;
	public static ulong uProduct04Price = 5000;
	public static ulong uProduct05Price = 20000;
	public static ulong uProduct06Price = 100000;
	public static ulong uProduct07Price = 500000;
	public static ulong uProduct08Price = 2000000;
	public static ulong uProduct09Price = 10000000;
	/// <summary>
	/// Each price is 4 to 10 times the one before it.
	/// </summary>
	public static ulong uProduct10Price = 50000000;

	//毎秒の増加数
	public static double dProduct01AddSecoundMob = 1;
	/// <summary>
	/// Read as "d" + item name + "AddSecoundMob"; each value is 3 to 5 times the one before it.
	/// </summary>
	public static double dProduct02AddSecoundMob = 5;
	public static double dProduct03AddSecoundMob = 20;
	public static double dProduct04AddSecoundMob = 60;
	public static double dProduct05AddSecoundMob = 200;
	public static double dProduct06AddSecoundMob = 800;
	public static double dProduct07AddSecoundMob = 3000;
	public static double dProduct08AddSecoundMob = 10000;
	public static double dProduct09AddSecoundMob = 40000;
	/// <summary>
	/// Price divided by income sets the payback time without bonus: 10 seconds for Product01, 50
	/// for Product03, about 333 for Product10.
	/// </summary>
	public static double dProduct10AddSecoundMob = 150000;

	//========================
	//　ストアURL
	//========================
	public static string AndroidReviewUrl = "market://details?id=com.example.app";
	public static string AndroidYokaiYashikiUrl = "market://details?id=com.example.app01";
	public static string AndroidJapanDollUrl = "market://details?id=com.example.app02";
	public static string AndroidWaraDollUrl = "market://details?id=com.example.app03";
	public static string AndroidOnryoShrineUrl = "market://details?id=com.example.app04";
	public static string AndroidGhostHospitalUrl = "market://details?id=com.example.app05";
}
