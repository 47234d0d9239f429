/*
 * Plays one fixed sound, whose clip and settings come from the serialized AudioSource, through
 * GameSoundManager at a given position.
 */
using UnityEngine;

namespace GameSounds
{
	public class GameSound_Single : GameSound
	{
		[SerializeField]
		protected AudioSource _soundPlayData;
		
		public override AudioSource soundPlayData
		{
			get
			{
				return _soundPlayData;
			}
		}
		
		
		public override GameSoundPlayer Play(Vector3 position)
		{
			return GameSoundManager.PlaySound(this, position);
		}
	}
}
