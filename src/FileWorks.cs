using System;
using System.IO;
using System.Windows.Forms;

namespace Com.Cyvavel.GalleryCreator
{
    class FileWorks
    {
        private static char[] directorySeparators = new char[] { '/', '\\' };

        /// <summary>
        /// Removes backslash (or slash) from the end of the string.
        /// </summary>
        /// <param name="strPath">String to remove backslash from.</param>
        /// <returns>String without backslash at the end.</returns>
        public static String RemoveBS(String strPath)
        {
            // Whitespace is trimmed first so a separator followed by spaces is still removed, e.g.
            // "C:\a\/ " gives "C:\a".
            strPath = strPath.Trim();
            strPath = strPath.TrimEnd(directorySeparators);
            return strPath;
        }

        /// <summary>
        /// Adds ending backslash to written string.
        /// </summary>
        /// <param name="strPath">Path to fix.</param>
        /// <returns>Path with backslash at the end.</returns>
        public static string AddBS(string strPath)
        {
            strPath = strPath.Trim();
            // The trimmed input must not be empty, because Substring(Length - 1) throws on an
            // empty string. Only a backslash counts as already terminated.
            if (strPath.Substring(strPath.Length - 1) != "\\")
            {
                strPath += "\\";
            }
            return strPath;
        }

        /// <summary>
        /// Returns last folder name from a string with path (removes backslash from the end).
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static String GetLastFolder(String strPath)
        {
            String lastFolderName = "";
            strPath = FileWorks.RemoveBS(strPath);
            // Both separators are searched, so "C:\photos/trip/" gives "trip".
            int backslashPosition = strPath.LastIndexOfAny(directorySeparators);
            // A path with no separator, or with one only at index 0, returns an empty string.
            if (backslashPosition > 0)
            {
                lastFolderName = strPath.Substring(backslashPosition + 1);
            }
            return lastFolderName;
        }

        public static bool DirectoryIsEmpty(String strPath)
        {
            // Subfolders count too, so a folder holding only an empty subfolder is not empty.
            // Throws if the folder does not exist.
            string[] dirs = Directory.GetDirectories(strPath);
            string[] files = Directory.GetFiles(strPath);
            return (dirs.Length == 0 && files.Length == 0);
        }
    }
}
