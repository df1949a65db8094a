namespace MyLibrary
{
	/// <summary>
	/// The enums shared by the scripts.
	/// </summary>
	public class MyDataType
	{
		//桁数(表示単位)
		public enum KetaSu
		{
			Common,
		}

		//ボタンの送り先
		public enum EnumBtnTarget
		{
			Manager,	//Managerタグのobject
			Target,		//指定object(未指定なら自分)
		}
	}
}
