// Stand-in for the ad service's manager (no ads here): keeps and prints which icons and banners are shown.
using System.Collections.Generic;
using UnityEngine;

namespace AppAdvisory.Ads
{
	// The scripts import this namespace; the manager itself is global in this stand-in.
	internal static class NamespaceMarker { }
}

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	// Pending (store review) mode; false unless the host sets it.
	public bool bIsPendingMode;

	readonly Dictionary<int, bool> mIcons = new Dictionary<int, bool>();
	readonly Dictionary<int, bool> mBanners = new Dictionary<int, bool>();

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(instance, this)) instance = null;
	}

	public void ctrlShowIcon(int no, bool show)
	{
		mIcons[no] = show;
		Debug.Log("Ads: icon " + no + (show ? " shown" : " hidden"));
	}

	public void ctrlShowBanner(int no, bool show)
	{
		mBanners[no] = show;
		Debug.Log("Ads: banner " + no + (show ? " shown" : " hidden"));
	}

	public bool IsIconShown(int no) { return mIcons.ContainsKey(no) && mIcons[no]; }
	public bool IsBannerShown(int no) { return mBanners.ContainsKey(no) && mBanners[no]; }
}
