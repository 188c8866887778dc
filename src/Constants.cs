namespace MasterMapper
{
    /// <summary>
    /// Fixed names and markers: the type shortcuts of the map file's fields, the map file's
    /// keywords, the package's file names and markers, and the outside SCP tool's script and
    /// arguments.
    /// </summary>
    public static class Constants
    {
        // --- type shortcuts of the READ and WRITE fields (see dataElement.is_valid) ---
        public const string type_dec = "I";
        public const string type_number = "G";
        public const string type_identifier = "T";
        public const string type_endianness = "E";
        public const string type_functioncode = "C";
        public const string type_functioncode_write = "c";
        public const string type_factoroffset = "f";
        public const string type_comment = "S";
        public const string type_errorval = "e";
        public const string type_hex = "A";
        public const string type_flag = "B";
        public const string type_string = "W";
        public const string type_waliddata = "H";
        public const string type_walidflag = "N";

        // --- placeholders of a new entry; each fails the check of its field ---
        public const string false_identifier_Grouplength = "NUL";
        public const string false_identifier_modbusadress = "undefined";
        public const string false_identifier_datatype = "undefined";
        public const string false_identifier_Endianess = "undefined";
        public const string false_identifier_functioncode = "undefined";
        public const string false_factoroffset = "undefined";
        public const string false_target = "undefined";

        // --- map file ---
        public const string identifier_READ = "read";
        public const string identifier_WRITE = "write";
        public const string spacer = " ";
        public const string warning_invalid_value_type = "Invalid value type";
        public const string warning_invalid_functioncode = "Invalid function code";

        // --- package (zip) ---
        public const string Filename_Database = "codetable.xml";
        public const string Filename_ManagerInfoFile = "managers_info.txt";
        public const string Filename_AMlist = "AM_list.txt";
        public const string Filename_LMlist = "LM_list.txt";
        public const string PN_ManagerInfoFile_Prefix = "MANAGERS_INFO";
        public const string PN_ModbusIndex_Prefix = "INDEX_M_REGISTER";
        public const string PN_Connector = " TO ";
        public const string PN_ManagerSuffix = "_MANAGER:";
        public const string PN_Register_Mapping_Prefix = ") = (";
        public const string PN_PIDRegister_Prefix = "";

        // --- outside SCP tool ---
        public const string Filename_SCP = "SCP";
        public const string Filename_DARCOApplication_DEFAULT = "Application_DEFAULT.app";
        public const string Filename_DARCOApplication_DEBUG = @"C:\SCP\Application_DEBUG.app";
        public const string SCPPATH = @"C:\SCP\SCP.exe";
        public const string Filename_DCP_SCRIPT = "script.dcp";
        public const string DCP_ScriptHeader = "# DCP script";
        public const string PN_DCP_WorkspaceSelect = "workspace ";
        public const string DCP_WorkspaceOption = "option ";
        public const string DCP_SCPExFileSelection = " file ";
        public const string SCPArg_Workspace = "-workspace ";
        public const string SCPArg_WorkspaceSelection = " -select ";
        public const string SCPArg_LoggingDir = "-log \"";
        public const string SCPArg_DCPScript = "\" \"";
        public const string SCPArg_TargetCleanSuffix = "\"";
    }
}
