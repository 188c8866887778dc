/*
 * Holds a rate group, a number and a rate, read from and written to a "rate_group <number> <rate>"
 * line. parse checks the number as an integer and tries three formats for the rate. Write produces
 * the same three-token line. CheckValidity looks only at the rate and requires it to lie between
 * 0.1 and 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;


namespace MasterMapper {
    public class data_RATEGROUP:data_base {
        dataElement _Number;
        dataElement _Rate;

        public dataElement Number { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Number; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Number = value; } }
        public dataElement Rate   { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Rate;   } [MethodImpl(MethodImplOptions.NoInlining)] set { _Rate   = value; } }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public data_RATEGROUP()
        {

            Number =    new dataElement("0",   Properties.Settings.Default.element_int);
            // The default rate "0.1" sits at the lower bound that CheckValidity enforces.
            Rate =      new dataElement("0.1",   Properties.Settings.Default.element_time);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string parse(string line, out data_RATEGROUP data, out bool valid)
        {
            valid = false;
            data = new data_RATEGROUP();
            string[] line_parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Only lines of exactly three tokens starting with "rate_group", such as "rate_group 2
            // 0.5", are parsed; any other line returns "" with valid false.
            if (line_parts.Count() == 3 && line_parts[0] == "rate_group") {
                if (dataElement.is_valid(Properties.Settings.Default.element_int, line_parts[1])) {
                    data.Number = new dataElement(line_parts[1], Properties.Settings.Default.element_int);
                } else {  
                    return "Error parsing rate_group number";
                }


                // The first format that validates is the one stored with the rate, so branch order
                // matters for a token that fits more than one.
                if (dataElement.is_valid(Properties.Settings.Default.element_time, line_parts[2])) {
                    data.Rate = new dataElement(line_parts[2], Properties.Settings.Default.element_time);
                } else if (dataElement.is_valid(Properties.Settings.Default.element_choice_second, line_parts[2])) {
                    data.Rate = new dataElement(line_parts[2], Properties.Settings.Default.element_choice_second);
                } else if (dataElement.is_valid(Properties.Settings.Default.element_choice_num, line_parts[2])) {
                    data.Rate = new dataElement(line_parts[2], Properties.Settings.Default.element_choice_num);
                }else {  
                    return "Error parsing rate_group number";
                }

                valid = true;
                return "";
            }

            return "";
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string Write()
        {
            // The output is the three-token form that parse accepts.
            return "rate_group " + Number.value + " " + Rate.value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<string> CheckValidity(out Dictionary<string, bool> validity)
        {
            List<string> errors = new List<string>();
            validity = new Dictionary<string, bool>();

            // Number is not checked here; only Rate gets the generic check and the 0.1 to 100
            // range check.
            _addError_generic(errors, ref validity, Rate, "Rate_group Rate");

            _addError_OutOfRange(errors, ref validity, Rate, "Rate_group Rate", 0.1, 100);

            return errors;
        }
    }


}
