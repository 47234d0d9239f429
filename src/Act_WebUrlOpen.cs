/*
 * On activation, index 1 opens WebURL with Application.OpenURL and index 2 opens it through
 * browser JavaScript. Every index destroys this object, and Complete is then called.
 */
using UnityEngine;
using Activators;

public class Act_WebUrlOpen : Activator
{
    public string WebURL = "http://www.telronor.example/";
    protected override void OnActivate(int activationIndex)
    {
        switch (activationIndex)
        {
            case 1:
                Application.OpenURL(WebURL);
                Destroy(this.gameObject);
                break;
			case 2:
				// Backslashes are escaped before quotes so that the quote escapes are not doubled;
				// this keeps the URL inside the quoted script string, and a null URL becomes
				// empty.
				Application.ExternalEval("window.open('" + (WebURL ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") + "','')"); 
				Destroy(this.gameObject);
				break;
            default:
                Destroy(this.gameObject);
                break;
        }
        Complete();
    }

    protected override void OnComplete()
    {

    }

    protected override void OnCancel()
    {

    }
}
