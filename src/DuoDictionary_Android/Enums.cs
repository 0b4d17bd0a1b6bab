/*
 * Languages a search can target; the radio button text is parsed into these member names.
 */
namespace DuoDictionary_Android
{
	public class Enums
	{
		public enum Language
		{
			English,
			Arabic,
			Urdu
		}
	}
}
