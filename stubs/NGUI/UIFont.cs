// Stand-in for the NGUI UI library: UIFont, a bitmap font; every character takes one cell of the font size, and [rrggbb]/[-] colour codes take none.
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public enum SymbolStyle { None }

    public int verticalSpacing;

    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle = SymbolStyle.None)
    {
        return Measure(text, encoding, 0f, 0);
    }

    public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding)
    {
        return Wrap(text, maxWidth, maxLineCount, encoding);
    }

    // Width in cells of the longest line and the number of lines.
    internal static Vector2 Measure(string text, bool encoding, float maxWidth, int maxLines)
    {
        text = Wrap(text, maxWidth, maxLines, encoding);
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        int width = 0, col = 0, lines = 1;
        for (int i = 0; i < text.Length; ++i)
        {
            int skip = encoding ? CodeLength(text, i) : 0;
            if (skip > 0) { i += skip - 1; continue; }
            if (text[i] == '\n') { ++lines; col = 0; continue; }
            width = Mathf.Max(width, ++col);
        }
        return new Vector2(width, lines);
    }

    // Breaks lines at maxWidth cells (no limit when below 1) and stops after maxLineCount lines (none when 0).
    static string Wrap(string text, float maxWidth, int maxLineCount, bool encoding)
    {
        if (string.IsNullOrEmpty(text)) return text;
        int width = maxWidth >= 1f ? Mathf.FloorToInt(maxWidth) : int.MaxValue, col = 0, lines = 1;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            int skip = encoding ? CodeLength(text, i) : 0;
            if (skip > 0) { sb.Append(text, i, skip); i += skip - 1; continue; }
            if (c == '\n' || col >= width)
            {
                if (maxLineCount > 0 && lines >= maxLineCount) break;
                ++lines;
                col = 0;
                sb.Append('\n');
                if (c == '\n') continue;
            }
            sb.Append(c);
            ++col;
        }
        return sb.ToString();
    }

    static int CodeLength(string text, int i)
    {
        if (text[i] != '[') return 0;
        if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']') return 3;
        if (i + 7 >= text.Length || text[i + 7] != ']') return 0;
        for (int j = i + 1; j < i + 7; ++j) if (!System.Uri.IsHexDigit(text[j])) return 0;
        return 8;
    }
}
