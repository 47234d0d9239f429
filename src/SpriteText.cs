/*
 * Lays out a string as child SpriteRenderers, one per glyph sprite from spriteTextData, wrapping
 * at areaWidth over at most lineCount lines. SetText clears, feeds each character through
 * AddCharacter, then shifts glyphs for alignment. Renderers are pooled: ClearText only hides them,
 * and new children are made only when the text outgrows the pool. charRenderer is the hidden
 * template for colour and sorting.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum Alignment
	{
		left,
		centre,
		right
	}

	public SpriteTextData spriteTextData;

	protected string _text;

	public SpriteRenderer charRenderer;

	public Vector2 hopDistance;

	public float textTilt;

	[HideInInspector]
	public Color textColor;

	public float areaWidth;

	public int lineCount;

	public Alignment alignment;

	protected int textLength;

	protected float workingX;

	protected float workingY;

	protected float currentLine;

	protected float startX;

	protected float startY;

	protected List<SpriteRenderer> textSprites;

	public string text
	{
		get
		{
			return _text;
		}
		set
		{
			SetText(value);
		}
	}

	private void Awake()
	{
		AssembleSpriteText();
		SetText(string.Empty);
	}

	public void AssembleSpriteText()
	{
		textColor = charRenderer.color;
		textSprites = new List<SpriteRenderer>();
		for (int i = 0; i < transform.childCount; i++)
		{
			// DestroyImmediate removes the child at once, so the decrement keeps the index at 0
			// until no children remain.
			DestroyImmediate(transform.GetChild(i).gameObject);
			i--;
		}
		charRenderer.enabled = false;
		startX = 0f;
		// With lineCount 3 and hopDistance.y 20, startY is 3*20/2 - 20 = 10, so the lines sit at
		// 10, -10 and -30.
		startY = lineCount * hopDistance.y / 2f - hopDistance.y;
	}

	public void SetText(string usingText)
	{
		ClearText();
		_text = usingText;
		for (int i = 0; i < usingText.Length; i++)
		{
			AddCharacter(usingText[i]);
		}
		// For right alignment the last glyph's x is subtracted from all glyphs, which puts that
		// glyph at 0; centre halves the shift, so a last x of 100 moves everything left by 50.
		if (alignment != Alignment.left && textLength > 0)
		{
			float shift = textSprites[textLength - 1].transform.localPosition.x;
			if (alignment == Alignment.centre)
			{
				shift /= 2f;
			}
			for (int j = 0; j < textSprites.Count; j++)
			{
				Vector3 localPosition = textSprites[j].transform.localPosition;
				localPosition.x -= shift;
				textSprites[j].transform.localPosition = localPosition;
			}
		}
	}

	public void ClearText()
	{
		textLength = 0;
		workingX = 0f;
		workingY = 0f;
		currentLine = 0f;
		if (textSprites != null)
		{
			for (int i = 0; i < textSprites.Count; i++)
			{
				textSprites[i].sprite = null;
				textSprites[i].enabled = false;
			}
		}
	}

	public void NextLine()
	{
		workingX = 0f;
		workingY = 0f;
		currentLine += 1f;
	}

	public void AddCharacter(char c)
	{
		if (currentLine < lineCount)
		{
			// A space at the start of a line draws nothing but still takes a renderer and counts
			// toward textLength.
			if (workingX == 0f && c == ' ')
			{
				if (textLength >= textSprites.Count)
				{
					AddSpriteRenderer();
				}
				textLength++;
				return;
			}
			Sprite sprite = spriteTextData.GetSprite(c);
			SpriteRenderer spriteRenderer = null;
			if (textLength < textSprites.Count)
			{
				spriteRenderer = textSprites[textLength];
			}
			else
			{
				spriteRenderer = AddSpriteRenderer();
			}
			if (spriteRenderer != null && sprite != null)
			{
				spriteRenderer.sprite = sprite;
				spriteRenderer.enabled = true;
				// With areaWidth 100, workingX 90 and a glyph 15 wide, the sum 105 is over the
				// limit, so the glyph moves to the next line; spaces are allowed to overflow.
				float glyphEnd = workingX + sprite.rect.width;
				if (glyphEnd > areaWidth && c != ' ')
				{
					NextLine();
					if (currentLine >= lineCount)
					{
						spriteRenderer.enabled = false;
						return;
					}
				}
				spriteRenderer.transform.localPosition = new Vector3(startX + workingX, startY + workingY - currentLine * hopDistance.y, 0f);
				spriteRenderer.color = textColor;
				// Each glyph advances by its width plus hopDistance.x, and textTilt shifts y by
				// that advance times the tilt.
				float advance = sprite.rect.width + hopDistance.x;
				workingX += advance;
				workingY += textTilt * advance;
			}
			textLength++;
		}
	}

	protected SpriteRenderer AddSpriteRenderer()
	{
		GameObject glyph = new GameObject("sprite" + textSprites.Count);
		glyph.transform.parent = transform;
		glyph.transform.localScale = Vector3.one;
		glyph.layer = gameObject.layer;
		SpriteRenderer spriteRenderer = glyph.AddComponent<SpriteRenderer>();
		textSprites.Add(spriteRenderer);
		spriteRenderer.enabled = false;
		spriteRenderer.sortingLayerID = charRenderer.sortingLayerID;
		spriteRenderer.sortingOrder = charRenderer.sortingOrder;
		return spriteRenderer;
	}
}
