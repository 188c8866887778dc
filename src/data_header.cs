/*
 * Reads and writes the bracketed header and footer lines of the map file. Regexes anchored with ^
 * and $ are compiled once in the static constructor. parse is called for each line, stores the
 * captured value in the matching field of the header passed by ref, and returns true only on the
 * footer line. write gives back the header as a list of lines, ending with the footer.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MasterMapper {
    public class data_header {
        static Regex regex_protocol;
        static Regex regex_version;
        static Regex regex_application;
        static Regex regex_handoff;
        static Regex regex_release;
        static Regex regex_comment;
        static Regex regex_sizes;
        static Regex regex_footer;

        public string protocol;
        public string version;
        public string application;
        public string handoff;
        public string release;
        public string comment;

        /// <summary>
        /// The four counts come from the map-size line and stay 0 until it is parsed; the string
        /// fields stay null until their lines are read.
        /// </summary>
        public int size_DEVICE;
        public int size_RATEGROUP;
        public int size_WRITE;
        public int size_READ;


        public data_header() {

            size_DEVICE = 0;
            size_RATEGROUP = 0;
            size_WRITE = 0;
            size_READ = 0;
        }


        /// <summary>
        /// All eight regexes are built once, before the first parse call; the \w+ captures accept
        /// only letters, digits and underscores, so values with spaces or dots do not match.
        /// </summary>
        static data_header() {
            regex_protocol    = new Regex(@"^\[\*\*\*_GALBETIA_MIB_MAP_FILE_\*\*\*\]$");
            regex_version     = new Regex(@"^\[\*\*\*_GALBETIA_MIB_MAP_FILE_VERSION_([\d]+\.[\d]+)_\*\*\*\]$");
            regex_application = new Regex(@"^\[\*\*\*_GALBETIA_APPLICATION_=_([\w]+)_\*\*\*\]$");
            regex_handoff     = new Regex(@"^\[\*\*\*_GALBETIA_MIB_MAP_FILE_HANDOFF_STRING_=_([\d]+)_\*\*\*\]$");
            regex_release     = new Regex(@"^\[\*\*\*_GALBETIA_VERSION_RELEASE_=_([\w]+)_\*\*\*\]$");
            regex_comment     = new Regex(@"^\[\*\*\*_GALBETIA_COMMENT_=_([\w]+)_\*\*\*\]$");
            regex_sizes       = new Regex(@"^\[\*\*\*_GALBETIA_MAP_SIZE_=_DEVICE\[([\d]+)\]_RATEGROUP\[([\d]+)\]_WRITE\[([\d]+)\]_READ\[([\d]+)\]_\*\*\*\]$");
            regex_footer      = new Regex(@"^\[\*\*\*_GALBETIA_DOCUMENT_DATA_END_\*\*\*\]$");
        }



        /// <summary>
        /// Each call looks at one line and fills at most one field; a line that matches no pattern
        /// changes nothing and returns false.
        /// </summary>
        public static bool parse(string line, ref data_header header) {

            bool end_of_file = false;

    
            if (regex_protocol.IsMatch(line)) {
                header.protocol = regex_protocol.Replace(line, "$1");


            } else if (regex_version.IsMatch(line)) {
                // Because the pattern spans the whole line, Replace with "$1" leaves only the
                // capture, so a version line ending in "_1.2_***]" yields "1.2".
                header.version = regex_version.Replace(line, "$1");


            } else if (regex_application.IsMatch(line)) {
                header.application = regex_application.Replace(line, "$1");


            } else if (regex_handoff.IsMatch(line)) {
                header.handoff = regex_handoff.Replace(line, "$1");


            } else if (regex_release.IsMatch(line)) {
                header.release = regex_release.Replace(line, "$1");


            } else if (regex_handoff.IsMatch(line)) {
                header.handoff = regex_handoff.Replace(line, "$1");


            } else if (regex_comment.IsMatch(line)) {
                header.comment = regex_comment.Replace(line, "$1");


            } else if (regex_sizes.IsMatch(line)) {
                // Each Replace keeps one of the four captures; \d+ guarantees digits, but a run
                // too long for an int makes Int32.Parse throw OverflowException.
                header.size_DEVICE    = Int32.Parse(regex_sizes.Replace(line, "$1"));
                header.size_RATEGROUP = Int32.Parse(regex_sizes.Replace(line, "$2"));
                header.size_WRITE     = Int32.Parse(regex_sizes.Replace(line, "$3"));
                header.size_READ      = Int32.Parse(regex_sizes.Replace(line, "$4"));


            } else if (regex_footer.IsMatch(line)) {
                // Callers can stop reading at the footer line, the only case that returns true.
                end_of_file = true;
            }


            return end_of_file;
        }


        /// <summary>
        /// Fields that are still null are joined in as empty text; the sizes are written with
        /// ToString in the same order the sizes regex captures them.
        /// </summary>
        public List<String> write()
        {
            List<string> lines = new List<string>();

            lines.Add("[***_GALBETIA_MIB_MAP_FILE_***]" + protocol);
            lines.Add("[***_GALBETIA_MIB_MAP_FILE_VERSION_" + version + "_***]");
            lines.Add("[***_GALBETIA_APPLICATION_=_" + application + "_***]");
            lines.Add("[***_GALBETIA_MIB_MAP_FILE_HANDOFF_STRING_=_" + handoff + "_***]");
            lines.Add("[***_GALBETIA_VERSION_RELEASE_=_" + release + "_***]");
            lines.Add("[***_GALBETIA_COMMENT_=_" + comment + "_***]");
            lines.Add("[***_GALBETIA_MAP_SIZE_=_DEVICE[" + size_DEVICE.ToString() + "]_RATEGROUP[" + size_RATEGROUP.ToString() + "]"
                                     + "_WRITE[" + size_WRITE.ToString() + "]_READ[" + size_READ.ToString() + "]_***]");
            lines.Add("[***_GALBETIA_DOCUMENT_DATA_END_***]");


            return lines;
        }
    }

}
