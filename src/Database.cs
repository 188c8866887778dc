/*
 * Loads a tagged text file of coded records into memory and looks them up by code. The constructor
 * reads one trimmed line at a time and keeps the latest code and texts in locals. When the CDATA
 * description line arrives, it stores all four texts under the code. findDescript returns a
 * record's texts or a fixed placeholder array. find_per_Descript_00_start lists the records whose
 * second text starts with a prefix.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace MasterMapper
{
    /// <summary>
    /// Pairs a record's code with its four stored texts, as returned by the prefix search.
    /// </summary>
    public class IndexAndText
    {
        public string index;
        public string[] text;
    }

    public class Database
    {
        /// <summary>
        /// Keyed by the code text exactly as read, so "7" and "07" are different keys.
        /// </summary>
        Dictionary<string, string[]> dictionary;

        [SuppressMessage( "Microsoft.Security", "CA2130:SecurityTransparentCodeShouldNotReferenceNonTransparentCode", Justification = "Reviewed."), SuppressMessage( "Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Reviewed.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Database(string filename)
        {
            dictionary=new Dictionary<string, string[]>();
            // These hold over the whole file and are never reset, so a record without one of the
            // tags reuses the text read for an earlier record.
            string index = "";
            string text_en_ch="";
            string text_en_uk="";
            string text_latin="";

            using StreamReader reader = new StreamReader(File.OpenRead(filename));
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                line=line.Trim();
                // The record's code line; the code is read between the open and close tags.
                if (line.StartsWith("<VALUE>"))
                {                
                    // Seven characters of opening tag are skipped and eight of closing tag
                    // removed. For example, "<VALUE>123</VALUE>" gives "123</VALUE>", and
                    // Remove(3) then leaves "123". A line too short for both tags makes Remove
                    // throw.
                    index = line.Substring(7); //skip '<VALUE>'
                    int len = index.Length;
                    index = index.Remove(len - 8);
                }
                if (line.StartsWith("<COD_DATAELEMENT"))
                {
                    string shortcut = line.Substring(6);
                    int len = shortcut.Length;
                    shortcut = shortcut.Remove(len - 7);
                }
                // The closing ">" in this test keeps the "<VALUE_DESCR_EN-CH_CDATA>" line, handled
                // below, from also matching here. The tag is 19 characters long and its closing
                // tag 20.
                if (line.StartsWith("<VALUE_DESCR_EN-CH>"))
                {
                    text_en_ch = line.Substring(19); //skip '<VALUE_DESCR_EN-CH>'
                    int len = text_en_ch.Length;
                    text_en_ch = text_en_ch.Remove(len - 20);
                }
                if (line.StartsWith("<VALUE_DESCR_EN-UK"))
                {
                    text_en_uk = line.Substring(19); //skip '<VALUE_DESCR_EN-UK>'
                    int len = text_en_uk.Length;
                    text_en_uk = text_en_uk.Remove(len - 20);
                }
                if (line.StartsWith("<VALUE_DESCR_LATIN"))
                {
                    text_latin = line.Substring(19); //skip '<VALUE_DESCR_LATIN>'
                    int len = text_latin.Length;
                    text_latin = text_latin.Remove(len - 20);
                }
                if (line.StartsWith("<VALUE_DESCR_EN-CH_CDATA"))
                {

                    // 25 is the length of the opening CDATA tag and 26 that of the closing one.
                    string index_text = line.Substring(25); //skip '<VALUE_DESCR_EN-CH_CDATA>'
                    int len = index_text.Length;
                    index_text = index_text.Remove(len - 26);
                    //replace the substitute characters by symbols
                    index_text=index_text.Replace("#128;", "€");
                    index_text=index_text.Replace("#152;", "˜");
                    index_text=index_text.Replace("#153;", "™");

                    int number;
                    // Only codes that parse as int are stored. The record is stored when its CDATA
                    // line is seen, so a record's other tags must come before that line. Add
                    // throws ArgumentException if a code appears twice.
                    if (int.TryParse(index, out number))
                    {
                        // Stored order is the main description, then the texts held in text_latin,
                        // text_en_uk and text_en_ch.
                        dictionary.Add(index, new string[] { index_text, text_latin, text_en_uk, text_en_ch });
                    }
                }
            }
            reader.Close();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] findDescript(string index)
        {
            string[] info;
            if (dictionary.TryGetValue(index, out info))
            {
                return info;
            }
            // This has the same four-slot shape as a stored record; callers test slot 0 against
            // "not available" to detect a missing code.
            return new string[] { "not available", "not available", "", "" };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IndexAndText> find_per_Descript_00_start(string stringstart)
        {
            List<IndexAndText> lis=new List<IndexAndText>();
            var ToSearch=stringstart.ToLower();

            // A prefix of zero or one character returns an empty list. Matching lower-cases both
            // sides and checks slot 1, the VALUE_DESCR_LATIN text, so "ab" finds a record whose
            // text starts with "Abc".
            if (stringstart.Length>1)
            {
                foreach (var entry in dictionary)
                {
                    if (entry.Value[1].ToLower().StartsWith(ToSearch))
                    {
                        lis.Add(new IndexAndText() { index = entry.Key, text = entry.Value});
                    }
                }
            }

            return lis;
        }

    }
}
