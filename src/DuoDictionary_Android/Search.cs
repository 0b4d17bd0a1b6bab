using System.Collections.Generic;
using System.Linq;

namespace DuoDictionary_Android
{
	/// <summary>
	/// Searches the column of one language and keeps the rows it found, so that a position in the
	/// result list gives back its whole phrase.
	/// </summary>
	public class Search
	{
		private List<Dictionary> _items = new List<Dictionary>();

		public string[] GetItems(Enums.Language lang, string searchTerm)
		{
			switch (lang)
			{
				case Enums.Language.Arabic:
					_items = DB.Search("PhraseAR", searchTerm);
					return _items.Select(d => d.PhraseAR).ToArray();
				case Enums.Language.Urdu:
					_items = DB.Search("PhraseUR", searchTerm);
					return _items.Select(d => d.PhraseUR).ToArray();
				default:
					_items = DB.Search("PhraseEN", searchTerm);
					return _items.Select(d => d.PhraseEN).ToArray();
			}
		}

		/// <summary>
		/// The row at that position of the last results, or null where there is none.
		/// </summary>
		public Dictionary GetItem(int position)
		{
			return position >= 0 && position < _items.Count ? _items[position] : null;
		}
	}
}
