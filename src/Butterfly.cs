using UnityEngine;
using System.Collections.Generic;
[RequireComponent (typeof (SpriteRenderer))]
public class Butterfly : ObjectPoolObj 
{
	private SpriteRenderer _spriteRenderer;
	
	public List<Sprite> sprites;			// create buttefly animation by swapping sprite
	public float Butterfly_FPS = 30f;		// smooth animation
	private int _Butterfly_Type = -1;			// Butterfly type
	
	// variable to keep track of current animation
	private int _Butterfly_Anim;
	private float _deltaTime;

	void Start()
	{
		_spriteRenderer = GetComponent<SpriteRenderer>();	// butterfly object
	}

	public void ButterflyInit()
	{
		_spriteRenderer = GetComponent<SpriteRenderer>();	// butterfly object
		
		// set default image
		_spriteRenderer.sprite = sprites[0];
		
		// reset animation counter
		_Butterfly_Anim = 0;
	}

	public void RenderAnimationFrame()
	{
		_deltaTime += Time.deltaTime;
		if(_deltaTime > 1f/Butterfly_FPS)
		{
			_deltaTime = 0f;
			
			// change sprite
			_spriteRenderer.sprite = sprites[_Butterfly_Anim++];
			
			// reset counter
			if(_Butterfly_Anim >= sprites.Count)
			{
				_Butterfly_Anim = 0;
			}
		}
	}
	
	public void ResetAnimation() 
	{
		_Butterfly_Anim = 0;
		_spriteRenderer.sprite = sprites[_Butterfly_Anim];
	}
	public int getButterflyType()
	{
		return _Butterfly_Type;
	}
	public void setButterflyType(int type)
	{
		_Butterfly_Type = type;
	}
}
