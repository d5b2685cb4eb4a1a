using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Gives the words of Resources/Languages/language.xml by id, or the id itself when the file has none.
/// </summary>
[System.Serializable]
public class xmllanguage : MonoBehaviour
{
	public string language = "English";
	Dictionary<string, string> words;

	public string GetLanguageWord (string id)
	{
		if (words == null)
		{
			words = new Dictionary<string, string>();
			XmlDocument document = new XmlDocument();
			document.LoadXml(((TextAsset)Resources.Load("Languages/" + language)).text);
			foreach (XmlElement word in document.DocumentElement.SelectNodes("word"))
				words[word.GetAttribute("id")] = word.InnerText;
		}
		string value;
		return words.TryGetValue(id, out value) ? value : id;
	}
}
