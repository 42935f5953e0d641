// Replacement for the Arabic shaping plug-in: each Arabic letter takes its contextual presentation
// form (isolated, final, initial or medial; lam-alef as one ligature) and a line holding Arabic is
// reversed, so that a left-to-right text renderer draws it right to left. Other text is unchanged.
using System.Linq;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Number of presentation forms of each letter from U+0621 and from U+0641, in the order of
        // the Presentation Forms-B block that starts at U+FE80.
        const string Forms1 = "12222424244444222244444444", Forms2 = "4444444224";
        static readonly int[] count = new int[0x70], first = new int[0x70];

        static ArabicFixer()
        {
            int at = 0xFE80;
            foreach (var (from, forms) in new[] { (0x21, Forms1), (0x41, Forms2) })
                for (int i = 0; i < forms.Length; i++) { count[from + i] = forms[i] - '0'; first[from + i] = at; at += count[from + i]; }
        }

        static int Forms(char c) => c >= 0x0600 && c < 0x0670 ? count[c - 0x0600] : 0;
        static bool IsMark(char c) => c >= 0x064B && c <= 0x0652;
        static int LamAlef(char c) => "\u0622\u0623\u0625\u0627".IndexOf(c);

        public static string Fix(string str) =>
            str == null || !str.Any(c => Forms(c) > 0) ? str : string.Join("\n", str.Split('\n').Select(FixLine));

        static string FixLine(string line)
        {
            var shaped = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (Forms(c) == 0) { shaped.Append(c); continue; }
                int p = i - 1, n = i + 1;
                while (p >= 0 && IsMark(line[p])) p--;
                while (n < line.Length && IsMark(line[n])) n++;
                bool joinsBefore = p >= 0 && Forms(line[p]) == 4;
                if (c == '\u0644' && n < line.Length && LamAlef(line[n]) >= 0)
                {
                    shaped.Append((char)(0xFEF5 + 2 * LamAlef(line[n]) + (joinsBefore ? 1 : 0)));
                    i = n;
                    continue;
                }
                bool joinsAfter = Forms(c) == 4 && n < line.Length && Forms(line[n]) >= 2;
                int form = Forms(c) == 1 ? 0 : joinsBefore && joinsAfter ? 3 : joinsAfter ? 2 : joinsBefore ? 1 : 0;
                shaped.Append((char)(first[c - 0x0600] + form));
            }
            return new string(shaped.ToString().Reverse().ToArray());
        }
    }
}
