/*
 * A small binding over the native sqlite3 library. SQLiteConnection opens a database file, turns
 * an object's properties into an INSERT, and turns result rows back into new objects through
 * reflection. Both paths go through Execute, which prepares a statement, binds the arguments in
 * order, steps each row into a callback and always finalizes the statement. Any result code other
 * than the expected one becomes an SQLiteException carrying the connection's error message.
 * SQLite3 declares the native entry points and the code values these methods compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable 1591 // XML doc comments

namespace SQLite
{
	public class SQLiteConnection : IDisposable
	{
		/// <summary>
		/// Native connection set by Open and used by every later call; Dispose sets it back to
		/// zero.
		/// </summary>
		private IntPtr _handle;

		public SQLiteConnection (string databasePath)
		{
			var connectionString = new SQLiteConnectionString (databasePath);
			var flags = SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create;
			// sqlite3_open_v2 takes a C string, so the path goes in as UTF-8 with a NUL appended;
			// the Create flag makes a missing file be created.
			Check (SQLite3.Open (Encoding.UTF8.GetBytes (connectionString.DatabasePath + "\0"), out _handle, (int)flags, IntPtr.Zero));
		}

		/// <summary>
		/// Inserts into the table named after the class, one column per public read/write property
		/// without [Ignore]. The [PrimaryKey, AutoIncrement] property is left to SQLite and set from
		/// the new row id afterwards.
		/// </summary>
		public int Insert (object obj)
		{
			var type = obj.GetType ();
			// This one list supplies both the column names and the values below, so the names and
			// values always stay in the same order.
			var columns = type.GetProperties (BindingFlags.Public | BindingFlags.Instance)
				.Where (p => p.CanRead && p.CanWrite && !p.IsDefined (typeof (IgnoreAttribute), true)).ToList ();
			var autoKey = columns.FirstOrDefault (p => p.IsDefined (typeof (PrimaryKeyAttribute), true) && p.IsDefined (typeof (AutoIncrementAttribute), true));
			// When no property is both key and auto-increment, autoKey is null and Remove(null)
			// just returns false.
			columns.Remove (autoKey);

			// For Dictionary, removing ID leaves four quoted column names and four "?"
			// placeholders.
			var sql = string.Format ("INSERT INTO \"{0}\" ({1}) VALUES ({2})", type.Name,
				string.Join (", ", columns.Select (p => "\"" + p.Name + "\"")),
				string.Join (", ", columns.Select (p => "?")));
			// An INSERT steps straight to Done, so no row callback is given.
			Execute (sql, columns.Select (p => p.GetValue (obj)).ToArray (), null);

			if (autoKey != null)
				autoKey.SetValue (obj, Convert.ChangeType (SQLite3.LastInsertRowid (_handle), autoKey.PropertyType));
			// Rows changed by the last statement, which is 1 after a successful single-row insert.
			return SQLite3.Changes (_handle);
		}

		/// <summary>
		/// Runs the query with its arguments bound as parameters, and sets each column of a row on
		/// the property of the same name.
		/// </summary>
		public List<T> Query<T> (string query, params object[] args) where T : new()
		{
			var result = new List<T> ();
			Execute (query, args, stmt => {
				var obj = new T ();
				for (int i = 0; i < SQLite3.ColumnCount (stmt); i++) {
					// Names match properties exactly and case-sensitively; a column with no
					// writable property of that name is skipped, and a property with no column
					// keeps its default.
					var prop = typeof (T).GetProperty (Marshal.PtrToStringUni (SQLite3.ColumnName16 (stmt, i)));
					if (prop != null && prop.CanWrite)
						prop.SetValue (obj, ReadColumn (stmt, i, prop.PropertyType));
				}
				result.Add (obj);
			});
			return result;
		}

		public void Dispose ()
		{
			SQLite3.Close (_handle);
			_handle = IntPtr.Zero;
		}

		/// <summary>
		/// Prepares with length -1 so SQLite reads the SQL up to its terminator. Parameter indexes
		/// are 1-based, hence i + 1. Stepping stops at the first result that is not Row, and that
		/// result must be Done or Check throws. The finally block finalizes the statement even when
		/// binding, stepping or readRow throws.
		/// </summary>
		private void Execute (string query, object[] args, Action<IntPtr> readRow)
		{
			IntPtr stmt;
			Check (SQLite3.Prepare16 (_handle, query, -1, out stmt, IntPtr.Zero));
			try {
				for (int i = 0; i < args.Length; i++)
					Check (Bind (stmt, i + 1, args[i]));
				SQLite3.Result r;
				while ((r = SQLite3.Step (stmt)) == SQLite3.Result.Row)
					readRow (stmt);
				Check (r, SQLite3.Result.Done);
			} finally {
				SQLite3.Finalize (stmt);
			}
		}

		private static SQLite3.Result Bind (IntPtr stmt, int index, object value)
		{
			if (value == null)
				return SQLite3.BindNull (stmt, index);
			// Only int and long bind as INTEGER; every other value binds as its ToString text, so
			// true binds as "True".
			if (value is int || value is long)
				return SQLite3.BindInt64 (stmt, index, Convert.ToInt64 (value));
			// Transient makes SQLite copy the marshalled text, whose buffer does not outlive the
			// call.
			return SQLite3.BindText16 (stmt, index, value.ToString (), -1, SQLite3.Transient);
		}

		private static object ReadColumn (IntPtr stmt, int index, Type type)
		{
			// Float, Text and Blob columns all come back as a string, so the target property must
			// be a string for them; an INTEGER column such as 5 is converted to the property type,
			// for example int.
			switch (SQLite3.ColumnType (stmt, index)) {
			case SQLite3.ColType.Null:
				return null;
			case SQLite3.ColType.Integer:
				return Convert.ChangeType (SQLite3.ColumnInt64 (stmt, index), type);
			default:
				return Marshal.PtrToStringUni (SQLite3.ColumnText16 (stmt, index));
			}
		}

		/// <summary>
		/// Defaults to OK; Execute passes Done when checking the final step.
		/// </summary>
		private void Check (SQLite3.Result r, SQLite3.Result expected = SQLite3.Result.OK)
		{
			if (r != expected)
				throw SQLiteException.New (r, Marshal.PtrToStringUni (SQLite3.Errmsg16 (_handle)));
		}
	}

	/// <summary>
	/// Native entry points; the functions ending in 16 exchange UTF-16 text, which the callers read
	/// with Marshal.PtrToStringUni.
	/// </summary>
	public static class SQLite3
	{
		/// <summary>
		/// Values match SQLite's primary result codes; Row and Done are the two normal results of a
		/// step.
		/// </summary>
		public enum Result
		{
			OK = 0,
			Error = 1,
			Internal = 2,
			Perm = 3,
			Abort = 4,
			Busy = 5,
			Locked = 6,
			NoMem = 7,
			ReadOnly = 8,
			Interrupt = 9,
			IOError = 10,
			Corrupt = 11,
			NotFound = 12,
			Full = 13,
			CantOpen = 14,
			Protocol = 15,
			Empty = 16,
			Schema = 17,
			TooBig = 18,
			Constraint = 19,
			Mismatch = 20,
			Misuse = 21,
			NoLfs = 22,
			Auth = 23,
			Format = 24,
			Range = 25,
			NotADb = 26,
			Notice = 27,
			Warning = 28,
			Row = 100,
			Done = 101
		}

		/// <summary>
		/// Values match the codes sqlite3_column_type returns.
		/// </summary>
		public enum ColType
		{
			Integer = 1,
			Float = 2,
			Text = 3,
			Blob = 4,
			Null = 5
		}

		/// <summary>
		/// Tells SQLite to copy bound text before the call returns.
		/// </summary>
		public static readonly IntPtr Transient = new IntPtr (-1);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_open_v2")]
		public static extern Result Open (byte[] filename, out IntPtr db, int flags, IntPtr zvfs);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_close")]
		public static extern Result Close (IntPtr db);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_prepare16_v2", CharSet = CharSet.Unicode)]
		public static extern Result Prepare16 (IntPtr db, string sql, int numBytes, out IntPtr stmt, IntPtr pzTail);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_step")]
		public static extern Result Step (IntPtr stmt);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_finalize")]
		public static extern Result Finalize (IntPtr stmt);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_bind_null")]
		public static extern Result BindNull (IntPtr stmt, int index);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_bind_int64")]
		public static extern Result BindInt64 (IntPtr stmt, int index, long value);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_bind_text16", CharSet = CharSet.Unicode)]
		public static extern Result BindText16 (IntPtr stmt, int index, string value, int numBytes, IntPtr free);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_column_count")]
		public static extern int ColumnCount (IntPtr stmt);

		/// <summary>
		/// The returned pointer belongs to SQLite and stays valid only until the next step or
		/// finalize, so callers copy it into a managed string at once.
		/// </summary>
		[DllImport ("sqlite3", EntryPoint = "sqlite3_column_name16")]
		public static extern IntPtr ColumnName16 (IntPtr stmt, int index);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_column_type")]
		public static extern ColType ColumnType (IntPtr stmt, int index);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_column_int64")]
		public static extern long ColumnInt64 (IntPtr stmt, int index);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_column_text16")]
		public static extern IntPtr ColumnText16 (IntPtr stmt, int index);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_last_insert_rowid")]
		public static extern long LastInsertRowid (IntPtr db);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_changes")]
		public static extern int Changes (IntPtr db);

		[DllImport ("sqlite3", EntryPoint = "sqlite3_errmsg16")]
		public static extern IntPtr Errmsg16 (IntPtr db);
	}
}

#pragma warning restore 1591
