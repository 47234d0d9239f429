/*
 * Volume levels that can be nested: a group's effective volume is its own level times its parent
 * chain's, and muting gives zero.
 */
using UnityEngine;

namespace GameSounds
{
	public class VolumeGroup : MonoBehaviour
	{
		public VolumeGroup parentGroup;
		
		[SerializeField]protected float _volume;
		protected bool _muted;
		
		public BaseDelegate onVolumeChange;
		
		public float volume
		{
			get
			{
				if(!muted)
				{
					float vol = _volume;
					
					if(parentGroup != null)
					{
						vol *= parentGroup.volume;
					}
					
					return vol;
				}
				
				return 0;
			}
			set
			{
				_volume = value;
				
				if(onVolumeChange != null)
				{
					onVolumeChange();
				}
			}
		}
		
		public bool muted
		{
			get
			{
				return _muted;
			}
			set
			{
				_muted = value;
				
				if(onVolumeChange != null)
				{
					onVolumeChange();
				}
			}
		}
		
		
		public void LinkDelegate(BaseDelegate callback)
		{
			onVolumeChange += callback;
			
			// The callback is registered with every ancestor too, because a parent's setter fires
			// only its own delegate, and a change higher up must still reach this listener.
			if(parentGroup != null)
				parentGroup.LinkDelegate(callback);
		}
		
		public void UnlinkDelegate(BaseDelegate callback)
		{
			onVolumeChange -= callback;
			
			if(parentGroup != null)
				parentGroup.UnlinkDelegate(callback);
		}
	}
}
