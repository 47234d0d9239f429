using UnityEngine;
using System.Collections.Generic;

namespace GameSounds
{
	// Used to have a single music track playing in the game and cross fade between tracks
	public class MusicManager : MonoBehaviour
	{
		protected static MusicManager _music;
		
		// All the players playing a music have. We keep a list since we need to fade SOME overlapping music for a while.
		protected List<GameSoundPlayer> musicPlayers;
		
		protected bool stoppingAll = false;
		
		// VolumeGroup that control the music volume
		public VolumeGroup musicGroup;
		
		// Volume used as a multiplier for music play volume
		public float volume = 1;
		
		[HideInInspector]public float desiredVolume = 1;
		public float volumeFlow = 2;
		
		public float crossFadeTime = 2;
		
		public static MusicManager music
		{
			get
			{
				return _music;
			}
		}
		
		
		
		void Awake()
		{
			AwakeMusic();
		}
		
		protected void AwakeMusic()
		{
			if(_music != null)
			{
				Destroy(this);
				
				return;
			}
			
			_music = this;
			
			DontDestroyOnLoad(this);
			
			musicPlayers = new List<GameSoundPlayer>();
			
			if(musicGroup != null)
			{
				musicGroup.LinkDelegate(OnVolumeChange);
			}
			
			desiredVolume = volume;
		}
		
		
		
		// Stop listening the music group
		void OnDestroy()
		{
			if(musicGroup != null)
			{
				musicGroup.UnlinkDelegate(OnVolumeChange);
			}
		}
		
		
		
		// Play some music, which should be GameSounds.GameSound object
		public static void PlayMusic(GameSound music)
		{
			_music.PlayMusicInternal(music, false);
		}
		
		public static void PlayMusic(GameSound playMusic, bool instant)
		{
			_music.PlayMusicInternal(playMusic, instant);
		}
		
		// Starts playing music
		protected void PlayMusicInternal(GameSound playMusic, bool instant)
		{
			if(playMusic == null)
			{
				stoppingAll = true;
				
				return;
			}
			
			stoppingAll = false;
			
			// We're playing this track - abort operations
			if(musicPlayers.Count > 0)
			{
				if(musicPlayers[0].audioSource.clip == playMusic.soundPlayData.clip)
				{
					return;
				}
			}
			
			GameSoundPlayer newMusicPlayer = GameSoundManager.PlaySound(playMusic, Vector3.zero);
			
			newMusicPlayer.audioSource.dopplerLevel = 0;
			newMusicPlayer.audioSource.panStereo = 0;
			newMusicPlayer.audioSource.spatialBlend = 0;
			newMusicPlayer.audioSource.volume *= volume;
			
			// Put the player to the top of the list
			musicPlayers.Insert(0, newMusicPlayer);
			
			if(instant || crossFadeTime <= 0)
			{
				// Stop all old tracks
				while(musicPlayers.Count > 1)
				{
					musicPlayers[1].audioSource.Stop();
					musicPlayers[1].audioSource.loop = false;
					musicPlayers[1].gameObject.SetActive(false);
					musicPlayers.RemoveAt(1);
				}
			}
			else
			{
				// start music from 0
				musicPlayers[0].audioSource.volume = 0;
			}
		}
		
		
		public static void StopMusic()
		{
			_music.StopMusicInternal(false);
		}
		
		public static void StopMusic(bool instant)
		{
			_music.StopMusicInternal(instant);
		}
		
		// Stops playing music
		protected void StopMusicInternal(bool instant)
		{
			if(instant || crossFadeTime <= 0)
			{
				// Stop all old tracks
				while(musicPlayers.Count > 0)
				{
					musicPlayers[0].audioSource.Stop();
					musicPlayers[0].audioSource.loop = false;
					musicPlayers[0].gameObject.SetActive(false);
					musicPlayers.RemoveAt(0);
				}
			}
			else
			{
				stoppingAll = true;
			}
		}
		
		
		
		void Update()
		{
			MusicUpdate();
		}
		
		protected void MusicUpdate()
		{
			// Adjust volume to the required volume
			if(volume != desiredVolume)
			{
				volume = Mathf.MoveTowards(volume, desiredVolume, volumeFlow * Time.deltaTime);
				
				OnVolumeChange();
			}
			
			// Handle cross fade
			if(crossFadeTime > 0 && musicPlayers.Count > 0)
			{
				if(!stoppingAll)
				{
					// Increase volume of the top music
					float maxVol = musicPlayers[0].volume * volume;
					
					if(musicGroup != null)
					{
						maxVol *= musicGroup.volume;
					}
					
					if(musicPlayers[0].audioSource.volume < maxVol)
					{
						float increaseVol = maxVol / crossFadeTime * Time.deltaTime;
						
						musicPlayers[0].audioSource.volume = Mathf.Min(musicPlayers[0].audioSource.volume + increaseVol, maxVol);
					}
				}
				
				
				int startIndex = 1;
				
				if(stoppingAll)
				{
					startIndex = 0;
				}
				
				for(int i = startIndex; i < musicPlayers.Count; i++)
				{
					float decreaseVol = musicPlayers[i].volume * volume / crossFadeTime * Time.deltaTime;
					
					musicPlayers[i].audioSource.volume = Mathf.Max(musicPlayers[i].audioSource.volume - decreaseVol, 0);
					
					if(musicPlayers[i].audioSource.volume <= 0)
					{
						musicPlayers[i].audioSource.Stop();
						musicPlayers[i].audioSource.loop = false;
						musicPlayers[i].gameObject.SetActive(false);
						musicPlayers.RemoveAt(i);
						
						i--;
					}
				}
			}
		}
		
		
		// Update for all music players volume
		protected void OnVolumeChange()
		{
			float groupVolume = 1;
			
			if(musicGroup != null)
			{
				groupVolume = musicGroup.volume;
			}
			
			for(int i = 0; i < musicPlayers.Count; i++)
			{
				musicPlayers[i].audioSource.volume = musicPlayers[i].volume * volume * groupVolume;
			}
		}
	}
}
