/*
 * Unpacks a manager ZIP archive into a target folder, reads the key/value lines of its manager
 * info file into static fields, and hands out those values and fixed subfolder paths through
 * static getters. Extract must run first. Until it does, TargetFolder is empty, so the folder
 * getters return bare relative names such as Universal and the ID getters return empty strings.
 * All state is static, so each Extract replaces what an earlier one set, and every caller sees
 * only the most recent archive.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace MasterMapper
{
    internal class ManagerArchive
    {
        /// <summary>
        /// Set by Extract before anything else, even when extraction then fails, so the folder
        /// getters point at the new folder afterwards.
        /// </summary>
        public static string TargetFolder = ""; // target for decompressing the manager files to
        /// <summary>
        /// These IDs are static; Extract clears them, so a later archive that lacks a key does not
        /// keep the value read from an earlier one.
        /// </summary>
        private static string pidId_nC = "";
        private static string pidId_Z = "";
        private static string pvdId_nC = "";
        private static string pvdId_Z = "";
        private static string application = "";
        private static string handoff = "";
        private static string release = "";
        private static string packageversion = "";


        /// <summary>
        /// Returns an empty string on success. Otherwise it returns a fixed text when the info file
        /// is missing or lacks a required ID, or the exception text for any thrown error. With
        /// deleteExisting false and files already present, ZipFile.ExtractToDirectory throws on the
        /// first clashing file, and that exception becomes the returned text.
        /// </summary>
        public static string Extract(string zipFileName, string targetFolder, bool deleteExisting)
        {
            try
            {
                TargetFolder = targetFolder;
                pidId_nC = pidId_Z = pvdId_nC = pvdId_Z = application = handoff = release = packageversion = "";
                if (deleteExisting && Directory.Exists(TargetFolder))
                {
                    Directory.Delete(TargetFolder, true);
                }
                ZipFile.ExtractToDirectory(zipFileName, TargetFolder);
                var infoFile = Path.Combine(TargetFolder, Constants.Filename_ManagerInfoFile);
                if (!File.Exists(infoFile))
                {
                    return "No manager_Info file found\n\nZIP-file seems to be invalid!";
                }
                var reader = new StreamReader(File.OpenRead(infoFile));
                while (!reader.EndOfStream)
                {
                    // Only lines with exactly two space-separated tokens count: "RELEASE 4" sets
                    // release to "4", while a value containing a space gives three tokens and is
                    // ignored. A key seen twice keeps its last value.
                    var parts = reader.ReadLine().Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Count() == 2)
                    {
                        if (parts[0] == "FIX_PIDID_nC")
                        {
                            pidId_nC = parts[1];
                        }
                        if (parts[0] == "FIX_PIDID_Z")
                        {
                            pidId_Z = parts[1];
                        }
                        if (parts[0] == "FIX_PVDID_nC")
                        {
                            pvdId_nC = parts[1];
                        }
                        if (parts[0] == "FIX_PVDID_Z")
                        {
                            pvdId_Z = parts[1];
                        }
                        if (parts[0] == "APPLICATION")
                        {
                            application = parts[1];
                        }
                        if (parts[0] == "HANDOFF")
                        {
                            handoff = parts[1];
                        }
                        if (parts[0] == "RELEASE")
                        {
                            release = parts[1];
                        }
                        if (parts[0] == "PACKAGE_VERSION")
                        {
                            packageversion = parts[1];
                        }
                    }
                }
                reader.Close();
                // pvdId_Z is not required here, so an archive without FIX_PVDID_Z still succeeds,
                // and that getter then returns an empty string.
                if (pidId_nC == "" || pidId_Z == "" || pvdId_nC == "")
                {
                    return "No manager_Info file found\n\nZIP-file seems to be invalid!";
                }
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
            return "";
        }


        public static string GetTargetFolder()
        {
            return TargetFolder;
        }

        /// <summary>
        /// Each folder getter just joins TargetFolder with a fixed subfolder name and does not
        /// check that the folder exists.
        /// </summary>
        public static string GetUniversalFolder()
        { return Path.Combine(TargetFolder, "Universal"); }
        public static string GetUniversalAltaxFolder()
        { return Path.Combine(TargetFolder, "Universal_Altax"); }

        public static string GetUniversal_nCFolder()
        { return Path.Combine(TargetFolder, "Universal_nC"); }

        public static string GetUniversal_ZFolder()
        { return Path.Combine(TargetFolder, "Universal_Z"); }

        public static string GetWELVOVIAFolder()
        { return Path.Combine(TargetFolder, "WELVOVIA"); }
        public static string GetPIDID_nC()
        {
            return pidId_nC;
        }

        public static string GetPIDID_Z()
        {
            return pidId_Z;
        }

        public static string GetPVDID_nC()
        {
            return pvdId_nC;
        }

        public static string GetPVDID_Z()
        {
            return pvdId_Z;
        }

        public static string GetApplication()
        {
            return application;
        }

        public static string GetHandoff()
        {
            return handoff;
        }

        public static string GetRelease()
        {
            return release;
        }

        public static string GetPackageversion()
        {
            return packageversion;
        }

    }
}
