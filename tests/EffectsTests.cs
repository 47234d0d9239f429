/*
 * Sounds, music and the victory confetti.
 */
using System.Linq;
using GameSounds;
using UnityEngine;
using Xunit;

public class EffectsTests : PlayTest
{
	/// <summary>
	/// Returns the first sound player whose source holds the named clip and is playing, or null
	/// when there is none, so tests use it both to reach a live sound and to assert that one has
	/// ended.
	/// </summary>
	static GameSoundPlayer Playing(string clip)
	{
		return Object.FindObjectsOfType<GameSoundPlayer>().FirstOrDefault(p => p.audioSource.clip.name == clip && p.audioSource.isPlaying);
	}

	[Fact]
	public void ButtonClicksSoundUnlessMuted()
	{
		ToMenu();
		Tap("Help");
		Assert.Equal(1, Playing("Click").audioSource.volume);
		Program.Wait(0.5f);
		// Half a second later the click has finished, so no player is left playing it.
		Assert.Null(Playing("Click"));

		Tap("HelpClose");
		// Muting zeroes the volume of the new click and of the menu music that is already playing.
		Tap("Mute");
		Program.Wait(0.5f);
		Tap("Help");
		Assert.Equal(0, Playing("Click").audioSource.volume);
		Assert.Equal(0, Playing("MenuMusic").audioSource.volume);
	}

	[Fact]
	public void MusicCrossFadesFromTheMenuTrackToTheGames()
	{
		ToMenu();
		Program.Wait(2);
		GameSoundPlayer menu = Playing("MenuMusic");
		Assert.Equal(1, menu.audioSource.volume);

		// Asking for the fading track again keeps it.
		MusicManager.StopMusic();
		Program.Wait(0.5f);
		MusicManager.PlayMusic(Object.FindObjectsOfType<PlayMusic>()[0].playMusic);
		Program.Wait(2);
		// The same menu player is back at full volume, so the stop's fade-out was reversed on that
		// player.
		Assert.Equal(1, menu.audioSource.volume);
		Tap("Play");
		Program.Wait(1.5f);
		GameSoundPlayer game = Playing("GameMusic");
		// Halfway through the crossfade the game track is rising and the menu track falling, each
		// in the middle of its range; two seconds later the game track is full and the menu player
		// is deactivated.
		Assert.InRange(game.audioSource.volume, 0.3f, 0.8f);
		Assert.InRange(menu.audioSource.volume, 0.2f, 0.7f);
		Program.Wait(2);
		Assert.Equal(1, game.audioSource.volume);
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void ConfettiSpawnsAtItsRateThroughItsOwnPoolWhileTheLevelIsWon()
	{
		ToGame(14);
		PoolSpawner spawner = Object.FindObjectsOfType<PoolSpawner>()[0];
		Assert.Contains(spawner, ObjectPool.pools);
		Program.Key(KeyCode.LeftControl, KeyCode.W);
		// Waits frame by frame until the win starts the spawner, so the one-second count starts at
		// the first spawn.
		while (!spawner.spawning)
		{
			Program.Wait(Program.FrameTime);
		}
		Program.Wait(1);
		PoolParticle2D[] confetti = Object.FindObjectsOfType<PoolParticle2D>();
		// One second at its rate gives about 30 pieces, with one piece of slack either way for
		// frame timing.
		Assert.InRange(confetti.Length, 29, 31);
		// Every piece hangs under the spawner, which is registered in the shared pool list checked
		// above.
		Assert.All(confetti, c => Assert.Equal(spawner.transform, c.transform.parent));
		Assert.All(confetti, c => Assert.InRange(c.transform.position.x, -300, 2220));

		Tap("NextLevel");
		// Leaving the win panel stops spawning at once.
		Assert.False(spawner.spawning);
	}
}
