// Replacement of the third-party Persian text plug-in: turns text into the form it is drawn in.
namespace System.Collections
{
    public static class Fa
    {
        // Each letter and its isolated presentation form. The forms follow in the order
        // isolated, final, initial, medial; letters in TwoForm have only the first two.
        // Arabic ك and ي share the forms of Persian ک and ی.
        const string Letters = "آأؤإئابةتثجحخدذرزسشصضطظعغفقكلمنهويپچژکگی";
        const string Isolated = "\uFE81\uFE83\uFE85\uFE87\uFE89\uFE8D\uFE8F\uFE93\uFE95\uFE99"
            + "\uFE9D\uFEA1\uFEA5\uFEA9\uFEAB\uFEAD\uFEAF\uFEB1\uFEB5\uFEB9\uFEBD\uFEC1\uFEC5"
            + "\uFEC9\uFECD\uFED1\uFED5\uFB8E\uFEDD\uFEE1\uFEE5\uFEE9\uFEED\uFBFC\uFB56\uFB7A"
            + "\uFB8A\uFB8E\uFB92\uFBFC";

        // Letters that join only to the letter before them.
        const string TwoForm = "آأؤإاةدذرزوژ";

        public static string faConvert(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            int n = s.Length;
            char[] r = new char[n];
            for (int i = 0; i < n; i++)
            {
                char c = s[i];
                if (c >= '0' && c <= '9')
                {
                    c = (char)(c - '0' + '\u06F0');
                }
                int k = Letters.IndexOf(c);
                if (k >= 0)
                {
                    bool before = i > 0 && JoinsNext(s[i - 1]);
                    bool after = i + 1 < n && JoinsNext(c) && Letters.IndexOf(s[i + 1]) >= 0;
                    c = (char)(Isolated[k] + (before ? 1 : 0) + (after ? 2 : 0));
                }
                r[n - 1 - i] = c;
            }

            // The text is reversed for drawing; put each run of digits back in order.
            for (int i = 0; i < n; i++)
            {
                int j = i;
                while (j < n && char.IsDigit(r[j]))
                {
                    j++;
                }
                Array.Reverse(r, i, j - i);
                i = j;
            }
            return new string(r);
        }

        static bool JoinsNext(char c)
        {
            return Letters.IndexOf(c) >= 0 && TwoForm.IndexOf(c) < 0;
        }
    }
}
