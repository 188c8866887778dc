/*
 * Holds one field value as text together with a type shortcut, and decides whether the text is
 * valid for that type. The static constructor builds the shared regular expressions once. The
 * static is_valid switches on the shortcut and applies a regex, a fixed word list or a number
 * parse; the instance is_valid applies it to the stored pair. Some cases consult
 * ParseManagers.theDatabase and ManagerValuesEnum, so those must be ready before such values are
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace MasterMapper
{
    public class dataElement
    {
        static Regex regex_AS, regex_N_SP, regex_N_0, regex_A, regex_NCM, regex_SID, regex_N_NV, regex_N_0_000, regex_OtherXIDorSpeciesName, regex_H;
        static Regex regex_index, regex_group_length, regex_factoroffset, regex_bitfield, regex_enum_read, regex_errorvalue;

        // The type shortcuts, one letter each; UserControl_Input shows the input of that letter.
        public const string IntegerType = "I", Primary_IDField = "i", Foreign_IDField = "W", RealType = "F",
            AnalogMeasurement = "A", LogicalMeasurement = "L", Bitmask = "B", YesNoDataType = "b", Disabled = "D",
            GroupLength = "G", DataType = "T", Endianness = "E", FactorOffset = "f", StringType = "S",
            IPAddress = "P", FunctionCodeRead = "C", FunctionCodeWrite = "c", ErrorValue = "e",
            HiLoBytesRead = "H", EnumRead = "N";
        public const string tp_indexable = Primary_IDField;

        static dataElement()
        {
            // A letter, then letters or digits, each optionally preceded by one of "/ .,:-" or a
            // bracket. Only the end is anchored, so IsMatch succeeds when just a tail of the text
            // fits; for example, "1ab" matches through "ab".
            regex_AS = new Regex("[a-zA-Z](([/ .,:-]|(?!-[/ ])[()])?[a-zA-Z0-9])*$");
            // Empty text, a lone 0, or a signed decimal with an optional fraction and exponent,
            // such as -1.5e3 or .25.
            regex_N_SP = new Regex("((^((?![GI])[0])?$)|([+-]?((0|[1-9][0-9]*)([.][0-9]+)?|([.][0-9]+))([eE][+-]?[0-9]+)?$))");
            // A signed number such as 12.5 or 3E-4, optionally preceded by a "{text,}" group and
            // followed by a "{,text}" group.
            regex_N_0 = new Regex("^[-+]?({[^,{}]+,}?)?([0-9]*[.])?([0-9](?=[^,}]+,}))*[0-9]+([Ee][+-]?[0-9]+)?({,[^,{}]+})?$");
            // Any text on a single line, empty text included.
            regex_A = new Regex("^.*$");
            regex_NCM = new Regex("^[+-]?[0-9]+(,[0-9]+)*$");
            regex_SID = new Regex("^[a-zA-Z]+$");
            regex_N_NV = new Regex("^((NV)|(((-[0-9])|[0-9])[0-9]*)?)$");

            // A time with hours 00 to 23, minutes, and optional seconds and fraction, for example
            // 23:59:59.5.
            regex_N_0_000 = new Regex(@"^([01][0-9]|2[0-3]):(([0-5][0-9])(:([0-5][0-9])(\.([0-9])+)?)?|24:00(:00(\.0+)?)?)$");
            regex_OtherXIDorSpeciesName = new Regex(@"^[a-zA-Z]+([ -][a-zA-Z]+)*$");

            regex_index = new Regex(@"^\.[0-9]+$");
            regex_group_length = new Regex(@"^(\+?[0-9]+|NUL\S*)$");
            regex_factoroffset = new Regex(@"^F-?(.*)O[+-](.*)$");
            // Sixteen slots, each "_" alone or "_" followed by a five-character code.
            regex_bitfield = new Regex(@"^(_([^_\s]{5})?){16}$");
            // Like the bitfield form, but a filled slot holds an integer, a colon and a
            // five-character code, for example "_-1:abcde".
            regex_enum_read = new Regex(@"^(_(-?[0-9]+:[^_\s]{5})?){16}$");
            regex_errorvalue = new Regex(@"^[0-9]*$");

            // Each piece reads "(", up to two offsets ending in a comma such as "+5.30,", then ":
            // H" with an axis letter c, x, y or z and a nonzero number, ", D" likewise, ",
            // Fregxyz=" with a number, and ")". Pieces may be joined by "&". For example,
            // "(+5.30,: Hx=2, Dy=0.5, Fregxyz=1)" matches, while "Hx=0" fails.
            regex_H = new Regex(@"^\(((([+-][0-5]?[0-9])(.[0-5]?[0-9]){0,3}),){0,2}: H[cxyz]=[-]?(([1-9][0-9]*(\.[0-9]+)?)|(0*\.[0-9]*[1-9][0-9]*)), D[cxyz]=[-]?(([1-9][0-9]*(\.[0-9]+)?)|(0*\.[0-9]*[1-9][0-9]*)), F(regxyz)=[-]?(([1-9][0-9]*(\.[0-9]+)?)|(0*\.[0-9]*[1-9][0-9]*))\)(&\(((([+-][0-5]?[0-9])(.[0-5]?[0-9]){0,3}),){0,2}: H[cxyz]=[-]?(([1-9][0-9]*(\.[0-9]+)?)|(0*\.[0-9]*[1-9][0-9]*)), D[cxyz]=[-]?(([1-9][0-9]*(\.[0-9]+)?)|(0*\.[0-9]*[1-9][0-9]*)), F(regxyz)=[-]?(([1-9][0-9]*(\.[0-9]+)?)|(0*\.[0-9]*[1-9][0-9]*))\))*$");

            // The letters of all type shortcuts: a type selector shows each kind whose letter it
            // holds.
            allDataElementTypes = IntegerType + Primary_IDField + Foreign_IDField + RealType + AnalogMeasurement + LogicalMeasurement + Bitmask + YesNoDataType + Disabled + GroupLength
                + DataType + Endianness + FactorOffset + StringType + IPAddress + FunctionCodeRead + FunctionCodeWrite + ErrorValue + HiLoBytesRead + EnumRead;
        }

        public string value { get; set; }
        /// <summary>
        /// Any parse failure yields 0: "12" gives 12, while "1.5", an overflow or a null value give
        /// 0, so 0 can also mean the text was unreadable.
        /// </summary>
        public int value_asInt { get { int ret = 0; try { ret = int.Parse(value); } catch (Exception) { } return ret; } }

        public string type_shortcut { get; set; }

        public dataElement(string _value, string _type_shortcut)
        {
            value = _value;
            type_shortcut = _type_shortcut;
        }

        /// <summary>
        /// Accepts both the one-letter shortcuts and longer format names; an unknown shortcut
        /// returns false. A null txt gives false in the word-list and parse cases, but throws in
        /// the regex and length cases.
        /// </summary>
        public static bool is_valid(string _shortcut, string txt)
        {
            switch (_shortcut)
            {
                case "N_j": return ((txt == "NV") || (txt == "NaN") || (txt == "unknown") || (txt == "latest known") || (txt == "most recent"));
                case "SE_Ha": return ((txt == "yes") || (txt == "no"));
                case "A_1": return regex_AS.IsMatch(txt);
                case "A_3": return regex_SID.IsMatch(txt);
                case "S":
                case "register":
                case "A_11": return regex_A.IsMatch(txt);
                // Anything int.Parse reads under the current culture passes. " -42 " is valid,
                // because a sign and surrounding spaces are allowed, while "4.0" and "3000000000"
                // fail.
                case "I":
                case "yesno":
                    {
                        try
                        {
                            int.Parse(txt);
                            return true;
                        }
                        catch (Exception) { return false; }
                    }
                case "A_a": return regex_OtherXIDorSpeciesName.IsMatch(txt);
                case "F":
                case "N_0.00000000000001": return regex_N_0.IsMatch(txt);
                case "31d,12m,YYYY": return ((txt == "most recent") || (txt == "latest known"));

                case "P":
                case "N,hh:mm": return regex_N_SP.IsMatch(txt);
                case "N,hh:mm:ss":
                    {
                        if ((txt == "latest known") || (txt == "most recent"))
                            return true;
                        // The hourly phrase counts only while ParseManagers.support_FC_6 is true.
                        return (txt == "latest known (hourly resolution)") && ParseManagers.support_FC_6;
                    }

                case "N,GMT±hh:mm": { return (txt == "unknown"); }
                case "N,ISO 8601": { return ((txt == "unknown") || (txt == "latest known")); }

                case "N,dec_deg":
                    {
                        return regex_N_NV.IsMatch(txt);
                    }
                case "{N,dec_deg}": return txt != null;
                case "N,NCM": return regex_NCM.IsMatch(txt);
                case "N,hh:mm:ss.s": return regex_N_0_000.IsMatch(txt);

                case "{dddmm.mmm}(_N,NV)":
                    {
                        // Empty text is allowed. Otherwise, anything double.Parse reads under the
                        // current culture passes, such as 12.5 or 1e3.
                        if (txt == "")
                            return true;
                        double ret = 0;
                        try
                        {
                            ret = double.Parse(txt);
                            return true;
                        }
                        catch (Exception) { }
                        return false;
                    }
                case "H":
                    {
                        List<string> temp1, temp2;
                        return type_H_extract(txt, out temp1, out temp2);
                    }
                case "AS, {dddmm.mmm}(_N,NV)":
                    {
                        if (regex_AS.IsMatch(txt) && txt.Length > 2)
                        {
                            // The code is taken from the third character on, after a two-letter
                            // prefix, and must exist in the loaded table; shorter text has no code.
                            string index = txt.Substring(2);
                            // This depends on findDescript putting "not available" in slot 0 for a
                            // missing code. A stored record whose main text is that same string
                            // would also count as missing.
                            if (ParseManagers.theDatabase.findDescript(index)[0] != "not available")
                                return true;
                        }
                        return false;
                    }
                case "i":
                case "W": return regex_index.IsMatch(txt);
                // A and L: a 7-character code whose characters 3 to 7 name an entry of the list.
                case "A": return txt.Length == 7 && ManagerValuesEnum.AMInfoFromFILE(txt.Substring(2)).nameForFILE != ManagerValuesEnum.Info_invalid.nameForFILE;
                case "L": return txt.Length == 7 && ManagerValuesEnum.LMInfoFromFILE(txt.Substring(2)).nameForFILE != ManagerValuesEnum.Info_invalid.nameForFILE;
                // Sixteen slots of one or six characters give a length from 16 to 96; sixteen bare
                // underscores is the shortest valid mask.
                case "B": return regex_bitfield.IsMatch(txt);
                case "b":
                case "A/L": return ((txt == "A") || (txt == "L"));
                case "D": return txt == "---";
                case "G":
                case "group_length": return regex_group_length.IsMatch(txt);
                case "T":
                // Spellings must match exactly, including "16bit_unsigned" without the underscore
                // after 16.
                case "DataTypes": return ((txt == "8_bit_unsigned") || (txt == "8_bit_signed") || (txt == "16bit_unsigned") || (txt == "16_bit_signed") || (txt == "BYTE"));
                case "E":
                case "Endianness": return ((txt == "Big_Endian") || (txt == "Little_Endian"));
                case "f":
                    {
                        // The factor may also be "(none)"; both numbers follow the float rule.
                        Match parts = regex_factoroffset.Match(txt);
                        // The signs sit outside the captured groups, so "F-2.5O-1" checks "2.5"
                        // and "1". "F(none)O+3" passes through the "(none)" branch.
                        return parts.Success && (parts.Groups[1].Value == "(none)" || is_valid(RealType, parts.Groups[1].Value)) && is_valid(RealType, parts.Groups[2].Value);
                    }
                case "C":
                case "functioncoderead": return ((txt == "03") || (txt == "06"));
                case "c":
                case "functioncodewrite": return ((txt == "06") || (txt == "10") || (txt == "0F"));
                case "e":
                case "errorvalue": return regex_errorvalue.IsMatch(txt);
                case "N":
                case "enum_read": return regex_enum_read.IsMatch(txt);
                default: break;
            }
            return false;
        }

        public bool is_valid()
        {
            return is_valid(type_shortcut, value);
        }

        public override string ToString()
        {
            return value;
        }

        /// <summary>
        /// The out lists are created first, so a caller gets lists even on failure; they then hold
        /// only the pieces before the failing one. Empty pieces are dropped, so empty text yields
        /// no pieces and returns true with empty lists.
        /// </summary>
        public static bool type_H_extract(string txt, out List<string> masks, out List<string> targets)
        {
            masks = new List<string>();
            targets = new List<string>();


            var separeted = txt.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries); //in typeH data elements are separeted by '&'

            foreach (var s in separeted)
            {
                if (!regex_H.IsMatch(s))
                    return false;

                // regex_H is anchored at both ends, so Replace swaps the whole piece for one
                // group's text. The mask is the last text captured by group 2, and the target that
                // of group 7.
                string mask = regex_H.Replace(s, @"$2");
                masks.Add(mask);
                string target = regex_H.Replace(s, @"$7");

                // regex_A accepts any one-line text, so this test passes for every target taken
                // from a matching piece.
                if (regex_AS.IsMatch(target) || regex_A.IsMatch(target))
                {
                    targets.Add(target);
                }
                else
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Built in the static constructor from the twenty shortcut letters, giving
        /// "IiWFALBbDGTEfSPCceHN". Letter case matters, so "I" and "i" are different types.
        /// </summary>
        public static string allDataElementTypes;
    }
}
