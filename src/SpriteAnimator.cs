/*
 * Steps a SpriteRenderer through a list of sprites at a fixed millisecond interval, optionally
 * looping, and reports each frame advance and the end of a non-looping run through callbacks.
 * Animate sets the frames, callbacks and start index, Update advances the frames, and
 * StopAnimation freezes the current frame.
 */
using UnityEngine;
using System.Collections.Generic;

// Animate sprite frames
public class SpriteAnimator : MonoBehaviour
{
	public SpriteRenderer frameRenderer;
	
	public List<Sprite> frames;
	
	public bool animateOnStart;
	public bool loop;
	public float frameInterval;
	protected float intervalLeft;
	
	protected bool animating;
	public bool isAnimating
	{
		get
		{
			return animating;
		}
	}
	protected int frameIndex;
	
	protected OnAnimationComplete onComplete;
	protected BaseIntDelegate onFrame;
	
	
	
	
	void Awake()
	{
		if(frameRenderer == null)
		{
			frameRenderer = gameObject.GetComponentInChildren<SpriteRenderer>();
		}
	}
	
	void Start()
	{
		if(animateOnStart && frames.Count > 0)
		{
			Animate(frames);
		}
	}
	
	// Start animating sprite frames.
	public void Animate(OnAnimationComplete onComplete = null, BaseIntDelegate onFrame = null)
	{
		Animate(null, onComplete, onFrame);
	}
	
	public void Animate(int startIndex)
	{
		Animate(null, startIndex);
	}
	
	public void Animate(List<Sprite> frames, int startIndex)
	{
		Animate(frames, null, null, startIndex);
	}
	
	public void Animate(List<Sprite> frames, OnAnimationComplete onComplete = null, BaseIntDelegate onFrame = null, int startIndex = 0)
	{
		// Frames passed in replace the stored list, while null or empty keeps the stored one, and
		// with neither available onComplete fires at once.
		if((frames != null && frames.Count > 0) || (this.frames != null && this.frames.Count > 0))
		{
			// Replace old frames if specified
			if(frames != null && frames.Count > 0)
			{
				this.frames = frames;
			}
			
			this.onComplete = onComplete;
			this.onFrame = onFrame;
			
			animating = true;
			frameIndex = startIndex;
			intervalLeft = frameInterval;
			
			frameRenderer.sprite = this.frames[frameIndex];
		}else if(onComplete != null)
		{
			onComplete();
		}
	}
	
	
	
	// Stop the animation to current frame
	public void StopAnimation()
	{
		animating = false;
	}

	public void StopAnimation(int frame)
	{
		// An out-of-range frame leaves frameIndex unchanged, and the current frame is shown.
		if(frame >= 0 && frame < frames.Count)
		{
			frameIndex = frame;
		}

		frameRenderer.sprite = frames[frameIndex];
		
		StopAnimation();
	}
	
	
	
	void Update()
	{
		// Update framed animation
		if(animating && frameIndex < frames.Count && frameInterval > 0)
		{
			// frameInterval is in milliseconds: with 100 and a 0.25 s frame, intervalLeft drops to
			// -150, and the loop below advances two frames and leaves 50.
			intervalLeft -= Time.deltaTime * 1000;
			
			while(intervalLeft <= 0 && frameIndex < frames.Count)
			{
				intervalLeft += frameInterval;
				
				// Increase frame index
				frameIndex++;
				
				// Fire frame event is specified
				if(onFrame != null)
				{
					// The index passed may equal frames.Count when the run has just ended.
					onFrame(frameIndex);
				}
				
				// If animation has completed, perform actions
				if(frameIndex >= frames.Count)
				{
					if(!loop)
					{
						animating = false;
						
						// Fire complete callback if specified
						if(onComplete != null)
						{
							onComplete();
						}
					}else
					{
						// Reset for new loop
						frameIndex = 0;
						// Looping wraps to frame 0 and shows it immediately.
						frameRenderer.sprite = frames[frameIndex];
					}
				}else
				{
					frameRenderer.sprite = frames[frameIndex];
				}
			}
		}
	}
}
