using UnityEngine;
using System.Collections.Generic;
public class ButterflyComplete : MonoBehaviour {

	private GameObject bf;
	private GameObject shadow;
	private SpriteRenderer _spriteRenderer;
	private SpriteRenderer _shadowRenderer;
	
	public List<Sprite> sprites;			// create buttefly animation by swapping sprite
	public List<Sprite> shadows;			// create buttefly animation by swapping sprite
	public float Butterfly_FPS = 30f;		// smooth animation
	public float Butterfly_CurFPS = 120f;	// smooth animation
	public float Butterfly_InitialFPS = 120f;	// smooth animation
	private int _Butterfly_Type = -1;			// Butterfly type
	
	// variable to keep track of current animation
	private int _Butterfly_Anim;
	private float _deltaTime;
	private Quaternion _endAngle;
	private float lifeTime = 2f;
	private Plane[] planes;

	// Use this for initialization
	void Start () {
		Butterfly_CurFPS = Butterfly_InitialFPS;
		
		// create child object
		bf = new GameObject();
		bf.name = "Butterfly";
		bf.transform.parent = transform;
		bf.transform.localPosition = new Vector3(0, 0, 0);
		bf.transform.localScale = new Vector3(2, 2, 2);
		bf.transform.localRotation = Quaternion.identity;
		bf.transform.rotation = Quaternion.Euler(new Vector3(0,0,UnityEngine.Random.Range (0f,360f)));
		
		// and component
		_spriteRenderer = bf.AddComponent<SpriteRenderer>();
		
		// create child object for shadow
		shadow = new GameObject();
		shadow.name = "Shadow";
		shadow.transform.parent = transform;
		shadow.transform.localPosition = new Vector3(40, -40, 1);
		shadow.transform.localRotation = Quaternion.identity;
		shadow.transform.rotation = bf.transform.rotation;
		
		// and component
		_shadowRenderer = shadow.AddComponent<SpriteRenderer>();
		
		// Random turn
		_endAngle = Quaternion.Euler(new Vector3(0,0,UnityEngine.Random.Range (0f,360f)));
		
		
		planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
	}
	public void RenderAnimationFrame()
	{
		_deltaTime += Time.deltaTime;
		lifeTime -= Time.deltaTime;
		if(lifeTime <= 0)
		{
			Color c = _spriteRenderer.material.color;
			
			// fade out the butterfly
			c.a = Mathf.Clamp(1 - (lifeTime*-1f), 0, 1);
			_spriteRenderer.material.color = c;

			c = _shadowRenderer.material.color;
			
			// fade out the shadow
			c.a = Mathf.Clamp(1 - (lifeTime*-1f), 0, 1);
			_shadowRenderer.material.color = c;
			
			// 3 second life cycle
			if(lifeTime <= -1)
			{
				Destroy(gameObject);
			}
		}
		if(_deltaTime > 1f/Butterfly_CurFPS)
		{
			_deltaTime = 0f;
			
			// slow down the rate of flapping
			if(Butterfly_CurFPS > Butterfly_FPS)
			{
				Butterfly_CurFPS -= 1;
			}
			
			// change sprite
			_shadowRenderer.sprite = shadows[_Butterfly_Anim];
			_spriteRenderer.sprite = sprites[_Butterfly_Anim++];
			
			
			// reset counter
			if(_Butterfly_Anim >= sprites.Count)
			{
				_Butterfly_Anim = 0;
			}
		}
	}

	public void UpdatePosition()
	{
		// bank using quaternions
		bf.transform.rotation = Quaternion.RotateTowards(bf.transform.rotation, _endAngle, Time.deltaTime * 25.0f);
        shadow.transform.rotation = bf.transform.rotation;

        // fly towards banked direction
		transform.position += 
			bf.transform.rotation * Vector3.up * Time.deltaTime * 100.0f;
	}
	// Update is called once per frame
	void Update () {
		RenderAnimationFrame();
		UpdatePosition();

		// Check if this is off screen
		if(GeometryUtility.TestPlanesAABB(planes, _spriteRenderer.bounds) == false)
		{
			// Die if this butterfly is off screen.
			Destroy(gameObject);
		}
	}
	public void ResetAnimation() 
	{
		_Butterfly_Anim = 0;
		_spriteRenderer.sprite = sprites[_Butterfly_Anim];
		_shadowRenderer.sprite = shadows[_Butterfly_Anim];
	}
	public int getButterflyType()
	{
		return _Butterfly_Type;
	}
	public void setButterflyType(int type)
	{
		if(_Butterfly_Type == -1)
			_Butterfly_Type = type;
	}
}
