// Stand-in for the outside SCP tool, which can't be had here. Started by SCPmaker.make as
//   SCP -workspace <application> -select <map> -silent -log <log> <DCP script> <application file> <output package>
// it checks that the DCP script and the application file exist, then writes the output package:
// a zip holding the map (the file named by -select, beside the script) and the script.
using System;
using System.IO;
using System.IO.Compression;

int log = Array.IndexOf(args, "-log");
int select = Array.IndexOf(args, "-select");
if (log < 0 || select < 0 || args.Length < log + 5)
{
    Console.Error.WriteLine("SCP: expected -workspace <application> -select <map> -silent -log <log> <script> <application file> <output>");
    return 1;
}
string script = args[log + 2], application = args[log + 3], output = args[log + 4];
string map = Path.Combine(Path.GetDirectoryName(script), args[select + 1]);
foreach (string needed in new[] { script, application, map })
{
    if (!File.Exists(needed))
    {
        Console.Error.WriteLine("SCP: " + needed + " does not exist");
        return 1;
    }
}
// Written beside the output and moved, so the package appears whole.
string part = output + ".part";
File.Delete(part);
using (ZipArchive package = ZipFile.Open(part, ZipArchiveMode.Create))
{
    package.CreateEntryFromFile(map, Path.GetFileName(map));
    package.CreateEntryFromFile(script, Path.GetFileName(script));
}
File.Move(part, output, true);
return 0;
