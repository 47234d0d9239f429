using UnityEngine;

// Increases the number coming to specified speed. Can be used to give valuable counting effect.
public class IncrValueUI : MonoBehaviour
{
	// The value which is input by actual game
	public float value;
	
	// The value displayed, which changes to the value, with this script
	protected float showValue;
	protected float showFinalValue;
	
	// Actual speed values
	public float valueIncreaseSpeed;
	public float valueDecreaseSpeed;
	
	// Put this true to instantly switch number value
	public bool instant;
	
	public SpriteText showText;
	
	// How many decimals to show
	public int decimals;
	
	// How many digits to show, ex. "8" to "008" (length of 3)
	public int minLength;
	
	void Update()
	{
		ValueUpdate();
	}
	
	// Update for updating displayed number value
	protected void ValueUpdate()
	{
		bool changeShownValue = false;
		
		if(!instant)
		{
			int normalScaleMult = 10;
			
			// Check value scale multipler
			while(Mathf.Abs(value - showValue) >= normalScaleMult)
			{
				// Increase multipler to apply to speed. Big steps for big numbers, small steps for small numbers.
				normalScaleMult = normalScaleMult * 10;
			}
			
			
			if(showValue < value)
			{
				showValue = Mathf.Min(showValue + valueIncreaseSpeed * normalScaleMult * Time.deltaTime, value);
				
				changeShownValue = true;
			}else if(showValue > value)
			{
				showValue = Mathf.Max(showValue - valueDecreaseSpeed * normalScaleMult * Time.deltaTime, value);
				
				changeShownValue = true;
			}
		}else
		{
			if(showValue != value)
			{
				showValue = value;
				
				changeShownValue = true;
			}
		}
		
		if(changeShownValue)
		{
			UpdateShownText();
		}
	}
	
	// Update actual number text shown on screen
	protected void UpdateShownText()
	{
		showFinalValue = showValue;
		
		if(decimals >= 0)
		{
			if(decimals == 0)
			{
				showFinalValue = (int)showFinalValue;
			}else
			{
				float mult = Mathf.Pow(10, decimals);
				
				showFinalValue *= mult;
				showFinalValue = (int)showFinalValue;
				showFinalValue /= mult;
			}
		}
		
		
		
		string showString = showFinalValue + string.Empty;
		
		while(showString.Length < minLength)
		{
			showString = '0' + showString;
		}
		
		showText.text = showString;
	}
}
