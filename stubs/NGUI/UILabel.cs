// Stand-in for NGUI's UILabel and NGUIText (text markup). No font: the printed size is estimated from the text
// without its markup (half the font size per narrow character, the full size per wide one, a line per '\n').
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	private static readonly Regex symbols = new Regex(@"\[(?:-|[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|/?(?:b|i|u|s|c|sub|sup|url)|url=[^\]]*)\]");

	// Drops colour codes ([ff0000], [-]), styles ([b] [/b], [i], [u], [s], [sub], [sup], [c]) and links ([url=..] [/url]).
	public static string StripSymbols(string text)
	{
		return text == null ? null : symbols.Replace(text, "");
	}
}

public class UILabel : UIWidget
{
	private static readonly Regex url = new Regex(@"\[url=([^\]]*)\]");

	public string text = "";
	public int fontSize = 16;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Color effectColor = Color.black;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public Vector2 printedSize
	{
		get
		{
			string[] lines = (NGUIText.StripSymbols(text) ?? "").Split('\n');
			float w = 0f;
			foreach (string line in lines)
			{
				float lw = 0f;
				foreach (char c in line) lw += c < 0x2E80 ? fontSize * 0.5f : fontSize;
				if (lw > w) w = lw;
			}
			return new Vector2(w, lines.Length * fontSize);
		}
	}

	// Without a layout every point is taken to be over the label's first link.
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		Match m = url.Match(text ?? "");
		return m.Success ? m.Groups[1].Value : null;
	}
}
