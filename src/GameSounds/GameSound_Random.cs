/*
 * Picks one clip at random, weighted by each entry's chanceMult, writes it into this sound's
 * AudioSource settings and plays it through GameSoundManager.
 */
using UnityEngine;
using System.Collections.Generic;


namespace GameSounds
{
	public class GameSound_Random : GameSound
	{
		[System.Serializable]
		public class randomSound
		{
			public AudioClip clip;
			public float chanceMult;
		}
		
		[SerializeField]protected List<randomSound> possibleSounds;
		[SerializeField]protected AudioSource _soundPlayData;
		
		public override AudioSource soundPlayData
		{get{return _soundPlayData;}}
		
		
		public override GameSoundPlayer Play(Vector3 position)
		{
			// Get random AudioClip to play according to the chances we have
			float chanceTotal = 0;
			for(int i = 0; i < possibleSounds.Count; i++)
			{
				chanceTotal += possibleSounds[i].chanceMult;
			}
			
			// Weighted pick: with weights 1 and 3 the total is 4, so a roll below 1 takes the
			// first clip and a roll from 1 up to 4 takes the second.
			float num = Random.Range(0, chanceTotal);
			float tempTotal = 0;
			
			AudioClip theClip = null;
			
			for(int i = 0; i < possibleSounds.Count; i++)
			{
				tempTotal += possibleSounds[i].chanceMult;
				
				if(num < tempTotal)
				{
					theClip = possibleSounds[i].clip;
					break;
				}
			}
			
			soundPlayData.clip = theClip;
			
			return GameSoundManager.PlaySound(this, position);
		}
	}
}
