/*
 * Checks the in-race pause panel: each test starts race level 1 through Race, clicks the panel's
 * buttons and inspects Time, the Pause statics and the twelve effect sources plus the music
 * source, found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	static AudioSource[] Sounds() { return Enumerable.Range(1, 12).Select(i => Host.Find("Sound" + i).GetComponent<AudioSource>()).ToArray(); }

	static AudioSource Music() { return Host.Find("Music").GetComponent<AudioSource>(); }

	[Fact]
	public void PauseButtonFreezesTimeAndSoundsAndResumeDoesNotPauseAgain()
	{
		Race();
		Host.Click("butPause");
		Assert.Equal(0f, Time.timeScale);
		Assert.All(Sounds().Append(Music()), sound => Assert.False(sound.isPlaying));
		// While the time scale is 0, five frames leave Time.time where it was.
		float time = Time.time;
		Host.Frames(5);
		Assert.Equal(time, Time.time);

		Host.Click("butResume");
		Host.Frames(5);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Pause.pause);
		Assert.All(Sounds().Append(Music()), sound => Assert.True(sound.isPlaying));
	}

	[Fact]
	public void MusicTurnedOffStaysOffAfterResumeAndInTheNextRace()
	{
		Race();
		Host.Click("butPause");
		Host.Click("butMusicOff");
		Assert.False(Pause.music);
		Assert.Equal(1, Drawn("button", "butMusicOn"));
		Host.Click("butResume");
		Assert.False(Music().isPlaying);
		Assert.All(Sounds(), sound => Assert.True(sound.isPlaying));

		// Pause.music is a static, so restarting into scene 9 keeps the music off while the pause
		// state is cleared.
		Host.Click("butPause");
		Host.Click("butRestart");
		Assert.Equal((9, 1f), (Application.loadedLevel, Time.timeScale));
		Assert.False(Pause.pause);
		Assert.False(Music().isPlaying);
	}

	[Fact]
	public void MainMenuLeavesThePauseWithTimeRunning()
	{
		Race();
		Host.Click("butPause");
		Host.Click("butMainMenu");
		Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void CameraButtonCyclesTheViews()
	{
		Race();
		int[] views = new int[4];
		for(int i = 0; i < 4; i++)
		{
			Host.Click("butCamera");
			views[i] = VehicleControl.swCam;
		}
		// Four clicks wrap the view index through 0, 1 and 2 back to 0.
		Assert.Equal(new[] { 0, 1, 2, 0 }, views);
	}
}
