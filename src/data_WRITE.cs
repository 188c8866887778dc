using System;
using System.Collections.Generic;
using System.Linq;

namespace MasterMapper {
    /// <summary>
    /// One WRITE entry of the map file: the register at a device's Modbus address that is written
    /// at the rate of a rate group from a source, an AM or a bitfield of LMs.
    /// </summary>
    public class data_WRITE : data_base {

        public dataElement Grouplength { get; set; }
        public dataElement Ratenumber { get; set; }
        public dataElement Devicenumber { get; set; }
        public dataElement Modbusaddress { get; set; }
        public dataElement Datatype { get; set; }
        public dataElement Endianness { get; set; }
        public dataElement FunctionCode { get; set; }
        public dataElement FactorOffset { get; set; }
        public dataElement Source { get; set; }
        public dataElement Comment { get; set; }

        public data_WRITE()
            : base() {
            // Placeholder markers, as in data_READ: a new entry fails CheckValidity until set.
            Grouplength = new dataElement(Constants.false_identifier_Grouplength, Constants.type_dec);
            Ratenumber = new dataElement(Constants.false_identifier_Grouplength, Constants.type_dec);
            Devicenumber = new dataElement(Constants.false_identifier_Grouplength, Constants.type_dec);
            Modbusaddress = new dataElement(Constants.false_identifier_modbusadress, Constants.type_dec);
            Datatype = new dataElement(Constants.false_identifier_datatype, Constants.type_identifier);
            Endianness = new dataElement(Constants.false_identifier_Endianess, Constants.type_endianness);
            FunctionCode = new dataElement(Constants.false_identifier_functioncode, Constants.type_functioncode_write);
            FactorOffset = new dataElement(Constants.false_factoroffset, Constants.type_factoroffset);
            Source = new dataElement(Constants.false_target, Constants.type_hex);
            Comment = new dataElement("", Constants.type_comment);
        }

        /// <summary>
        /// Parses one WRITE line into data; returns a warning text when a field is bad, and "" with
        /// valid false when the line is no WRITE line. In test mode the function-code column is
        /// absent.
        /// </summary>
        public static string parse(string line, out data_WRITE data, out bool valid, bool testmode) {
            int test = testmode ? 1 : 0;
            valid = false;
            data = new data_WRITE();
            string[] elements = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (elements.Count() < 10 - test || elements[0] != Constants.identifier_WRITE) {
                return "";
            }

            int next = 1;
            bool ok = true;
            // Takes the next column with the first of the types that accepts it.
            dataElement column(dataElement fallback, params string[] types) {
                string token = elements[next++];
                foreach (string type in types) {
                    if (dataElement.is_valid(type, token)) {
                        return new dataElement(token, type);
                    }
                }
                ok = false;
                return fallback;
            }

            data.Grouplength = column(data.Grouplength, Constants.type_number);
            data.Ratenumber = column(data.Ratenumber, Constants.type_dec);
            data.Devicenumber = column(data.Devicenumber, Constants.type_dec);
            data.Modbusaddress = column(data.Modbusaddress, Constants.type_dec, Constants.type_hex);
            data.Datatype = column(data.Datatype, Constants.type_identifier);
            data.Endianness = column(data.Endianness, Constants.type_endianness);
            if (!testmode) {
                data.FunctionCode = column(data.FunctionCode, Constants.type_functioncode_write);
            }
            data.FactorOffset = column(data.FactorOffset, Constants.type_factoroffset);
            data.Source = column(data.Source, Constants.type_hex, Constants.type_flag);
            if (!ok) {
                return Constants.warning_invalid_value_type;
            }

            int commentstarter = line.IndexOf("//");
            if (elements.Count() > 10 - test && commentstarter >= 0) {
                data.Comment = new dataElement(line.Substring(commentstarter + 2), Constants.type_comment);
            }
            valid = true;
            return "";
        }

        public override string Write() {
            string write = Constants.identifier_WRITE + Constants.spacer + string.Join(Constants.spacer, new string[] {
                Grouplength.value, Ratenumber.value, Devicenumber.value, Modbusaddress.value, Datatype.value,
                Endianness.value, FunctionCode.value, FactorOffset.value, Source.value });
            if (Comment.value != "") {
                write += " //" + Comment.value;
            }
            return write;
        }

        /// <summary>
        /// Collects readable error messages and fills validity under the names that the WRITE
        /// editor reads.
        /// </summary>
        public override List<string> CheckValidity(out Dictionary<string, bool> validity) {
            List<string> errors = new List<string>();
            validity = new Dictionary<string, bool>();

            _addError_generic(errors, ref validity, Grouplength, "Grouplength");
            _addError_generic(errors, ref validity, Ratenumber, "Ratenumber");
            _addError_generic(errors, ref validity, Devicenumber, "Devicenumber");
            _addError_generic(errors, ref validity, Modbusaddress, "Modbusaddress");
            _addError_generic(errors, ref validity, Datatype, "Datatype");
            _addError_generic(errors, ref validity, Endianness, "Endianness");
            _addError_generic(errors, ref validity, FunctionCode, "FunctionCode");
            _addError_generic(errors, ref validity, FactorOffset, "FactorOffset");
            _addError_generic(errors, ref validity, Source, "Source");
            _addError_OutOfRange(errors, ref validity, Ratenumber, "Ratenumber", 1, 1000);
            _addError_OutOfRange(errors, ref validity, Devicenumber, "Devicenumber", 1, 1000);
            _addError_OutOfRange(errors, ref validity, Modbusaddress, "Modbusaddress", 0, 65535);

            // As for READ: the device and the rate must be defined in the DEVICE and RATEGROUP
            // lists.
            int[] lastchecked = data_base.Callback_from_data_base(0);
            if (Devicenumber.value_asInt > lastchecked[0]) {
                errors.Add("The WRITE names a device that the DEVICE list does not define.");
            }
            if (Ratenumber.value_asInt > lastchecked[1]) {
                errors.Add("The WRITE names a rate group that the RATEGROUP list does not define.");
            }
            return errors;
        }
    }
}
