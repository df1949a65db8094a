/*
 * Checks the SoundManager's two audio sources: the first plays looped BGM and the second plays
 * one-shot SEs. They are followed through the monster's arrival, bite, hit and leaving, and
 * through stories.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static AudioSource Bgm() { return Find("Scene/SoundManager").GetComponents<AudioSource>()[0]; }
	static AudioSource Se() { return Find("Scene/SoundManager").GetComponents<AudioSource>()[1]; }

	static void AssertBgm(string name)
	{
		Assert.Equal(name, Bgm().clip.name);
		Assert.True(Bgm().isPlaying);
		Assert.True(Bgm().loop);
	}

	[Fact]
	public void MonsterBringsItsBgmAndSounds()
	{
		Start(AtStage(8) + "string GenerateMobNo=1000\n");
		AssertBgm("bgm_normal");
		// By 30.1 s the monster's BGM has taken over. No SE plays until the bite is heard by 36.1
		// s.
		Wait(30.1f);
		AssertBgm("bgm_monster");
		Assert.Null(Se().lastOneShot);
		Wait(6);
		Assert.Equal("se_bite", Se().lastOneShot.name);

		Tap("Alice");
		Assert.Equal("se_hit", Se().lastOneShot.name);
		AssertBgm("bgm_monster");
		Wait(1.5f);
		Assert.Equal("se_leave", Se().lastOneShot.name);
		AssertBgm("bgm_normal");
	}

	static void PlayStory(string nn, int taps, string back)
	{
		Get<GamePlayMng>("UI Root").setStory("Product" + nn);
		Wait(1.6f);
		AssertBgm("bgm_story");
		for(int i = 0; i < taps; i++) {
			Wait(0.5f);
			Tap("PopUpStory" + nn + "(Clone)/TapBtn");
		}
		Wait(1.5f);
		AssertBgm(back);
	}

	[Fact]
	public void StoryPlaysItsBgmThenTheGameOne()
	{
		Start(AtStage(8));
		PlayStory("01", 7, "bgm_normal");
		// The first story ends at about 6.6 s (1.6 + 7×0.5 + 1.5). Another 24 s passes the 30 s
		// appearance, so story 05 returns to the monster's BGM.
		Wait(24);
		PlayStory("05", 9, "bgm_monster");
	}

	[Fact]
	public void SameBgmGoesOnAndAnUnknownOneIsIgnored()
	{
		Start(AtStage(8));
		SoundManager.Instance.volume.BGM = 0.5f;	// taken only when a BGM (re)starts
		// BEH is already playing, and -1 and 5 are ignored, so nothing restarts and the volume
		// stays 1. STORY does restart and takes the 0.5.
		SoundManager.Instance.PlayBGM(SoundManager.GameBGM.BEH);
		SoundManager.Instance.PlayBGM(-1);
		SoundManager.Instance.PlayBGM(5);
		AssertBgm("bgm_normal");
		Assert.Equal(1f, Bgm().volume);

		SoundManager.Instance.PlayBGM(SoundManager.GameBGM.STORY);
		AssertBgm("bgm_story");
		Assert.Equal(0.5f, Bgm().volume);
	}
}
