using System.Collections.Generic;
using System.Linq;
using MasterMapper;

namespace MasterMapper
{
    /// <summary>
    /// Manage the struct ManagerValuesInfo
    /// All musst be inited, otherwise a null reference exception will occur.
    /// </summary>
    public static class ManagerValuesEnum
    {
        // enum's data in string form
        private static List<ManagerValuesInfo> AMinfos;
        private static List<ManagerValuesInfo> LMinfos;
        private static List<ManagerValuesInfo> AMinfos_writeable;
        private static List<ManagerValuesInfo> LMinfos_writeable;

        /// <summary>
        /// Lookups return this entry when no name matches; its FILE name "inV" is a placeholder, so
        /// callers can compare against it to detect a failed lookup.
        /// </summary>
        public static ManagerValuesInfo Info_invalid
            = new ManagerValuesInfo("!manager list is corrupted!",
                                    //WARNING: never change this FILEname, as this is used as a placeholder.
                                    "inV");


        /// <summary>
        /// ParseManagers.Init must have filled all four text lists first, otherwise a null list
        /// throws here. Each entry's FILE name is the first five characters of its text, so any
        /// text shorter than five characters throws ArgumentOutOfRangeException. The method always
        /// returns true.
        /// </summary>
        public static bool init()
        {
            AMinfos = new List<ManagerValuesInfo>();
            foreach (string text in ParseManagers.AMtexts)
            {
                // For example, the text "ABCDEFG" gets the FILE name "ABCDE".
                AMinfos.Add(new ManagerValuesInfo(text, text.Substring(0, 5)));
            }

            LMinfos = new List<ManagerValuesInfo>();
            foreach (string text in ParseManagers.LMtexts)
            {
                LMinfos.Add(new ManagerValuesInfo(text, text.Substring(0, 5)));
            }
            
            AMinfos_writeable = new List<ManagerValuesInfo>();
            foreach (string text in ParseManagers.AMtexts_writeable)
            {
                AMinfos_writeable.Add(new ManagerValuesInfo(text, text.Substring(0, 5)));
            }
            
            LMinfos_writeable = new List<ManagerValuesInfo>();
            foreach (string text in ParseManagers.LMtexts_writeable)
            {
                LMinfos_writeable.Add(new ManagerValuesInfo(text, text.Substring(0, 5)));
            }

            return true;
        }



        /// <summary>
        /// Return an array of the AM-only managers for GUI
        /// These Managers are configurables
        /// </summary>
        /// <returns></returns>
        public static string[] AMenum()
        {
            // The GUI order matches the list order, which follows the order of lines in the AM
            // list file.
            string[] el = new string[AMinfos.Count()];
            for (int i = 0; i < AMinfos.Count(); i++)
            {
                el[i] = AMinfos[i].nameForGUI;
            }
            return el;
        }


        /// <summary>
        /// Return an array of the LM-only managers for GUI
        /// These Managers are configurables
        /// </summary>
        /// <returns></returns>
        public static string[] LMenum()
        {
            string[] el = new string[LMinfos.Count()];
            for (int i = 0; i < LMinfos.Count(); i++)
            {
                el[i] = LMinfos[i].nameForGUI;
            }
            return el;
        }

        /// <summary>
        /// Return an array of the AM-only writeable registers for GUI
        /// These Managers are configurables
        /// </summary>
        /// <returns></returns>
        public static string[] AMenum_writeable()
        {
            string[] el = new string[AMinfos_writeable.Count()];
            for (int i = 0; i < AMinfos_writeable.Count(); i++)
            {
                el[i] = AMinfos_writeable[i].nameForGUI;
            }
            return el;
        }


        /// <summary>
        /// Return an array of the LM-only writeable registers for GUI
        /// These Managers are configurables
        /// </summary>
        /// <returns></returns>
        public static string[] LMenum_writeable()
        {
            string[] el = new string[LMinfos_writeable.Count()];
            for (int i = 0; i < LMinfos_writeable.Count(); i++)
            {
                el[i] = LMinfos_writeable[i].nameForGUI;
            }
            return el;
        }



        /// <summary>
        /// Return a specific AM-only manager from FILE based string
        /// If not found returns Info_invalid
        /// </summary>
        /// <param name="FILEname"></param>
        /// <returns></returns>
        public static ManagerValuesInfo AMInfoFromFILE(string FILEname)
        {
            // The first match wins, so a later entry with the same five-character FILE name can
            // never be returned.
            foreach (ManagerValuesInfo info in AMinfos)
            {
                if (info.nameForFILE == FILEname)
                {
                    return info;
                }
            }
            return Info_invalid;
        }
        public static ManagerValuesInfo AMInfo_default()
        {
            // Throws ArgumentOutOfRangeException when the AM list is empty.
            return AMinfos[0];
        }

        /// <summary>
        /// Return a specific LM-only manager from FILE based string
        /// If not found returns Info_invalid
        /// </summary>
        /// <param name="FILEname"></param>
        /// <returns></returns>
        public static ManagerValuesInfo LMInfoFromFILE(string FILEname)
        {
            foreach (ManagerValuesInfo info in LMinfos)
            {
                if (info.nameForFILE == FILEname)
                {
                    return info;
                }
            }
            return Info_invalid;
        }
        public static ManagerValuesInfo LMInfo_default()
        {
            // Throws ArgumentOutOfRangeException when the LM list is empty.
            return LMinfos[0];
        }

    }

}
