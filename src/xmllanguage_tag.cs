using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a Text: shows the word of the language file for the tag it is sent.
/// </summary>
[System.Serializable]
public class xmllanguage_tag : MonoBehaviour
{
	public void SetTagString (string tag)
	{
		((Text)GetComponent(typeof(Text))).text = ((xmllanguage)FindObjectOfType(typeof(xmllanguage))).GetLanguageWord(tag);
	}
}
