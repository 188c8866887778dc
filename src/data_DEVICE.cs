/*
 * Reads, writes and checks one device line of a space-separated text map. The static parse splits
 * a line into 12 tokens, checks each field with dataElement.is_valid and stores it as a
 * dataElement with the format it matched. Write rebuilds the same 12-token layout, splitting the
 * dotted IP back into four tokens. CheckValidity runs a generic check on every field and then
 * range checks on four of them. The constructor's defaults let a device be written or checked
 * before any line is parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MasterMapper {
    public class data_DEVICE:data_base {

        /// <summary>
        /// Each field pairs a text value with a format setting from Properties.Settings; the
        /// properties below only get and set them.
        /// </summary>
        dataElement _Number;
        dataElement _Enable;

        dataElement _Connected;
        dataElement _Timeout;

        dataElement _ModbusID;
        dataElement _IP;
        dataElement _Port;


        public dataElement Number          {[MethodImpl(MethodImplOptions.NoInlining)] get { return _Number; }   [MethodImpl(MethodImplOptions.NoInlining)] set { _Number = value; }}
        public dataElement Enable          {[MethodImpl(MethodImplOptions.NoInlining)] get { return _Enable; }   [MethodImpl(MethodImplOptions.NoInlining)] set { _Enable = value; }}
        public dataElement Connected       {[MethodImpl(MethodImplOptions.NoInlining)] get { return _Connected; }[MethodImpl(MethodImplOptions.NoInlining)] set { _Connected = value; }}
        public dataElement Timeout         {[MethodImpl(MethodImplOptions.NoInlining)] get { return _Timeout; }  [MethodImpl(MethodImplOptions.NoInlining)] set { _Timeout = value; }}
        public dataElement ModbusID        {[MethodImpl(MethodImplOptions.NoInlining)] get { return _ModbusID; } [MethodImpl(MethodImplOptions.NoInlining)] set { _ModbusID = value; }}
        public dataElement IP              {[MethodImpl(MethodImplOptions.NoInlining)] get { return _IP; }       [MethodImpl(MethodImplOptions.NoInlining)] set { _IP = value; }}
        public dataElement Port            {[MethodImpl(MethodImplOptions.NoInlining)] get { return _Port; }     [MethodImpl(MethodImplOptions.NoInlining)] set { _Port = value; }}



        public string IP1 { 
            [MethodImpl(MethodImplOptions.NoInlining)] get { return IP.value.Split(new char[]{'.'},StringSplitOptions.RemoveEmptyEntries)[0]; }
        }

        public string IP2 {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return IP.value.Split(new char[]{'.'},StringSplitOptions.RemoveEmptyEntries)[1]; }
        }

        public string IP3 {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return IP.value.Split(new char[]{'.'},StringSplitOptions.RemoveEmptyEntries)[2]; }
        }

        public string IP4 {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return IP.value.Split(new char[]{'.'},StringSplitOptions.RemoveEmptyEntries)[3]; }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public data_DEVICE()
        {

            Number =    new dataElement("0",   Properties.Settings.Default.element_int);
            Enable =    new dataElement("1",   Properties.Settings.Default.element_choice);
            Connected = new dataElement("1",   Properties.Settings.Default.element_choice_connected);
            Timeout =   new dataElement("0",   Properties.Settings.Default.element_time);
            ModbusID =  new dataElement("0",   Properties.Settings.Default.element_int);
            IP =        new dataElement("0.0.0.0", Properties.Settings.Default.element_IP);
            Port =      new dataElement("0",   Properties.Settings.Default.element_int);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string parse(string line, out data_DEVICE data, out bool valid)
        {
            // Both out values are set before any check, so every return path leaves them assigned;
            // on an early error return data keeps the fields parsed so far and constructor
            // defaults for the rest.
            valid = false;
            data = new data_DEVICE();
            // RemoveEmptyEntries lets runs of spaces count as one separator; for example "device 3
            // - 1 1 500 7 192 168 0 10 502" gives 12 tokens, and token 2 is never read, matching
            // the "-" that Write puts there.
            string[] line_parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // A line that is not a 12-token device line returns an empty string with valid false,
            // while a device line with a bad field returns a non-empty message, so callers can
            // tell the two cases apart.
            if (line_parts.Count() == 12 && line_parts[0] == "device") {
                if (dataElement.is_valid(Properties.Settings.Default.element_int, line_parts[1])) {
                    data.Number = new dataElement(line_parts[1], Properties.Settings.Default.element_int);
                } else {  
                    return "Error parsing device number";
                }


                // Formats are tried in order and the first that validates decides the format
                // stored with the value, so reordering these branches can change how a token that
                // fits several formats is kept.
                if (dataElement.is_valid(Properties.Settings.Default.element_choice_num, line_parts[3])) {
                    data.Enable = new dataElement(line_parts[3], Properties.Settings.Default.element_choice_num);
                } else if (dataElement.is_valid(Properties.Settings.Default.element_choice_first, line_parts[3]))
                {
                    data.Enable = new dataElement(line_parts[3], Properties.Settings.Default.element_choice_first);
                }
                else if (dataElement.is_valid(Properties.Settings.Default.element_choice_second, line_parts[3]))
                {
                    data.Enable = new dataElement(line_parts[3], Properties.Settings.Default.element_choice_second);
                }


                else if (dataElement.is_valid(Properties.Settings.Default.element_choice, line_parts[3])) {
                    data.Enable = new dataElement(line_parts[3], Properties.Settings.Default.element_choice);
                }else {  
                    return "Error parsing device number";
                }


                // Connected tries element_choice_first before element_choice_connected, the format
                // the constructor uses for its default.
                if (dataElement.is_valid(Properties.Settings.Default.element_choice_first, line_parts[4])) {
                    data.Connected = new dataElement(line_parts[4], Properties.Settings.Default.element_choice_first);
                } else if (dataElement.is_valid(Properties.Settings.Default.element_choice_connected, line_parts[4]))
                {
                    data.Connected = new dataElement(line_parts[4], Properties.Settings.Default.element_choice_connected);
                }
                else {  
                    return "Error parsing device number";
                }

                // Timeout is tried as element_choice_second, then element_time, then
                // element_choice_num; element_time is the format of its default.
                if (dataElement.is_valid(Properties.Settings.Default.element_choice_second, line_parts[5]))
                {
                    data.Timeout = new dataElement(line_parts[5], Properties.Settings.Default.element_choice_second);
                }
                else if (dataElement.is_valid(Properties.Settings.Default.element_time, line_parts[5])) {
                    data.Timeout = new dataElement(line_parts[5], Properties.Settings.Default.element_time);
                } else if (dataElement.is_valid(Properties.Settings.Default.element_choice_num, line_parts[5])) {
                    data.Timeout = new dataElement(line_parts[5], Properties.Settings.Default.element_choice_num);
                } else {  
                    return "Error parsing device number";
                }

                if (dataElement.is_valid(Properties.Settings.Default.element_int, line_parts[6])) {
                    data.ModbusID = new dataElement(line_parts[6], Properties.Settings.Default.element_int);
                } else {  
                    return "Error parsing device number";
                }


                if (dataElement.is_valid(Properties.Settings.Default.element_IP, line_parts[7] + "." + line_parts[8] + "." + line_parts[9] + "." + line_parts[10])) {
                    data.IP = new dataElement(line_parts[7] + "." + line_parts[8] + "." + line_parts[9] + "." + line_parts[10], Properties.Settings.Default.element_IP);
                } else {  
                    return "Error parsing device number";
                }


                if (dataElement.is_valid(Properties.Settings.Default.element_int, line_parts[11])) {
                    data.Port = new dataElement(line_parts[11], Properties.Settings.Default.element_int);
                } else {  
                    return "Error parsing device number";
                }


                // valid becomes true only after all seven fields have passed.
                valid = true;
                return "";
            }

            return "";
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string Write()
        {
            // The IP is split back into four tokens so the output has the same 12-token layout
            // that parse reads; an IP with fewer than four parts throws here.
            string[] ip_parts = IP.value.Split(new char[] {'.'}, StringSplitOptions.RemoveEmptyEntries);



            return "device " + Number.value + " - " + 
                            Enable.value + " " + 
                            Connected.value + " " + 
                            Timeout.value + " " + 
                            ModbusID.value + " " + 
                            ip_parts[0] + " " + 
                            ip_parts[1] + " " + 
                            ip_parts[2] + " " + 
                            ip_parts[3] + " " + 
                            Port.value;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<string> CheckValidity(out Dictionary<string, bool> validity)
        {
            // Generic checks run on every field first, and range checks follow on Timeout (1 to
            // 1000), Modbus ID (0 to 255), IP (0 to 255) and Port (0 to 65535); Number gets no
            // range check.
            List<string> errors = new List<string>();
            validity = new Dictionary<string, bool>();

            _addError_generic(errors, ref validity, Number, "Device Number");

            _addError_generic(errors, ref validity, Enable, "Device Enable");
            _addError_generic(errors, ref validity, Connected, "Device Connected");
            _addError_generic(errors, ref validity, Timeout, "Device Timeout");
            _addError_generic(errors, ref validity, ModbusID, "Device Modbus ID");
            _addError_generic(errors, ref validity, IP, "Device IP address");
            _addError_generic(errors, ref validity, Port, "Device Port");

            _addError_OutOfRange(errors, ref validity, Timeout, "Device Timeout", 1,1000);
            _addError_OutOfRange(errors, ref validity, ModbusID, "Device Modbus ID", 0,255);
            _addError_OutOfRange(errors, ref validity, IP, "Device IP address", 0, 255);
            _addError_OutOfRange(errors, ref validity, Port, "Device Port", 0, 65535);

            return errors;
        }
    }
}
