/*
 * Static path helpers that turn backslashes into forward slashes, the separator the folder
 * constants use, around calls to System.IO.Path and Directory.
 */
#define NO_DEBUG_LOG 

using System;
using System.IO;
using System.Linq;

namespace AssetImport
{
    public class AssetPathUtil
    {
        public static string Normalize(string path)
        {
            // Null or empty input is returned unchanged, so Replace is never called on null.
            return string.IsNullOrEmpty(path) ? path : path.Replace("\\", "/");
        }

        public static string FileName(string path)
        {
            return Path.GetFileName(Normalize(path));
        }

        public static string FileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(Normalize(path));
        }

        /// <summary>
        /// Extension and Directory pass the path straight to Path without normalizing it first.
        /// </summary>
        public static string Extension(string path)
        {
            return Path.GetExtension(path);
        }

        public static string Directory(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string Combine(string dir, string file)
        {
            return Normalize(Path.Combine(dir, file));
        }

        /// <summary>
        /// Rebuilds the path from its directory and its bare file name, so
        /// "Assets/Sound/Se/hit.wav" becomes "Assets/Sound/Se/hit". Combine normalizes the
        /// separators again.
        /// </summary>
        public static string RemoveExtension(string path)
        {
            var filename = FileNameWithoutExtension(path);
            var dir = Directory(path);
            return Combine(dir, filename);
        }

        /// <summary>
        /// Searches subfolders recursively, while GetFilesTopOnly below looks at baseDir only. Both
        /// normalize every returned path.
        /// </summary>
        public static string[] GetFilesAll(string baseDir, string pattern)
        {
            return System.IO.Directory.GetFiles(baseDir, pattern, SearchOption.AllDirectories).Select(Normalize).ToArray();
        }

        public static string[] GetFilesTopOnly(string baseDir, string pattern)
        {
            return System.IO.Directory.GetFiles(baseDir, pattern, SearchOption.TopDirectoryOnly).Select(Normalize).ToArray();
        }
    }
}
