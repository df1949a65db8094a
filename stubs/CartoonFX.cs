// Stand-in for Cartoon FX's helpers: stop a looped particle effect after a while, and destroy its object once it has stopped.
using System.Collections;
using UnityEngine;

public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	float mLeft;
	bool mDone;

	void OnEnable()
	{
		mLeft = effectDuration;
		mDone = false;
	}

	void Update()
	{
		if (mDone) return;
		mLeft -= Time.deltaTime;
		if (mLeft > 0f) return;
		mDone = true;
		ParticleSystem ps = GetComponent<ParticleSystem>();
		if (ps != null) ps.Stop();
	}
}

public class CFX_AutoDestructShuriken : MonoBehaviour
{
	void OnEnable()
	{
		StartCoroutine(CheckIfAlive());
	}

	// Every half second: once the particle system no longer plays, the object goes.
	IEnumerator CheckIfAlive()
	{
		while (true) {
			yield return new WaitForSeconds(0.5f);
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps == null || !ps.isPlaying) {
				Destroy(gameObject);
				yield break;
			}
		}
	}
}
