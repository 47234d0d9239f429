using UnityEngine;

// Plays a sound using individual GameObject, standing free in the scene
namespace GameSounds
{
	public class GameSoundPlayer : MonoBehaviour
	{
		protected AudioSource source;
		protected float playingVolume;
		
		// Property for audiosource component. Hides the source actually.
		public AudioSource audioSource
		{
			get
			{
				return source;
			}
		}
		
		public float volume
		{
			get
			{
				return playingVolume;
			}
		}
		
		// Init with some AudioSource data. Needed to play the sound.
		public void InitSound(AudioSource soundPlayData, float volumeMult)
		{
			source = GetComponent<AudioSource>();
			
			if(source != null && soundPlayData != null)
			{
				source.clip = soundPlayData.clip;
				playingVolume = soundPlayData.volume * volumeMult;
				source.volume = playingVolume;
				source.pitch = soundPlayData.pitch;
				source.panStereo = soundPlayData.panStereo;
				source.dopplerLevel = soundPlayData.dopplerLevel;
				source.minDistance = soundPlayData.minDistance;
				source.maxDistance = soundPlayData.maxDistance;
				source.loop = soundPlayData.loop;
				source.rolloffMode = soundPlayData.rolloffMode;
				source.spread = soundPlayData.spread;
				
				gameObject.SetActive(true);
				
				source.Play();
			}
		}
		
		
		void FixedUpdate ()
		{
			if(!source.isPlaying && !source.loop)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
