/*
 * Writes a three-line DCP script into the extracted target folder and launches the SCP executable
 * on it, without waiting for it to finish.
 */
using System.IO;

namespace MasterMapper
{
    /// <summary>
    /// SCPmaker writes a DCP script file into the application folder 
    /// and then it runs the SCP.exe with all needed parameters.
    /// </summary>
    public static class SCPmaker
    {
        public static void make(string mappingfilename, string application, string SCPfileName, bool DEBUGging, string applicationpath)
        {
            string applicationfolder = ManagerArchive.GetTargetFolder();

            string abs_application;
            string scpExecutable;

            // In debug, the application file and executable come straight from constants.
            // Otherwise the application is copied into the target folder, overwriting any earlier
            // copy, and the executable is taken from applicationpath.
            if (DEBUGging)
            {
                abs_application = Constants.Filename_DARCOApplication_DEBUG;
                scpExecutable = Constants.SCPPATH;
            }
            else
            {
                // workaround to keep the application filepath name:
                abs_application = Path.Combine(applicationfolder, Constants.Filename_DARCOApplication_DEFAULT);
                File.Copy(Path.Combine(applicationpath, Constants.Filename_DARCOApplication_DEFAULT),
                    abs_application, true);
                scpExecutable = Path.Combine(applicationpath, Constants.Filename_SCP);
            }

            // The writer replaces any script already in the folder, and the file is closed before
            // the process starts so SCP can read it.
            StreamWriter sw = new StreamWriter(Path.Combine(applicationfolder, Constants.Filename_DCP_SCRIPT));
            sw.WriteLine(Constants.DCP_ScriptHeader);
            sw.WriteLine(Constants.PN_DCP_WorkspaceSelect + application);
            sw.WriteLine(
                Constants.DCP_WorkspaceOption + mappingfilename + Constants.DCP_SCPExFileSelection + mappingfilename);
            sw.Flush();
            sw.Close();

            string scpArgument = Constants.SCPArg_Workspace + application + Constants.SCPArg_WorkspaceSelection +
                                 mappingfilename + @" -silent " + Constants.SCPArg_LoggingDir + Path.Combine(applicationfolder, mappingfilename) + Constants.SCPArg_DCPScript +
                                 Path.Combine(applicationfolder, Constants.Filename_DCP_SCRIPT) + Constants.SCPArg_DCPScript + abs_application + Constants.SCPArg_DCPScript + Path.Combine(applicationfolder, SCPfileName) + Constants.SCPArg_TargetCleanSuffix;

            // Start can return null, hence the null check. Dispose only frees the handle and
            // leaves the started process running.
            System.Diagnostics.Process.Start(scpExecutable, scpArgument)?.Dispose();
        }
    }
}
