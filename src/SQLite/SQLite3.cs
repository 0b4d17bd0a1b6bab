/*
 * Supporting types for the binding: an exception that keeps the SQLite result code, a connection
 * string whose DatabasePath is the given string unchanged, and marker attributes read through
 * reflection. SQLiteConnection checks PrimaryKey, AutoIncrement and Ignore when it builds an
 * INSERT.
 */
using System;

#pragma warning disable 1591

namespace SQLite
{
	public class SQLiteException : Exception
	{
		public SQLite3.Result Result { get; private set; }

		/// <summary>
		/// Protected, so instances come from the static New factory.
		/// </summary>
		protected SQLiteException(SQLite3.Result r, string message)
			: base(message)
		{
			Result = r;
		}

		public static SQLiteException New(SQLite3.Result r, string message)
		{
			return new SQLiteException (r, message);
		}
	}

	internal class SQLiteConnectionString
	{
		public string ConnectionString { get; private set; }
		public string DatabasePath { get; private set; }

		public SQLiteConnectionString(string connectionString)
		{
			ConnectionString = connectionString;

			// The whole string is used as the file path with no parsing.
			DatabasePath = connectionString;
		}
	}

	public class PrimaryKeyAttribute : Attribute
	{
	}

	public class AutoIncrementAttribute : Attribute
	{
	}

	public class IndexedAttribute : Attribute
	{
		public string Name { get; set; }
		public int Order { get; set; }
		public virtual bool Unique { get; set; }

		public IndexedAttribute ()
		{
		}

		public IndexedAttribute (string name, int order)
		{
			Name = name;
			Order = order;
		}
	}

	public class IgnoreAttribute : Attribute
	{
	}

	public class UniqueAttribute : IndexedAttribute
	{
		/// <summary>
		/// Always reports true; the setter discards its value, so Unique = false in an attribute
		/// usage has no effect.
		/// </summary>
		public override bool Unique {
			get { return true; }
			set { }
		}
	}

	public class MaxLengthAttribute : Attribute
	{
		public int Value { get; private set; }

		public MaxLengthAttribute (int length)
		{
			Value = length;
		}
	}

	public class CollationAttribute: Attribute
	{
		public string Value {get; private set; }

		public CollationAttribute (string collation)
		{
			Value = collation;
		}
	}
}
#pragma warning restore 1591
