/*
 * Builds a char-to-Sprite lookup from lineDatas on first use and answers single-character queries
 * from it, returning null for unknown characters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpriteTextData : MonoBehaviour
{
	[Serializable]
	public class LineData
	{
		public string textLine;

		public Sprite[] textSprites;
	}

	public LineData[] lineDatas;

	private Dictionary<char, Sprite> textSpriteData;

	public Sprite GetSprite(char c)
	{
		if (textSpriteData == null)
		{
			GetSpriteData();
		}
		if (textSpriteData.ContainsKey(c))
		{
			return textSpriteData[c];
		}
		return null;
	}

	public Dictionary<char, Sprite> GetSpriteData()
	{
		if (textSpriteData != null)
		{
			return textSpriteData;
		}
		textSpriteData = new Dictionary<char, Sprite>();
		foreach (LineData lineData in lineDatas)
		{
			// Characters pair with the sprites at the same index, stopping at the shorter array;
			// on a duplicate the first pairing is kept and a warning is logged.
			for (int j = 0; j < lineData.textLine.Length && j < lineData.textSprites.Length; j++)
			{
				if (!textSpriteData.ContainsKey(lineData.textLine[j]))
				{
					textSpriteData.Add(lineData.textLine[j], lineData.textSprites[j]);
				}
				else
				{
					Debug.LogWarning("Warning! Duplicate key (" + lineData.textLine[j] + ") found in SpriteTextData: " + gameObject.name);
				}
			}
		}
		return textSpriteData;
	}
}
