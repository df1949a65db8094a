// Stand-in for NGUI's UISpriteAnimation: there is no atlas, so it only keeps its settings and whether it plays.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] int mFPS = 30;
	[SerializeField] string mPrefix = "";
	bool mActive = true;

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
	public string namePrefix { get { return mPrefix; } set { mPrefix = value ?? ""; } }
	public bool isPlaying { get { return mActive; } }

	public void Play() { mActive = true; }
	public void Pause() { mActive = false; }
	public void ResetToBeginning() { mActive = true; }
}
