// Stand-in for the maker's library Zallevia.Applications.FCTArchiveSupport: the two zip calls the
// converter makes, done with System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Zallevia.Applications.FCTArchiveSupport
{
    public static class ZipFile
    {
        /// <summary>
        /// Extracts every entry of the zip file into the folder, overwriting existing files.
        /// </summary>
        /// <returns>false, if the file is no zip archive.</returns>
        public static bool Extract(string zipFile, string folder)
        {
            try
            {
                using (var archive = System.IO.Compression.ZipFile.OpenRead(zipFile))
                {
                    foreach (var entry in archive.Entries)
                    {
                        var name = entry.FullName.Replace('\\', '/');
                        var target = Path.Combine(folder, name);
                        if (name.EndsWith("/"))
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
                return true;
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the files matching the pattern (e.g. "C:\folder\*.*") to a new or existing zip file,
        /// with entry names relative to the folder; subfolders too when recursive.
        /// </summary>
        public static void Compress(string zipFile, string folderAndPattern, bool recursive)
        {
            var folder = Path.GetDirectoryName(folderAndPattern);
            var pattern = Path.GetFileName(folderAndPattern);
            var files = Directory.GetFiles(folder, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            var zipPath = Path.GetFullPath(zipFile);
            using (var archive = System.IO.Compression.ZipFile.Open(zipFile, ZipArchiveMode.Update))
            {
                foreach (var file in files)
                {
                    if (Path.GetFullPath(file) == zipPath)
                    {
                        continue;
                    }
                    var entryName = file.Substring(folder.Length).TrimStart('/', '\\').Replace('\\', '/');
                    var existing = archive.GetEntry(entryName);
                    if (existing != null)
                    {
                        existing.Delete();
                    }
                    archive.CreateEntryFromFile(file, entryName);
                }
            }
        }
    }
}
