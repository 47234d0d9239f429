/*
 * Base of a sound the game plays: its AudioSource settings (soundPlayData) and the VolumeGroup
 * whose volume, and mute, it plays with.
 */
using UnityEngine;

namespace GameSounds
{
	public abstract class GameSound : MonoBehaviour
	{
		public VolumeGroup volumeGroup;

		public abstract AudioSource soundPlayData { get; }

		public abstract GameSoundPlayer Play(Vector3 position);

		public GameSoundPlayer Play()
		{
			return Play(transform.position);
		}
	}
}
