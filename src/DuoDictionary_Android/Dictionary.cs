/*
 * One row of the "Dictionary" table, holding phrase columns; Insert leaves ID to SQLite and then
 * copies back the new row id.
 */
namespace DuoDictionary_Android
{
	public class Dictionary
	{
		[SQLite.PrimaryKey, SQLite.AutoIncrement]
		public int ID
		{
			get; set;
		}

		public string PhraseAR
		{
			get; set;
		}

		public string PhraseAR2
		{
			get; set;
		}

		public string PhraseEN
		{
			get; set;
		}

		public string PhraseUR
		{
			get; set;
		}
	}
}
