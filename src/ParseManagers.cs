/*
 * Builds the manager lists and capability flags that the rest of the mapper reads, all from files
 * unpacked by ManagerArchive.Extract, which must have run first. Init loads the database and reads
 * the AM and LM list files into description texts. It then parses the manager info line for the
 * port count, per-instance numbers and supported function codes. From those numbers it filters the
 * writeable AM and LM entries, and finally it collects the indexed register texts with their
 * descriptions. The lists are replaced on each Init, while the support flags keep earlier values
 * unless the info line sets them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace MasterMapper
{
    /// <summary>
    /// Static Class to parse different Manager texts
    /// and return the relevant informations
    /// </summary>
    public static class ParseManagers
    {
        // the lists with the bare names
        public static List<string> AMtexts;
        public static List<string> LMtexts;

        // the lists with the bare names of the writeable registers
        public static List<string> AMtexts_writeable;
        public static List<string> LMtexts_writeable;

        // the list with the bare names AND the added descriptions, used for the manual copy/paste process
        public static List<string> Indices_M_W_withText;

        // the database...
        public static Database theDatabase;

        // local stuff
        private static int numberOfPorts = 0;
        /// <summary>
        /// Filled in the order the items appear in the info line, so Init pairs the i-th AMB with
        /// the i-th AM number and the i-th LM with the i-th LMW number.
        /// </summary>
        private static List<int> LMnumbers; // list with all (potential) LM numbers
        private static List<int> LMWnumbers; // list with all (potential) LMW numbers
        private static List<int> AMnumbers; // list with all (potential) AM numbers
        private static List<int> AMBnumbers; // list with all (potential) AMB numbers

        // interface variables:
        // FCs the firmware is supporting
        public static bool support_FC_3 = true;
        public static bool support_FC_4 = true;
        public static bool support_FC_5 = true;
        public static bool support_FC_6 = false;
        public static bool support_FC_16 = true;
        public static bool support_Errorvalue = false;
        public static bool support_Bitgroup_read = false;
        public static bool support_Enum_read = false;

        // Callback functions if mapping has changed (as this informations are .M_ only available after combining)
        public static Func<bool, bool> Callback_Set_support_Errorvalue = null;
        public static Func<bool, bool> Callback_Set_support_Bitgroup_read = null;
        public static Func<bool, bool> Callback_Set_support_Enum_read = null;
        /// <summary>
        /// Callback to return the number of ports of the current mapping
        /// </summary>
        public static int Action_GetNumberOfPorts(int dummy)
        {
            // The int argument is ignored, which lets this method stand as a Func<int, int>. The
            // value is whatever the last Init set, including the forced 1 from reducePorts.
            return numberOfPorts;
        }

        /// <summary>
        /// Get all texts from this file that begin with INDEX_M_REGISTER
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static List<string> getM_NumberedFile(string filename)
        {
            List<string> returnlist = new List<string>();

            using (StreamReader stream = new StreamReader(File.OpenRead(filename)))
            {
                while (!stream.EndOfStream)
                {
                    string line = stream.ReadLine();
                    // All four constant markers must appear, and the line must also begin
                    // literally with INDEX_M_REGISTER for the regex below to match; otherwise it
                    // is skipped.
                    if (line.StartsWith(MasterMapper.Constants.PN_ModbusIndex_Prefix) &&
                        line.Contains(MasterMapper.Constants.PN_Connector) && 
                        line.Contains(MasterMapper.Constants.PN_ManagerSuffix) &&
                        line.Contains(MasterMapper.Constants.PN_Register_Mapping_Prefix))
                    // INDEX_M_REGISTER*V(index connector manager:{PVD, PID}) = ...
                    {
                        // The greedy pattern removes everything up to the last opening
                        // parenthesis, so a line shaped as INDEX_M_REGISTER1V(abc) = x leaves abc)
                        // = x, which is the text later looked up in the database.
                        Regex rgx = new Regex(@"^INDEX_M_REGISTER.*\(");
                        if (rgx.IsMatch(line))
                        {
                            returnlist.Add(rgx.Replace(line, ""));
                        }
                    }
                }
            }
            return returnlist;
        }

        /// <summary>
        /// Get all texts from this file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static List<string> getManagerListfile(string filename, Database theDatabase)
        {
            List<string> returnlist = new List<string>();

            using (StreamReader stream = new StreamReader(File.OpenRead(filename)))
            {
                while (!stream.EndOfStream)
                {
                    // Lines are trimmed and blank ones skipped. Each stored text is the first
                    // element of the database lookup for one non-empty line, not the raw line
                    // itself.
                    string line = stream.ReadLine().Trim();
                    if (line != "") // skip empty lines
                    {
                        // Search the description for this glitem
                        string[] descript = theDatabase.findDescript(line); // search the description for this mapable source
                        returnlist.Add(descript[0]); // write the description to the list
                    }
                }
            }
            return returnlist;
        }





        /// <summary>
        /// read the 'managers_info.txt' and store the numbers
        /// </summary>
        /// <returns></returns>
        private static bool setM_NumbersAndFCs(string filename)
        {
            bool returnValue = false;
            try
            {
                using (StreamReader stream = new StreamReader(File.OpenRead(filename)))
                {
                    while (!stream.EndOfStream)
                    {
                        string line = stream.ReadLine().Trim();
                        // Every prefixed line clears the four number lists, so with several such
                        // lines only the last one's instance numbers survive. The port count and
                        // flags keep any value an earlier line set that this one omits.
                        if (line.StartsWith(MasterMapper.Constants.PN_ManagerInfoFile_Prefix))
                        {
                            // COMINST_LM and COMINST_AM need a space right after the name, so they
                            // do not match COMINST_LMW or COMINST_AMB items.
                            Regex Nummber_rgx = new Regex(@"NUMBER_PORTS (\d+)");
                            Regex LMNummber_rgx = new Regex(@"COMINST_LM (\d+)");
                            Regex LMWNummber_rgx = new Regex(@"COMINST_LMW (\d+)");
                            Regex AMNummber_rgx = new Regex(@"COMINST_AM (\d+)");
                            Regex AMBNummber_rgx = new Regex(@"COMINST_AMB (\d+)");
                            Regex InfoFC_rgx = new Regex(@" *SUPPORTED_FC \{([0-9;]*)\}");
                            Regex InfoErrorvalue_rgx = new Regex(@" *ERRORVALUE_SUPPORT \{([a-zA-Z0,1]*)\}");
                            Regex InfoBitgroupRead_rgx = new Regex(@" *BITGROUPREAD_SUPPORT \{([a-zA-Z0,1]*)\}");
                            Regex InfoEnumRead_rgx = new Regex(@" *ENUMREAD_SUPPORT \{([a-zA-Z0,1]*)\}");

                            LMnumbers = new List<int>();
                            LMWnumbers = new List<int>();
                            AMnumbers = new List<int>();
                            AMBnumbers = new List<int>();

                            // this parsing takes care of the order of modules
                            var textitems = line.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var textitems_raw in textitems)
                            {
                                var thisitem = textitems_raw.Trim();
                                if (Nummber_rgx.IsMatch(thisitem))
                                {
                                    // Replace swaps only the matched part for the digits, so
                                    // NUMBER_PORTS 8 yields 8. Extra text around the match is
                                    // kept, which makes Int32.Parse throw, and the catch below
                                    // turns that into a false result.
                                    numberOfPorts = Int32.Parse(Nummber_rgx.Replace(thisitem, "$1"));
                                }
                                else if (LMNummber_rgx.IsMatch(thisitem))
                                {
                                    LMnumbers.Add(Int32.Parse(LMNummber_rgx.Replace(thisitem, "$1")));
                                }
                                else if (LMWNummber_rgx.IsMatch(thisitem))
                                {
                                    LMWnumbers.Add(Int32.Parse(LMWNummber_rgx.Replace(thisitem, "$1")));
                                }
                                else if (AMNummber_rgx.IsMatch(thisitem))
                                {
                                    AMnumbers.Add(Int32.Parse(AMNummber_rgx.Replace(thisitem, "$1")));
                                }
                                else if (AMBNummber_rgx.IsMatch(thisitem))
                                {
                                    AMBnumbers.Add(Int32.Parse(AMBNummber_rgx.Replace(thisitem, "$1")));
                                }
                                else if (InfoFC_rgx.IsMatch(thisitem))
                                {
                                    // extract the FC options:
                                    string parser = InfoFC_rgx.Replace(thisitem, "$1");
                                    // An item SUPPORTED_FC {3;4;16} sets FC 3, 4 and 16 to true
                                    // and FC 5 and 6 to false. An empty brace pair clears all
                                    // five.
                                    string[] FCoptions = parser.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    support_FC_3 = FCoptions.Contains("3");
                                    support_FC_4 = FCoptions.Contains("4");
                                    support_FC_5 = FCoptions.Contains("5");
                                    support_FC_6 = FCoptions.Contains("6");
                                    support_FC_16 = FCoptions.Contains("16");
                                }
                                else if (InfoErrorvalue_rgx.IsMatch(thisitem))
                                {
                                    // Only a value of exactly 1 turns the feature on; 0 or any
                                    // letters turn it off.
                                    support_Errorvalue = (InfoErrorvalue_rgx.Replace(thisitem, "$1") == "1");
                                    // callback
                                    if (Callback_Set_support_Errorvalue != null)
                                    { Callback_Set_support_Errorvalue(support_Errorvalue); }
                                }
                                else if (InfoBitgroupRead_rgx.IsMatch(thisitem))
                                {
                                    support_Bitgroup_read = (InfoBitgroupRead_rgx.Replace(thisitem, "$1") == "1");
                                    // callback
                                    if (Callback_Set_support_Bitgroup_read != null)
                                    { Callback_Set_support_Bitgroup_read(support_Bitgroup_read); }
                                }
                                else if (InfoEnumRead_rgx.IsMatch(thisitem))
                                {
                                    support_Enum_read = (InfoEnumRead_rgx.Replace(thisitem, "$1") == "1");
                                    // callback
                                    if (Callback_Set_support_Enum_read != null)
                                    { Callback_Set_support_Enum_read(support_Enum_read); }
                                }
                            }
                            // Becomes true after the first prefixed line is fully parsed and stays
                            // true even if a later one throws. A file without such a line, or one
                            // that fails on the first, returns false.
                            returnValue = true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return returnValue;
        }


        public static bool Init(bool reducePorts)
        {
            bool returnValue = true;
            // The database and list files come from the extracted Universal and Universal_Z
            // folders. Unlike the info file parsing, errors from reading them are not caught and
            // escape Init.
            theDatabase = new Database(Path.Combine(ManagerArchive.GetUniversalFolder(), MasterMapper.Constants.Filename_Database));
            AMtexts = getManagerListfile(Path.Combine(ManagerArchive.GetUniversal_ZFolder(), MasterMapper.Constants.Filename_AMlist), theDatabase);
            LMtexts = getManagerListfile(Path.Combine(ManagerArchive.GetUniversal_ZFolder(), MasterMapper.Constants.Filename_LMlist), theDatabase);
            // Only the info file parse feeds the result. When it fails, the writeable lists and
            // indexed texts stay as an earlier Init left them, or unset.
            returnValue &= setM_NumbersAndFCs(Path.Combine(ManagerArchive.GetUniversalFolder(), MasterMapper.Constants.Filename_ManagerInfoFile));
            if (returnValue) //only proceed if there were no errors
            {
                if (reducePorts) // if there is no manager the CI has no ports
                {
                    // Overrides whatever NUMBER_PORTS gave, so Action_GetNumberOfPorts reports 1.
                    numberOfPorts = 1; // We need one (at least)
                }
                // Strips the three-digit instance number with the PID register prefix, and any text
                // after the item number, leaving the item number.
                Regex Product_Index_rgx = new Regex("^[0-9]{3}" + Regex.Escape(MasterMapper.Constants.PN_PIDRegister_Prefix) + "|[^0-9].*$");
                AMtexts_writeable = new List<string>();
                // The AM side uses the AMB number as the three-digit prefix and the AM number at
                // the same index as the highest allowed item, so AMnumbers must hold at least as
                // many items as AMBnumbers or the indexer throws. For AMB 2 and AM 5, entries
                // starting with 002 and the prefix are kept for items 1 to 5.
                for (int i = 0; i < AMBnumbers.Count; i++)
                {
                    int AMBnumber = AMBnumbers[i];
                    int AMnumber = AMnumbers[i];
                    string PID_prefix = AMBnumber.ToString("000") + MasterMapper.Constants.PN_PIDRegister_Prefix;

                    foreach (string entry in AMtexts)
                    {
                        if (entry.StartsWith(PID_prefix))
                        {
                            int glitemnumber = Int32.Parse(Product_Index_rgx.Replace(entry, ""));
                            // Item number 0 is never writeable; the range is 1 to the paired
                            // count, inclusive.
                            if ((glitemnumber > 0) && (glitemnumber <= AMnumber))
                            {
                                AMtexts_writeable.Add(entry);
                            }
                        }
                    }
                }

                LMtexts_writeable = new List<string>();
                // The LM side is the other way round: the LM number forms the prefix and the LMW
                // number at the same index limits the item, so LMWnumbers needs at least as many
                // items as LMnumbers.
                for (int i = 0; i < LMnumbers.Count; i++)
                {
                    int LMnumber = LMnumbers[i];
                    int LMWnumber = LMWnumbers[i];
                    string PID_prefix = LMnumber.ToString("000") + MasterMapper.Constants.PN_PIDRegister_Prefix;

                    foreach (string entry in LMtexts)
                    {
                        if (entry.StartsWith(PID_prefix))
                        {
                            int glitemnumber = Int32.Parse(Product_Index_rgx.Replace(entry, ""));
                            if ((glitemnumber > 0) && (glitemnumber <= LMWnumber))
                            {
                                LMtexts_writeable.Add(entry);
                            }
                        }
                    }
                }

                // read the indexed registers from the manager info file
                List<string> mTexts = getM_NumberedFile(Path.Combine(ManagerArchive.GetUniversalFolder(), MasterMapper.Constants.Filename_ManagerInfoFile));

                Indices_M_W_withText = new List<string>();
                foreach (var item in mTexts)
                {
                    // Each entry is the register text, a spaced colon, then the first description
                    // the database returns for it.
                    Indices_M_W_withText.Add(item + " : " + theDatabase.findDescript(item)[0]);
                }
            }
            return returnValue;
        }
    }
}
