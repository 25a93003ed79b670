/*
 * Turns RTF text into flat styled markup in one regex pass. Text gathers in a pending run, which
 * is flushed as one element when a brace or control word arrives, so each element keeps the
 * attributes in force while its text was read. Braces push and pop the attributes and destination;
 * subclasses supply the tag, style text and line breaks.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace RtfToHtml
{
    public struct CharacterAttributes
    {
        public Color Color;
        public bool Bold, Italic, Underline, StrikeOut;
    }

    public abstract class RtfToXmlMarkup
    {
        protected abstract string BuildStyleString(CharacterAttributes ca);
        protected abstract string GetTextSpanTagName();
        protected abstract void applyNewLineToMarkup(ref string htmlfrag, CharacterAttributes attribs);

        protected string ConvertColorToRGBHex(Color c)
        {
            return $"#{c.R:X2}{c.G:X2}{c.B:X2}";
        }

        public string Convert(string rtf)
        {
            string html = "", run = "", dest = null, tag = GetTextSpanTagName();
            int[] rgb = new int[3];
            var ca = new CharacterAttributes();
            var stack = new Stack<(CharacterAttributes, string)>();
            var colors = new List<Color>();
            // 1 control word, 2 its number, 3 \'hh, 4 escape, 5 other symbol, 6 brace, 7 text
            foreach (Match m in Regex.Matches(rtf, @"\\([a-z]+)(-?\d*) ?|\\'(..)|\\([\\{}])|\\(.)|([{}])|([^\\{};\r\n]+|;)"))
            {
                var g = m.Groups;
                // Hex escapes, escaped symbols and text yield characters (\'e9 gives é); control
                // words, other symbols and braces yield an empty string.
                string t = g[3].Success ? (char)System.Convert.ToInt32(g[3].Value, 16) + "" : g[4].Value + g[7].Value;
                if (dest == null) run += t;
                // Each semicolon closes one color entry, so in {\colortbl;\red255\green0\blue0;}
                // the empty first entry becomes black at index 0 and \cf1 picks red (255,0,0).
                if (dest == "colortbl" && t == ";") { colors.Add(Color.FromArgb(rgb[0], rgb[1], rgb[2])); rgb = new int[3]; }
                if (t != "") continue;
                // & is escaped first so the entities added after it are not doubled.
                if (run != "") html += $"<{tag} {BuildStyleString(ca)}>{run.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")}</{tag}>";
                run = "";
                if (g[6].Value == "{") stack.Push((ca, dest));
                if (g[6].Value == "}") (ca, dest) = stack.Pop();
                string w = g[1].Value + g[5].Value;
                // A missing number means on, with n = 0; \b0 turns bold off.
                bool on = !int.TryParse(g[2].Value, out int n) || n != 0;
                switch (w)
                {
                    case "b": ca.Bold = on; break;
                    case "i": ca.Italic = on; break;
                    case "ul": ca.Underline = on; break;
                    case "ulnone": ca.Underline = false; break;
                    case "strike": ca.StrikeOut = on; break;
                    case "cf": ca.Color = colors[n]; break;
                    case "plain": ca = default; break;
                    case "red": rgb[0] = n; break;
                    case "green": rgb[1] = n; break;
                    case "blue": rgb[2] = n; break;
                    case "par": case "line": if (dest == null) applyNewLineToMarkup(ref html, ca); break;
                    // Text in these groups is dropped until the closing brace restores dest.
                    case "*": case "fonttbl": case "colortbl": case "stylesheet": case "info": case "pict": dest = w; break;
                }
            }
            return html;
        }
    }
}
