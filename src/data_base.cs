/*
 * Base for map entries: it keeps a status flag and helpers that check one dataElement and record
 * the outcome in an error list and a name-to-validity map. Here Write returns an empty string and
 * CheckValidity returns null, so ToString gives "" unless Write is overridden. In the validity
 * map, a name set to false stays false, because true is written only for a name not yet present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace MasterMapper
{
    public class data_base
    {
        /// <summary>
        /// Static, so one delegate is shared by every instance; invoking it while unset throws
        /// NullReferenceException.
        /// </summary>
        public static Func<int, int[]> Callback_from_data_base;
        public bool IsOK { get; set; }
        public data_base()
        {
            IsOK = true;
        }

        /// <summary>
        /// "O" while IsOK is true, otherwise "M".
        /// </summary>
        public string Statusflag { get { if (IsOK) { return "O"; } else { return "M"; } } }

        public virtual string Write()
        {
            return "";
        }

        // A list row shows the entry's map file line.
        public override string ToString()
        {
            return Write();
        }

        public virtual List<string> CheckValidity(out Dictionary<string, bool> validity)
        {
            validity = null;
            return null;
        }

        /// <summary>
        /// validity must not be null, because the indexer on a null map throws.
        /// </summary>
        public void _addError_generic(List<string> errorlist, ref Dictionary<string, bool> validity, dataElement element, string name)
        {
            if (element.is_valid())
            {
                if (!validity.ContainsKey(name))
                    validity[name] = true;
            }
            else
            {
                errorlist.Add("The value for " + name + " is invalid");
                validity[name] = false;
            }
        }


        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed.")]
        public void _addError_OutOfRange(List<string> errorlist, ref Dictionary<string, bool> validity, dataElement element, string name, double minimum, double maximum)
        {
            bool is_invalid = false;


            // Only the float, integer and dotted shortcuts are range-checked; values of any other
            // type are never flagged here.
            switch (element.type_shortcut)
            {

                case "F":
                case "N_0.00000000000001":

                    double tmp_n = 0.0;

                    // Text that does not parse is left at 0.0 and checked as 0. A bad value
                    // therefore passes a range such as [-1,1] but fails [1,10].
                    try { tmp_n = double.Parse(element.value, System.Globalization.CultureInfo.InvariantCulture); }
                    catch { }

                    is_invalid = tmp_n < minimum || tmp_n > maximum;
                    break;
                case "I":
                case "yesno":
                    is_invalid = element.value_asInt < minimum || element.value_asInt > maximum;
                    break;
                case "P":
                case "N,hh:mm":
                    string[] tmp = element.value.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        var tmp_int = int.Parse(tmp[0]);
                        is_invalid |= tmp_int < minimum || tmp_int > maximum;
                        tmp_int = int.Parse(tmp[1]);
                        is_invalid |= tmp_int < minimum || tmp_int > maximum;
                        tmp_int = int.Parse(tmp[2]);
                        is_invalid |= tmp_int < minimum || tmp_int > maximum;
                        tmp_int = int.Parse(tmp[3]);
                        is_invalid |= tmp_int < minimum || tmp_int > maximum;
                    }
                    catch (Exception)
                    {
                        is_invalid = true;
                    }
                    break;

            }

            if (is_invalid)
            {
                // minimum and maximum are formatted with the current culture.
                errorlist.Add("The value for " + name + " is out of range of [" + minimum.ToString() + "," + maximum.ToString() + "]");
                validity[name] = false;
            }
            else
            {
                if (!validity.ContainsKey(name))
                    validity[name] = true;
            }

        }
    }
}
