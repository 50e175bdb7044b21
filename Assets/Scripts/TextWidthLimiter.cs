using UnityEngine;

/// <summary>Wraps the TextMesh's text at spaces so that no line is wider than myWidth (a character counted as characterSize wide); 0 is no limit.</summary>
public class TextWidthLimiter : MonoBehaviour
{
	public float myWidth;
	TextMesh tm;
	string lastText;

	void Awake()
	{
		tm = GetComponent<TextMesh>();
	}

	void Update()
	{
		if (myWidth <= 0 || tm.text == lastText) return;
		int max = Mathf.Max(1, (int)(myWidth / tm.characterSize));
		string result = "", line = "";
		foreach (string word in tm.text.Replace('\n', ' ').Split(' '))
		{
			if (line.Length > 0 && line.Length + 1 + word.Length > max)
			{
				result += line + "\n";
				line = word;
			}
			else line = line.Length > 0 ? line + " " + word : word;
		}
		tm.text = lastText = result + line;
	}
}
