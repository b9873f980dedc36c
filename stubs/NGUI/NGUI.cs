// Stand-in for the NGUI plug-in (not the plug-in): the widgets, buttons, localization and tweens
// the scripts use. Drawing is rendering and is not done here.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1;
}

public class UISlider : MonoBehaviour
{
	float sliderValue;
	// Kept within 0..1, as NGUI keeps it.
	public float value { get { return sliderValue; } set { sliderValue = value < 0 ? 0 : value > 1 ? 1 : value; } }
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string disabledSprite;
}

public class UIToggle : MonoBehaviour
{
}

public class UILocalize : MonoBehaviour
{
	public string key;
}

public static class Localization
{
	public static string language = "English";
	// Texts by language, then key; with no data for a key it reads as itself.
	public static readonly Dictionary<string, Dictionary<string, string>> dictionary = new Dictionary<string, Dictionary<string, string>>();

	// Selects the language and sets every UILocalize's label to the text of its key.
	public static void LoadAndSelect(string value)
	{
		language = value;
		foreach (Object found in Object.FindObjectsOfType(typeof(UILocalize)))
		{
			UILocalize localize = (UILocalize)found;
			UILabel label = localize.GetComponent<UILabel>();
			if (label != null && localize.key != null) label.text = Get(localize.key);
		}
	}

	static string Get(string key)
	{
		Dictionary<string, string> texts;
		string text;
		return dictionary.TryGetValue(language, out texts) && texts.TryGetValue(key, out text) ? text : key;
	}
}

public class UITweener : MonoBehaviour
{
}

public class TweenColor : UITweener
{
}

public class TypewriterEffect : MonoBehaviour
{
}
