/*
 * Keeps a local SQLite dictionary file at the path from Settings, with four string columns per
 * entry. Create builds the file, schema and four sample rows, and Load instead copies an existing
 * database from a stream, but only when no file exists yet. Delete removes the file, so a later
 * Load copies again. Search reads through SQLite-net and returns at most 50 rows whose chosen
 * column contains the term.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using SQLite;

namespace DuoDictionary_Android
{
    public class DB
    {
        /// <summary>
        /// Search builds column names straight into the SQL text, so only these names are accepted.
        /// </summary>
        private static readonly string[] SearchableColumns = { "ID", "PhraseEN", "PhraseAR", "PhraseAR2", "PhraseUR" };

        public DB()
        {
        }

        public static void Create()
        {
            // Makes an empty database file at the target path, so the table below starts with no
            // rows.
            SqliteConnection.CreateFile(Settings.DBTargetPath);

            string ConnectionString = string.Format("Data Source={0};Version=3;", Settings.DBTargetPath);
            using (SqliteConnection conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    // AUTOINCREMENT gives the four sample rows below IDs 1 to 4 in a new file.
                    cmd.CommandText = "CREATE TABLE Dictionary (ID INTEGER PRIMARY KEY AUTOINCREMENT, PhraseEN nvarchar(500), PhraseAR nvarchar(500), PhraseAR2 nvarchar(500), PhraseUR nvarchar(500))";
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }

            // Add data to database:
            using (var db = new SQLiteConnection(Settings.DBTargetPath))
            {
                // These rows go through SQLite-net's connection, which needs the table made above.
                var dictionary = new Dictionary() { PhraseAR = "John Doe AR", PhraseAR2 = "John Doe AR", PhraseEN = "John Doe EN", PhraseUR = "John Doe UR" };
                db.Insert(dictionary);

                dictionary = new Dictionary() { PhraseAR = "Jane Doe AR", PhraseAR2 = "Jane Doe AR", PhraseEN = "Jane Doe EN", PhraseUR = "Jane Doe UR" };
                db.Insert(dictionary);

                dictionary = new Dictionary() { PhraseAR = "Bob Doe AR", PhraseAR2 = "Bob Doe AR", PhraseEN = "Bob Doe EN", PhraseUR = "Bob Doe UR" };
                db.Insert(dictionary);

                dictionary = new Dictionary() { PhraseAR = "Bob Baker AR", PhraseAR2 = "Bob Baker AR", PhraseEN = "Bob Baker EN", PhraseUR = "Bob Baker UR" };
                db.Insert(dictionary);
            }
        }

        public static void Delete()
        {
            if (File.Exists(Settings.DBTargetPath))
                File.Delete(Settings.DBTargetPath);
        }

        /// <summary>
        /// If a database file already exists, the stream is left unread and the existing file is
        /// kept.
        /// </summary>
        public static void Load(Stream srcDB)
        {
            if (!File.Exists(Settings.DBTargetPath))
            {
                // Disposing the reader also closes the source stream.
                using (BinaryReader b = new BinaryReader(srcDB))
                {
                    using (BinaryWriter binWriter = new BinaryWriter(File.Open(Settings.DBTargetPath, FileMode.Create)))
                    {
                        byte[] buffer = new byte[2048];
                        int length = 0;
                        // Copies in 2048-byte chunks and stops when Read returns 0 at the end of
                        // the stream.
                        while ((length = b.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            binWriter.Write(buffer, 0, length);
                        }
                    }
                }
            }
        }

        public static List<Dictionary> Search(string searchColumn, string searchTerm)
        {
            // An unknown column returns an empty list without opening the database.
            if (Array.IndexOf(SearchableColumns, searchColumn) < 0)
                return new List<Dictionary>();

            List<Dictionary> dictionaryItems;
            using (var db = new SQLiteConnection(Settings.DBTargetPath))
            {
                // The term is passed as a parameter and wrapped in % signs, so it matches anywhere
                // in the column. For example, "Bob" on PhraseEN matches "Bob Baker EN" and "Bob
                // Doe EN", sorted in that order.
                dictionaryItems = db.Query<Dictionary>("SELECT * FROM Dictionary WHERE " + searchColumn + " LIKE ? ORDER BY " + searchColumn + " LIMIT 50", "%" + searchTerm + "%");
            }
            return dictionaryItems;
        }
    }
}
