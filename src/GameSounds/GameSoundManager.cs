/*
 * Plays a GameSound on an idle GameSoundPlayer, or on a new one kept across scenes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSounds
{
	public static class GameSoundManager
	{
		static List<GameSoundPlayer> players = new List<GameSoundPlayer>();

		public static GameSoundPlayer PlaySound(GameSound sound, Vector3 position)
		{
			// Drops players whose objects were destroyed; Unity's == null is true for a destroyed
			// object, so the Find below never touches one.
			players.RemoveAll(p => p == null);

			// A player whose object is inactive counts as idle and is reused; if every player is
			// active a new one is made.
			GameSoundPlayer player = players.Find(p => !p.gameObject.activeSelf);
			if (player == null)
			{
				GameObject go = new GameObject("GameSoundPlayer");
				go.AddComponent<AudioSource>();
				player = go.AddComponent<GameSoundPlayer>();
				// Kept across scene loads so the pooled players outlive the scene that made them.
				Object.DontDestroyOnLoad(go);
				players.Add(player);
			}

			player.transform.position = position;
			// A sound with no VolumeGroup plays at volume 1.
			player.InitSound(sound.soundPlayData, sound.volumeGroup != null ? sound.volumeGroup.volume : 1);
			return player;
		}
	}
}
