// Stand-in for the ArabicSupport Unity plug-in: shapes Arabic letters into their presentation forms
// (Arabic Presentation Forms-B, with lam-alef ligatures) and reverses the text into visual order for LTR drawing.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        const char Lam = '\u0644';
        // Base letter -> presentation forms in the order isolated, final, initial, medial (1, 2 or 4 of them).
        static readonly Dictionary<char, List<char>> Forms = new Dictionary<char, List<char>>();
        // Alef variant -> lam-alef ligature { isolated, final }.
        static readonly Dictionary<char, char[]> LamAlef = new Dictionary<char, char[]>();

        static ArabicFixer()
        {
            // NFKC maps each presentation form back to its base letter; the forms of one letter are consecutive.
            for (char c = '\uFE80'; c <= '\uFEF4'; c++)
            {
                string b = c.ToString().Normalize(NormalizationForm.FormKC);
                if (b.Length != 1 || b[0] == c) continue;
                if (!Forms.TryGetValue(b[0], out var list)) Forms[b[0]] = list = new List<char>();
                list.Add(c);
            }
            for (char c = '\uFEF5'; c < '\uFEFC'; c += (char)2)
            {
                string b = c.ToString().Normalize(NormalizationForm.FormKC);
                if (b.Length == 2 && b[0] == Lam) LamAlef[b[1]] = new[] { c, (char)(c + 1) };
            }
        }

        public static string Fix(string str) => Fix(str, false, false);

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            foreach (char ch in str)
            {
                if (!showTashkeel && IsTashkeel(ch)) continue;
                sb.Append(useHinduNumbers && ch >= '0' && ch <= '9' ? (char)(ch - '0' + '\u0660') : ch);
            }
            string s = sb.ToString();

            // Shape into units: one base character plus the tashkeel marks that follow it.
            var units = new List<string>();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (IsTashkeel(c) && units.Count > 0) { units[^1] += c; continue; }
                int p = Neighbour(s, i, -1), n = Neighbour(s, i, +1);
                bool joinPrev = p >= 0 && JoinsForward(s[p]) && Joins(c);
                if (c == Lam && n >= 0 && LamAlef.TryGetValue(s[n], out var lig))
                {
                    units.Add(lig[joinPrev ? 1 : 0] + s.Substring(i + 1, n - i - 1)); // keep marks between lam and alef
                    i = n;
                    continue;
                }
                if (!Forms.TryGetValue(c, out var f)) { units.Add(c.ToString()); continue; }
                bool joinNext = n >= 0 && JoinsForward(c) && Joins(s[n]);
                units.Add(f[joinPrev ? (joinNext ? 3 : 1) : (joinNext ? 2 : 0)].ToString());
            }

            // Visual order for left-to-right drawing.
            units.Reverse();
            return string.Concat(units);
        }

        static bool IsTashkeel(char c) => c >= '\u064B' && c <= '\u0652';
        static bool Joins(char c) => Forms.TryGetValue(c, out var f) && f.Count >= 2;
        static bool JoinsForward(char c) => Forms.TryGetValue(c, out var f) && f.Count == 4;

        static int Neighbour(string s, int i, int dir)
        {
            int j = i + dir;
            while (j >= 0 && j < s.Length && IsTashkeel(s[j])) j += dir;
            return j >= 0 && j < s.Length ? j : -1;
        }
    }
}
