/*
 * Wraps SharpZipLib for two jobs: GZip compression of byte arrays, also as Base64 strings, and zip
 * archives of whole folders. Folder listing, path building and file operations go through
 * FlexIOBase. ZipFolder writes a file archive by recursing through subfolders first, and
 * CompressDirectory streams a folder with entry names relative to its parent.
 * DecompressToDirectory extracts entries while skipping names chosen by the caller and any path
 * that resolves outside the target. GetZipEntry is shared by the writers and stamps each entry
 * with the source's modification time.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core
{
    public static class Zipper
    {
        /// <summary>
        /// The GZip stream is disposed before ToArray so its trailer is in the buffer; ToArray
        /// still works on the closed MemoryStream.
        /// </summary>
        public static byte[] Compress(Byte[] bytes)
        {
            using (MemoryStream zipStream = new MemoryStream())
            {
                using (var gout = new GZipOutputStream(zipStream))
                {
                    gout.Write(bytes, 0, bytes.Length);
                }
                return zipStream.ToArray();
            }
        }

        public static byte[] Decompress(Byte[] bytes)
        {
            using (GZipInputStream gout = new GZipInputStream(new MemoryStream(bytes)))
            {
                using (var ms = new MemoryStream())
                {
                    int c;
                    // Copies one byte at a time until ReadByte returns -1 at the end of the GZip
                    // data.
                    while ((c = gout.ReadByte()) != -1)
                    {
                        ms.WriteByte((byte)c);
                    }
                    return ms.ToArray();
                }
            }
        }

        public static String Compress64(Byte[] bytes) => Convert.ToBase64String(Compress(bytes));
        public static Byte[] Decompress64(String str64) => Decompress(Convert.FromBase64String(str64));



        /// <summary>
        /// Recurse down from rootFolder
        /// </summary>
        public static void ZipFolder(string RootFolder, string ZipFilePath)
        {
            // Level 1 favours speed over size, unlike the level 9 used by CompressDirectory.
            var stream = new ZipOutputStream(File.Create(ZipFilePath));
            stream.SetLevel(1);
            ZipFolder(RootFolder, RootFolder, stream);
            stream.Finish();
            stream.Close();
        }

        private static void ZipFolder(string RootFolder, string CurrentFolder, ZipOutputStream zStream)
        {
            // Subfolders are handled first, so the files of nested folders are written before the
            // files of the current folder.
            foreach (string folder in FlexIOBase.GetDirs(CurrentFolder))
            {
                ZipFolder(RootFolder, folder, zStream);
            }

            // Root C:\a with current C:\a\b\c gives "\b\c" + "\" = "\b\c\", then "b\c\"; for the
            // root itself it gives "\" and then "", so root files get bare file names.
            var relativePath = (CurrentFolder.Substring(RootFolder.Length) + @"\").Substring(1);
            if (relativePath.Length > 1)
                GetZipEntry(relativePath, RootFolder);

            var f = FlexIOBase.GetFiles(CurrentFolder);
            foreach (string file in f)
            {
                AddFileToZip(zStream, relativePath, file);
            }
        }

        private static void AddFileToZip(ICSharpCode.SharpZipLib.Zip.ZipOutputStream zStream, string relativePath, string file)
        {
            // The entry name is relativePath plus the file name, or only the file name when
            // relativePath is shorter than two characters.
            byte[] buffer = new byte[4096];

            // Using GetFileName makes the result compatible with XP
            // as the resulting path is not absolute.
            var entry = GetZipEntry((relativePath.Length > 1 ? relativePath : String.Empty) + Path.GetFileName(file), file);

            // Crc and size are handled by the library for seakable streams
            // so no need to do them here.

            zStream.PutNextEntry(entry);

            using (FileStream fs = File.OpenRead(file))
            {
                // Using a fixed size buffer here makes no noticeable difference for output
                // but keeps a lid on memory usage.
                int sourceBytes;
                // The loop ends when Read returns 0, after one final zero-length Write.
                do
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    zStream.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }


        // Stream the output to a single zip file.
        public static void CompressDirectory(this Stream target, string sourcePath, Func<string, bool> excludeFromCompression)
        {
            // Depending on the directory this could be very large and would require more attention
            // in a commercial package.

            sourcePath = Path.GetFullPath(sourcePath);
            // Parent is null for a drive root, so the root's length is used instead: for
            // C:\data\proj, prefixLen = 7 and C:\data\proj\x.txt becomes "\proj\x.txt", which
            // keeps the folder's own name in each entry.
            var parent = Path.GetDirectoryName(sourcePath);

            // These are all full paths.
            int prefixLen = String.IsNullOrEmpty(parent) ? Path.GetPathRoot(sourcePath).Length : parent.Length;
            List<string> fileList = new List<string>();

            // Folders get a trailing backslash, which the loop below uses to tell them from files.
            fileList.AddRange(FlexIOBase.GetDirs(sourcePath).Select(d => d + @"\"));
            fileList.AddRange(FlexIOBase.GetFiles(sourcePath, true));

            using (var zipStream = new ZipOutputStream(target))
            {
                zipStream.SetLevel(9); // 0 - store only to 9 - means best compression
                foreach (var file in fileList)
                {
                    // Calculate the "local filename" by removing the common portion
                    
                    if (excludeFromCompression(file))
                        continue;

                    // The trailing backslash is trimmed only for the timestamp lookup; the entry
                    // name keeps it.
                    var entry = GetZipEntry(file.Substring(prefixLen), file.TrimEnd('\\'));
                    zipStream.PutNextEntry(entry);

                    // Folder entries are written without content; only files are copied, in
                    // 2048-byte chunks.
                    if (!file.EndsWith(@"\"))
                    {
                        byte[] content = new byte[2048];

                        using (var fi = File.OpenRead(file))
                        {
                            int count;
                            while ((count = fi.Read(content, 0, content.Length)) > 0)
                            {
                                zipStream.Write(content, 0, count);
                            }
                        }
                    }
                }
                zipStream.Finish();
            }
        }

       public static void DecompressToDirectory(this Stream source, string targetPath, string pwd, Func<string, bool> excludeFromDecompression)
        {
            // A full path is needed for the prefix test in IsInsideFolder against the full entry
            // path.
            targetPath = Path.GetFullPath(targetPath);
            using (var zipStream = new ZipInputStream(source))
            {
                if (!String.IsNullOrEmpty(pwd))
                    zipStream.Password = pwd;

                for (ZipEntry theEntry = zipStream.GetNextEntry(); theEntry != null; theEntry = zipStream.GetNextEntry())
                {
                    // Separators are converted before the exclusion callback, so callbacks see
                    // backslash names.
                    string filePath = theEntry.Name.Replace(@"/", @"\");
                    if (excludeFromDecompression(filePath))
                        continue;

                    filePath = Path.GetFullPath(FlexIOBase.BuildPath(targetPath, filePath));
                    // Target C:\out with entry "..\x.txt" resolves to C:\x.txt, which lacks the
                    // C:\out\ prefix, so the entry is skipped without an error.
                    if (!IsInsideFolder(targetPath, filePath))
                        continue;

                    // Create the relative directory in target only if not root
                    string parentFolder = FlexIOBase.GetParentPath(filePath);
                    if (!String.IsNullOrEmpty(parentFolder) && !Directory.Exists(parentFolder))
                    {
                        FlexIOBase.CreateDir(parentFolder);
                    }

                    if (!theEntry.IsDirectory)
                    {
                        var size = 2048;
                        var data = new byte[size];

                        // An existing file is deleted first so File.Create starts from an empty
                        // file.
                        if (FlexIOBase.FileExists(filePath))
                            FlexIOBase.DeleteFile(filePath, true);

                        using (var fs = File.Create(filePath))
                        {
                            int count;
                            while ((count = zipStream.Read(data, 0, data.Length)) > 0)
                            {
                                fs.Write(data, 0, count);
                            }
                        }

                        // The time is set after the file stream is closed, so the writes cannot
                        // overwrite it with the current time.
                        var rowTime = theEntry.DateTime;
                        File.SetLastWriteTime(filePath, rowTime);
                    }
                }
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The platform's separator (was a fixed "\\", which no full path has on Mono/Linux).
            var sep = System.IO.Path.DirectorySeparatorChar.ToString();
            // Appending the separator keeps C:\out2\f from passing as inside C:\out; the
            // comparison ignores case.
            var root = folder.EndsWith(sep) ? folder : folder + sep;
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public static void UnzipToFolder(string fileName, string targetFolder)
        {
            using (var fz = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                fz.DecompressToDirectory(targetFolder, null, name => false);
        }


        /// <summary>
        /// The entry time comes from the source's last-modified time as given by FlexIOBase.
        /// </summary>
        private static ZipEntry GetZipEntry(string entryName, string origFile)
        {
            DateTime orgTime = FlexIOBase.GetFileTime(origFile, FILE_TIME.LAST_MODIFIED);
            var entry = new ZipEntry(entryName) { DateTime = orgTime };
            entry.Flags |= 2048; // UTF8 flag
            return entry;
        }

    }
}
