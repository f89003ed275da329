/*
 * Replays the script line by line. Blank lines and lines starting with # are skipped. Every other
 * line is echoed with a "> " prefix and split at its first space into a step word and the trimmed
 * rest, which Step dispatches. A step that names an object looks it up through Host.Find and
 * throws InvalidOperationException when the object is absent, as an unknown step word does, which
 * ends the run. Decimal numbers use the invariant culture, so 0.5 reads the same under any locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Calvoto.Example
{
	/// <summary>
	/// Replays an input script, one step a line: chapter N, wait SECONDS, click NAME, link TEXTOBJECT LINKTEXT,
	/// slide NAME VALUE, show NAME; # starts a comment. The game's log goes to the console meanwhile.
	/// </summary>
	public static class Script
	{
		public static void Run(IEnumerable<string> lines)
		{
			foreach (var raw in lines)
			{
				var line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				var space = line.IndexOf(' ');
				// Example: "slide Volume 0.3" gives step slide and rest "Volume 0.3", while a bare
				// "show" gets an empty rest.
				Step(space < 0 ? line : line.Substring(0, space), space < 0 ? string.Empty : line.Substring(space + 1).Trim());
			}
		}

		static void Step(string step, string rest)
		{
			switch (step)
			{
				case "chapter":
					Game.RunChapter(uint.Parse(rest));
					break;
				case "wait":
					Host.Run(Number(rest));
					break;
				case "click":
					Host.Click(Live(rest));
					Host.Frame();
					break;
				case "link":
					var space = rest.IndexOf(' ');
					// Only the first space splits, so the link text may hold spaces: "Body Read
					// more" clicks the link "Read more" in Body.
					ClickLink(Live(rest.Substring(0, Math.Max(space, 0))).GetComponent<TMP_Text>(), rest.Substring(space + 1));
					break;
				case "slide":
					var lastSpace = rest.LastIndexOf(' ');
					// The last space splits, so object names may hold spaces: "Music Volume 0.25"
					// sets the slider on Music Volume to 0.25.
					Live(rest.Substring(0, Math.Max(lastSpace, 0))).GetComponent<Slider>().value = Number(rest.Substring(lastSpace + 1));
					break;
				case "show":
					Console.WriteLine(Show(Live(rest)));
					break;
				default:
					throw new InvalidOperationException("unknown step: " + step);
			}
		}

		static float Number(string word)
		{
			return float.Parse(word, CultureInfo.InvariantCulture);
		}

		static GameObject Live(string name)
		{
			var go = Host.Find(name);
			if (go == null)
				throw new InvalidOperationException("no object named " + name);
			return go;
		}

		/// <summary>Points at the link's first character (the stand-in's plain layout) and clicks the text object.</summary>
		static void ClickLink(TMP_Text text, string linkText)
		{
			var info = text.textInfo;
			for (int i = 0; i < info.linkInfo.Length; i++)
			{
				if (info.linkInfo[i].GetLinkText() != linkText)
					continue;
				var p = text.rectTransform.position;
				// Example: a link whose first character is 4, in a text at x 10, puts the mouse at
				// x 14.5, the middle of that character.
				Input.mousePosition = new Vector3(p.x + info.linkInfo[i].linkTextfirstCharacterIndex + 0.5f, p.y, p.z);
				Host.Click(text.gameObject, true);
				Host.Frame();
				return;
			}
			throw new InvalidOperationException("no link \"" + linkText + "\" in " + text.name);
		}

		public static string Show(GameObject go)
		{
			var s = new StringBuilder(go.name + ": active=" + go.activeInHierarchy);
			foreach (var c in go.GetComponents<Component>())
			{
				var tmp = c as TMP_Text;
				if (tmp != null)
					s.Append(" text=\"" + tmp.text + "\"");
				var text = c as Text;
				if (text != null)
					s.Append(" text=\"" + text.text + "\"");
				var image = c as Image;
				if (image != null)
					s.Append(" sprite=" + (image.sprite == null ? "none" : image.sprite.name));
				// The casts do not exclude each other: an Image or Text is also a Graphic and
				// gains a color entry after its own.
				var graphic = c as Graphic;
				if (graphic != null)
					s.Append(" color=" + Colour(graphic.color));
				if (tmp != null)
				{
					for (int i = 0; i < tmp.textInfo.linkInfo.Length; i++)
					{
						var link = tmp.textInfo.linkInfo[i];
						// Reports the first vertex colour of the link's first character, which is
						// one of the vertices UpdateTMPLinkColor writes.
						var first = tmp.textInfo.characterInfo[link.linkTextfirstCharacterIndex];
						s.Append(" link[" + link.GetLinkText() + "]=" + Colour(tmp.textInfo.meshInfo[first.materialReferenceIndex].colors32[first.vertexIndex]));
					}
				}
				var slider = c as Slider;
				if (slider != null)
					s.Append(" value=" + slider.value.ToString(CultureInfo.InvariantCulture));
				var animator = c as Animator;
				if (animator != null)
					s.Append(" animator=" + (animator.enabled ? "on" : "off"));
			}
			if (go.transform.localScale.x < 0)
				s.Append(" flipped");
			return s.ToString();
		}

		static string Colour(Color c)
		{
			// Prints up to two decimals with trailing zeros dropped: red at half alpha prints
			// (1,0,0,0.5).
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##},{2:0.##},{3:0.##})", c.r, c.g, c.b, c.a);
		}
	}
}
