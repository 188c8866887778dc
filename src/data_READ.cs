/*
 * Parses, rebuilds and checks one READ line of a mapping text. parse splits the line on spaces,
 * validates the columns in a fixed order with dataElement.is_valid, and fills a data_READ,
 * stopping at the first bad column with a warning string. Write joins the stored values back into
 * a line in the same column order, adding the error value and comment only when present.
 * CheckValidity runs per-field checks and range checks through data_base helpers, then compares
 * the device and rate numbers against bounds from data_base.Callback_from_data_base. The caller
 * has to read the valid flag from parse, because a successful parse and an unmatched line both
 * return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MasterMapper {
    /// <summary>
    /// Holds eleven dataElement properties: one for each column of a READ statement, plus the
    /// comment and the error value attached to the target. It overrides Write and CheckValidity
    /// from data_base.
    /// </summary>
    public class data_READ : data_base {

        /// <summary>
        /// The property setters store whatever they are given without checking it; validation only
        /// happens in parse and CheckValidity.
        /// </summary>
        dataElement _Grouplength;
        public dataElement Grouplength {
            get {
                return _Grouplength;
            }
            set {
                _Grouplength = value;
            }
        }

        dataElement _Ratenumber;
        public dataElement Ratenumber {
            get {
                return _Ratenumber;
            }
            set {
                _Ratenumber = value;
            }
        }

        dataElement _Devicenumber;
        public dataElement Devicenumber {
            get {
                return _Devicenumber;
            }
            set {
                _Devicenumber = value;
            }
        }

        dataElement _Modbusaddress;
        public dataElement Modbusaddress {
            get {
                return _Modbusaddress;
            }
            set {
                _Modbusaddress = value;
            }
        }

        dataElement _Datatype;
        public dataElement Datatype {
            get {
                return _Datatype;
            }
            set {
                _Datatype = value;
            }
        }

        dataElement _Endianness;
        public dataElement Endianness {
            get {
                return _Endianness;
            }
            set {
                _Endianness = value;
            }
        }

        dataElement _FunctionCode;
        public dataElement FunctionCode {
            get {
                return _FunctionCode;
            }
            set {
                _FunctionCode = value;
            }
        }

        dataElement _FactorOffset;
        public dataElement FactorOffset {
            get {
                return _FactorOffset;
            }
            set {
                _FactorOffset = value;
            }
        }

        dataElement _Target;
        public dataElement Target {
            get {
                return _Target;
            }
            set {
                _Target = value;
            }
        }

        dataElement _Comment;
        public dataElement Comment {
            get {
                return _Comment;
            }
            set {
                _Comment = value;
            }
        }

        dataElement _ErrorValue;
        public dataElement ErrorValue {
            get {
                return _ErrorValue;
            }
            set {
                _ErrorValue = value;
            }
        }

        /// <summary>
        /// Every property gets an element built from Constants before parse sets any column, so
        /// Write and CheckValidity always have an element to read. Comment and ErrorValue start
        /// with empty values, which makes Write leave both out.
        /// </summary>
        public data_READ()
            : base() {
            Grouplength = new dataElement(Constants.false_identifier_Grouplength, Constants.type_dec);
            Ratenumber = new dataElement(Constants.false_identifier_Grouplength, Constants.type_dec);
            Devicenumber = new dataElement(Constants.false_identifier_Grouplength, Constants.type_dec);
            Modbusaddress = new dataElement(Constants.false_identifier_modbusadress, Constants.type_dec);
            Datatype = new dataElement(Constants.false_identifier_datatype, Constants.type_identifier);
            Endianness = new dataElement(Constants.false_identifier_Endianess, Constants.type_endianness);
            FunctionCode = new dataElement(Constants.false_identifier_functioncode, Constants.type_dec);
            FactorOffset = new dataElement(Constants.false_factoroffset, Constants.type_factoroffset);
            Target = new dataElement(Constants.false_target, Constants.type_string);
            Comment = new dataElement("", Constants.type_comment);
            ErrorValue = new dataElement("", Constants.type_errorval);
        }

        /// <summary>
        /// If a column is invalid, this returns a warning with valid false, and data keeps the
        /// columns already parsed plus the constructor defaults. Returning "" means success only
        /// when valid is true. With testmode the function-code column is skipped.
        /// </summary>
        public static string parse(string line, out data_READ data, out bool valid, bool testmode) {
            int test = testmode ? 1 : 0;
            valid = false;
            data = new data_READ();
            // Only spaces separate tokens, and empty entries are dropped, so "READ  1" yields
            // "READ" then "1"; tabs stay inside tokens.
            string[] elements = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // In test mode the function-code column is absent, so one fewer token is required and
            // every later index shifts down by one; the same offset is applied to the factor/offset
            // and target columns and to the comment's token count.
            if (elements != null && elements.Count() >= 10 - test && elements[0] == Constants.identifier_READ) {
                /* 1.Parameter */
                if (dataElement.is_valid(Constants.type_number, elements[1])) {
                    data.Grouplength = new dataElement(elements[1], Constants.type_number);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }
                /* 2.Ratenummer */
                if (dataElement.is_valid(Constants.type_dec, elements[2])) {
                    data.Ratenumber = new dataElement(elements[2], Constants.type_dec);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }
                /* 3.Devicenummer */
                if (dataElement.is_valid(Constants.type_dec, elements[3])) {
                    data.Devicenumber = new dataElement(elements[3], Constants.type_dec);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }

                /* 4.Modbus-Adresse */
                if (dataElement.is_valid(Constants.type_dec, elements[4])) {
                    // The address is tried as decimal first and as hex second, so a token that
                    // both checks accept keeps the decimal type.
                    data.Modbusaddress = new dataElement(elements[4], Constants.type_dec);
                }
                else if (dataElement.is_valid(Constants.type_hex, elements[4])) {
                    data.Modbusaddress = new dataElement(elements[4], Constants.type_hex);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }

                /* 5.Datatype */
                if (dataElement.is_valid(Constants.type_identifier, elements[5])) {
                    data.Datatype = new dataElement(elements[5], Constants.type_identifier);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }
                /* 6.endianness */
                if (dataElement.is_valid(Constants.type_endianness, elements[6])) {
                    data.Endianness = new dataElement(elements[6], Constants.type_endianness);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }

                /* 7.Function-Code */
                if (!testmode) {
                    // A bad function code returns its own warning, warning_invalid_functioncode,
                    // rather than the generic invalid-value warning.
                    if (dataElement.is_valid(Constants.type_functioncode, elements[7])) {
                        data.FunctionCode = new dataElement(elements[7], Constants.type_functioncode);
                    }
                    else {
                        return Constants.warning_invalid_functioncode;
                    }
                }
                else {
                    // In test mode a placeholder code is stored, and Write still emits it as the
                    // function-code column.
                    data.FunctionCode = new dataElement(Constants.false_identifier_functioncode, Constants.type_functioncode);
                }

                /* 8.Factor-Offset */
                if (dataElement.is_valid(Constants.type_factoroffset, elements[8 - test])) {
                    // With testmode on, test is 1, so the factor/offset is read from token 7
                    // instead of token 8.
                    data.FactorOffset = new dataElement(elements[8 - test], Constants.type_factoroffset);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }

                /* 9.Target */
                string[] targetsplit = elements[9 - test].Split(new Char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                // The target token is split on '[' and ']' with empty entries dropped, so "X[5]"
                // yields "X" then "5"; a token of only brackets leaves no target.
                if (targetsplit.Count() == 0) {
                    return Constants.warning_invalid_value_type;
                }
                // Only the first piece is the target. It is tried as hex, flag, string, waliddata
                // and walidflag in that order, and the first type that accepts it is stored.
                string targetvalue = targetsplit[0];
                if (dataElement.is_valid(Constants.type_hex, targetvalue)) {
                    data.Target = new dataElement(targetvalue, Constants.type_hex);
                }
                else if (dataElement.is_valid(Constants.type_flag, targetvalue)) {
                    data.Target = new dataElement(targetvalue, Constants.type_flag);
                }
                else if (dataElement.is_valid(Constants.type_string, targetvalue)) {
                    data.Target = new dataElement(targetvalue, Constants.type_string);
                }
                else if (dataElement.is_valid(Constants.type_waliddata, targetvalue)) {
                    data.Target = new dataElement(targetvalue, Constants.type_waliddata);
                }
                else if (dataElement.is_valid(Constants.type_walidflag, targetvalue)) {
                    data.Target = new dataElement(targetvalue, Constants.type_walidflag);
                }
                else {
                    return Constants.warning_invalid_value_type;
                }

                // The second piece is the error value. An invalid one becomes empty instead of
                // failing the parse, and pieces after the second are ignored: "X[5][6]" keeps X
                // and 5.
                if (targetsplit.Count() > 1) {
                    string errorstring = targetsplit[1];
                    if (dataElement.is_valid(Constants.type_errorval, errorstring)) {
                        data.ErrorValue = new dataElement(errorstring, Constants.type_errorval);
                    }
                    else {
                        data.ErrorValue = new dataElement("", Constants.type_errorval);
                    }
                }
                else {
                    data.ErrorValue = new dataElement("", Constants.type_errorval);
                }

                /* Comment */
                string comment = "";
                // A comment is searched for only when there are more tokens than the required
                // columns. It is cut from the raw line rather than rebuilt from tokens, so its
                // inner spacing survives: "... X //a  b" gives "a  b".
                if (elements.Count() > 10 - test) {
                    int commentstarter = line.IndexOf("//");
                    if (commentstarter >= 0) {
                        string fullcomment = line.Substring(commentstarter);
                        if (fullcomment.Length > 1) {
                            // Both slashes are dropped; Write prepends "//" again.
                            comment = fullcomment.Substring(2);
                        }
                    }
                }
                data.Comment = new dataElement(comment, Constants.type_comment);
                // This is the only place valid becomes true, after every required column has
                // passed.
                valid = true;
                return "";
            }
            // A line that has too few tokens or does not start with the READ identifier ends here,
            // with valid false and data left at the constructor defaults.
            return "";
        }

        public override string Write() {
            // The columns are written in the order parse reads them. A literal space follows the
            // identifier and Constants.spacer separates the remaining values. The function-code
            // column is always written.
            string write = Constants.identifier_READ + " " + Grouplength.value + Constants.spacer + Ratenumber.value + Constants.spacer + Devicenumber.value + Constants.spacer + Modbusaddress.value + Constants.spacer + Datatype.value + Constants.spacer + Endianness.value + Constants.spacer + FunctionCode.value + Constants.spacer + FactorOffset.value + Constants.spacer + Target.value;
            // The error value is written only when the global flag allows it, so a parsed error
            // value can be dropped on write when the flag is off; it joins the target's token
            // (target[error]), as parse reads it.
            if (ParseManagers.support_Errorvalue && ErrorValue.value != "") {
                write += "[" + ErrorValue.value + "]";
            }

            if (Comment.value != "") {
                // The comment goes after a space, with the "//" that parse removed put back.
                write += " //" + Comment.value;
            }

            return write;
        }

        /// <summary>
        /// Each element is passed to the data_base helpers together with a label. Comment and
        /// ErrorValue are never checked. The range checks use 1 to 1000 for group length, rate
        /// number and device number, and 0 to 65535 for the Modbus address, which is the full
        /// 16-bit range.
        /// </summary>
        public override List<string> CheckValidity(out Dictionary<string, bool> validity) {
            List<string> errors = new List<string>();
            validity = new Dictionary<string, bool>();

            _addError_generic(errors, ref validity, Grouplength, "Gruppenlaenge");
            _addError_generic(errors, ref validity, Ratenumber, "Ratenummer");
            _addError_generic(errors, ref validity, Devicenumber, "Devicenummer");
            _addError_generic(errors, ref validity, Modbusaddress, "Modbus Addresse");
            _addError_generic(errors, ref validity, Datatype, "Datentype");
            _addError_generic(errors, ref validity, Endianness, "Endianness");
            _addError_generic(errors, ref validity, FunctionCode, "Funktionscode");
            _addError_generic(errors, ref validity, FactorOffset, "Factoroffset");
            _addError_generic(errors, ref validity, Target, "Target");
            _addError_OutOfRange(errors, ref validity, Grouplength, "Gruppenlaenge", 1, 1000);
            _addError_OutOfRange(errors, ref validity, Ratenumber, "Ratenummer", 1, 1000);
            _addError_OutOfRange(errors, ref validity, Devicenumber, "Devicenummer", 1, 1000);
            _addError_OutOfRange(errors, ref validity, Modbusaddress, "Modbus Addresse", 0, 65535);

            // Element 0 of the returned array bounds the device number and element 1 bounds the
            // rate number. A number equal to its bound passes; with a bound of 3, device number 5
            // adds the first message.
            int[] lastchecked = data_base.Callback_from_data_base(0);
            int maxdevice = lastchecked[0];
            int maxrate = lastchecked[1];
            if (Devicenumber.value_asInt > maxdevice) {
                // These two messages go straight into errors and add no entry to validity.
                errors.Add("Es wurde im Read kein Device für mit der eingebenen Nummer im CONNECT angelegt.");
            }

            if (Ratenumber.value_asInt > maxrate) {
                errors.Add("Für die angegebene Ratenummer der READ-Anweisung sind die Zykluszeiten im PARAM nicht definiert.");
            }
            return errors;
        }
    }
}
