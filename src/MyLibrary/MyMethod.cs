/*
 * Static helpers for spawning and placing UI objects and for timing tweens. Both setInstantiate
 * overloads clone a prefab, one loaded from Resources by path and one from a held reference, and
 * return null when the clone is not a GameObject. setParrent reparents and then sets local scale
 * and position, ignoring its anchor argument. getTwpDurationTime turns a straight-line distance
 * into seconds.
 */
using UnityEngine;

namespace MyLibrary
{
	/// <summary>
	/// Small helpers every script uses: instantiate a prefab, hang it under a parent, and work out a
	/// tween's duration from the distance to go.
	/// </summary>
	public static class MyMethod
	{
		/* =================================================
		* Resourcesのprefabを名前で生成
		* ================================================= */
		public static GameObject setInstantiate(string prefabName)
		{
			// The Resources.Load path is relative to a Resources folder and has no file extension.
			GameObject goTmp = Object.Instantiate(Resources.Load(prefabName)) as GameObject;
			return goTmp;
		}

		/* =================================================
		* 保持しているprefabを生成
		* ================================================= */
		public static GameObject setInstantiate(ref GameObject goPrefab)
		{
			GameObject goTmp = Object.Instantiate(goPrefab) as GameObject;
			return goTmp;
		}

		/* =================================================
		* 親子付け(スケール・位置指定)
		* anchorはNGUIのアンカー名("Under","Left","None")。ここでは親子付けのみ
		* ================================================= */
		public static void setParrent(ref GameObject goChild, ref GameObject goParrent, Vector3 scale, Vector3 pos, string anchor)
		{
			// The parent is set first, so the scale and position that follow are local to the new
			// parent.
			goChild.transform.parent = goParrent.transform;
			goChild.transform.localScale = scale;
			goChild.transform.localPosition = pos;
		}

		/* =================================================
		* 親子付け(スケール1、位置0)
		* ================================================= */
		public static void setParrent(ref GameObject goChild, ref GameObject goParrent, string anchor)
		{
			setParrent(ref goChild, ref goParrent, Vector3.one, Vector3.zero, anchor);
		}

		/* =================================================
		* TweenPositionの時間 = 距離 × 速度(1単位あたりの秒数)
		* ================================================= */
		public static float getTwpDurationTime(float fromX, float toX, float fromY, float toY, float speed)
		{
			float fDistance = Mathf.Sqrt((toX - fromX) * (toX - fromX) + (toY - fromY) * (toY - fromY));
			// From (0,0) to (30,40) is 50 units, so a speed of 0.02 gives a 1-second tween.
			return fDistance * speed;
		}
	}
}
