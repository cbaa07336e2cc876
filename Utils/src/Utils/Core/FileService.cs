/*
 * Static file helpers: quiet delete, copying a stream's bytes into a new file, escaping characters
 * not allowed in file names, and a recursive directory copy that overwrites existing files.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Utils.Core
{
    public static class FileService
    {
        /// <summary>
        /// Missing files and any exception during delete are silently ignored.
        /// </summary>
        public static void DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception) { }
        }

        public static void ExtractToFile(Stream resourceStream, string path)
        {
            var binaryReader = new BinaryReader(resourceStream);
            try
            {
                DeleteFile(path);
                var bw = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write));
                try
                {
                    // Reads one byte at a time until BinaryReader throws EndOfStreamException,
                    // which is the loop's only normal exit and the point where the writer is
                    // closed.
                    while (true)
                        bw.Write(binaryReader.ReadByte());
                }
                catch (EndOfStreamException)
                {
                    bw.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetValidFileName(this string path)
        {
            if (path != null)
            {
                var chars = Path.GetInvalidFileNameChars();
                // Each invalid character becomes '%' followed by its decimal code, for example '/'
                // becomes "%47".
                foreach (char c in chars)
                    path = path.Replace(c.ToString(), string.Format("%{0}", GenericService.StringToAscii(c.ToString())));
            }
            return path;
        }

        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            CopyAll(diSource, diTarget);
        }

        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // CreateDirectory does nothing when the target exists and CopyTo overwrites, so
            // copying onto an existing tree merges into it.
            Directory.CreateDirectory(target.FullName);
            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }
    }
}
