/*
 * Turns on each renderer in the list when the object awakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnableRenderer : MonoBehaviour 
{
	public List<Renderer> rendr;
	
	void Awake()
	{
		for(int i = 0; i < rendr.Count; i++)
		{
			rendr[i].enabled = true;
		}
	}
}
