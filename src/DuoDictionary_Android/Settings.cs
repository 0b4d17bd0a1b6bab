/*
 * Holds static file locations and names used across the app; DB reads DBTargetPath for every
 * database operation.
 */
using System;

namespace DuoDictionary_Android
{
    public class Settings
    {
        public Settings()
        {
        }

        public static readonly string DocPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string LibraryPath = string.Empty;
        public static readonly string DBName = "duo_dictionary.sqlite";
        public static readonly string DBSourcePath = string.Empty;
        /// <summary>
        /// Joins the personal folder with the file name, so the database sits in app-private
        /// storage.
        /// </summary>
        public static readonly string DBTargetPath = System.IO.Path.Combine(DocPath, DBName);
        public static readonly string HeaderUrl = "http://www.dictionary-header.example";
    }
}
