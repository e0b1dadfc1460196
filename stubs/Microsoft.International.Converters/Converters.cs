// Stand-in for the Microsoft Visual Studio International Pack converters
// (Microsoft.International.Converters.PinYinConverter.ChineseChar and
// ...TraditionalChineseToSimplifiedConverter.ChineseConverter), which no package registry serves
// and whose converter calls Windows' LCMapString. The data is read at run time from the Unihan
// files of Debian's unicode-data package in /usr/share/unicode (Unihan_Readings.txt and
// Unihan_Variants.txt, plain or .bz2): the readings kMandarin, kHanyuPinlu, kXHC1983 and
// kHanyuPinyin give the pinyin, kSimplifiedVariant and kTraditionalVariant the conversion.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace Microsoft.International.Converters
{
    internal static class Unihan
    {
        const string Folder = "/usr/share/unicode";
        static Dictionary<char, List<string>> readings;
        static Dictionary<char, char> simplified, traditional;
        static readonly object gate = new object();
        static readonly string[] readingFields = { "kMandarin", "kHanyuPinlu", "kXHC1983", "kHanyuPinyin" };

        /// <summary>Each line of Unihan_name.txt (or .txt.bz2): code point, field, value.</summary>
        static IEnumerable<string[]> Lines(string name)
        {
            string path = Path.Combine(Folder, name + ".txt");
            Stream s = File.Exists(path) ? File.OpenRead(path) : (Stream)new BZip2InputStream(File.OpenRead(path + ".bz2"));
            using (StreamReader r = new StreamReader(s, Encoding.UTF8))
            {
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    if (!line.StartsWith("U+", StringComparison.Ordinal)) continue;
                    string[] f = line.Split('\t');
                    if (f.Length >= 3) yield return f;
                }
            }
        }

        /// <summary>"U+4E2D" to its char; code points beyond the BMP give null.</summary>
        static char? Char(string codePoint)
        {
            int cp = int.Parse(codePoint.Substring(2, codePoint.IndexOf('<') > 0 ? codePoint.IndexOf('<') - 2 : codePoint.Length - 2), NumberStyles.HexNumber);
            return cp <= 0xFFFF ? (char)cp : (char?)null;
        }

        public static Dictionary<char, List<string>> Readings
        {
            get
            {
                lock (gate)
                {
                    if (readings != null) return readings;
                    // readings per field first, so the field order (kMandarin first) sets the order
                    var byField = new Dictionary<char, List<string>[]>();
                    foreach (string[] f in Lines("Unihan_Readings"))
                    {
                        int index = Array.IndexOf(readingFields, f[1]);
                        char? c;
                        if (index < 0 || (c = Char(f[0])) == null) continue;
                        List<string>[] lists;
                        if (!byField.TryGetValue(c.Value, out lists)) byField[c.Value] = lists = new List<string>[readingFields.Length];
                        lists[index] = new List<string>();
                        foreach (string entry in f[2].Split(' '))
                        {
                            string e = entry.Substring(entry.IndexOf(':') + 1);
                            if (e.IndexOf('(') > 0) e = e.Substring(0, e.IndexOf('('));
                            foreach (string syllable in e.Split(',')) if (syllable.Length > 0) lists[index].Add(Numbered(syllable));
                        }
                    }
                    var all = new Dictionary<char, List<string>>();
                    foreach (var kv in byField)
                    {
                        List<string> list = new List<string>();
                        foreach (List<string> l in kv.Value)
                            if (l != null) foreach (string p in l) if (!list.Contains(p)) list.Add(p);
                        all[kv.Key] = list;
                    }
                    return readings = all;
                }
            }
        }

        /// <summary>A syllable with a tone mark to the upper-case, tone-numbered form: "zhōng" gives "ZHONG1", "lǜ" gives "LV4", "de" gives "DE5".</summary>
        static string Numbered(string syllable)
        {
            StringBuilder sb = new StringBuilder();
            int tone = 5;
            foreach (char ch in syllable.Normalize(NormalizationForm.FormD))
            {
                switch (ch)
                {
                    case '\u0304': tone = 1; break;
                    case '\u0301': tone = 2; break;
                    case '\u030C': tone = 3; break;
                    case '\u0300': tone = 4; break;
                    case '\u0308': if (sb.Length > 0 && char.ToUpperInvariant(sb[sb.Length - 1]) == 'U') sb[sb.Length - 1] = 'V'; break;
                    default: if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark) sb.Append(char.ToUpperInvariant(ch)); break;
                }
            }
            return sb.Append(tone).ToString();
        }

        static void LoadVariants()
        {
            lock (gate)
            {
                if (simplified != null) return;
                var s = new Dictionary<char, char>();
                var t = new Dictionary<char, char>();
                foreach (string[] f in Lines("Unihan_Variants"))
                {
                    Dictionary<char, char> map = f[1] == "kSimplifiedVariant" ? s : f[1] == "kTraditionalVariant" ? t : null;
                    char? from, to;
                    if (map == null || (from = Char(f[0])) == null || (to = Char(f[2].Split(' ')[0])) == null) continue;
                    map[from.Value] = to.Value;   // the first variant listed
                }
                traditional = t;
                simplified = s;
            }
        }

        public static Dictionary<char, char> Simplified { get { LoadVariants(); return simplified; } }
        public static Dictionary<char, char> Traditional { get { LoadVariants(); return traditional; } }
    }
}

namespace Microsoft.International.Converters.PinYinConverter
{
    /// <summary>A Chinese character and its pinyin readings.</summary>
    public class ChineseChar
    {
        readonly List<string> pinyins;

        /// <summary>Throws NotSupportedException for a character with no Mandarin reading.</summary>
        public ChineseChar(char ch)
        {
            if (!Unihan.Readings.TryGetValue(ch, out pinyins) || pinyins.Count == 0)
                throw new NotSupportedException("Not a Chinese character: " + ch);
            ChineseCharacter = ch;
        }

        public char ChineseCharacter { get; }
        public short PinyinCount { get { return (short)pinyins.Count; } }
        /// <summary>Readings in upper case with the tone number last ("ZHONG1"), the usual one first.</summary>
        public ReadOnlyCollection<string> Pinyins { get { return pinyins.AsReadOnly(); } }
    }
}

namespace Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter
{
    public enum ChineseConversionDirection { SimplifiedToTraditional, TraditionalToSimplified }

    /// <summary>Character-by-character Simplified/Traditional Chinese conversion.</summary>
    public static class ChineseConverter
    {
        public static string Convert(string text, ChineseConversionDirection direction)
        {
            if (text == null) return null;
            var map = direction == ChineseConversionDirection.TraditionalToSimplified ? Unihan.Simplified : Unihan.Traditional;
            char[] result = text.ToCharArray();
            for (int i = 0; i < result.Length; i++)
            {
                char to;
                if (map.TryGetValue(result[i], out to)) result[i] = to;
            }
            return new string(result);
        }
    }
}
