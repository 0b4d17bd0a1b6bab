using System;
using System.IO;
using System.Linq;
using Android;
using Android.Content;
using Android.Views;
using Android.Widget;
using SQLite;
using Xunit;

namespace DuoDictionary_Android.Tests
{
	/// <summary>
	/// Each test starts from a deleted database, the way a new device does. One class, so the tests
	/// run one at a time on the one database file and the one device screen.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for every test, so this deletion runs before
		/// each one.
		/// </summary>
		public JobTests()
		{
			DB.Delete();
		}

		/// <summary>
		/// Looks only in the content view of the activity started last, so views of a dialog are
		/// not found here.
		/// </summary>
		private static T View<T>(int id) where T : View => Device.Current.FindViewById<T>(id);

		/// <summary>
		/// Returns null while the list has no adapter, which is the case before any search and
		/// after a language change clears it.
		/// </summary>
		private static string[] SearchFor(string text)
		{
			View<EditText>(Resource.Id.txtSearch).Text = text;
			View<Button>(Resource.Id.btnSearch).PerformClick();
			var adapter = View<ListView>(Resource.Id.lvResult).Adapter;
			return adapter == null ? null : Enumerable.Range(0, adapter.Count).Select(i => (string)adapter.GetItem(i)).ToArray();
		}

		[Fact]
		public void LaunchShowsTheSplashThenTheSearchScreen()
		{
			// Passes only if the launched activity's OnCreate starts MainActivity before Launch
			// returns, because Device.Start replaces Current at once.
			Device.Launch(typeof(SplashActivity).Assembly);

			Assert.IsType<MainActivity>(Device.Current);
		}

		[Fact]
		public void MainScreenCopiesTheBundledDatabaseAndWiresItsViews()
		{
			Device.Start(typeof(MainActivity));

			// The database at the target path must be a byte-for-byte copy of the one bundled in
			// Assets.
			Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", Settings.DBName)), File.ReadAllBytes(Settings.DBTargetPath));
			Assert.Equal("English", View<RadioButton>(Resource.Id.radEN).Text);
		}

		[Fact]
		public void SearchListsSortedMatchesAnywhereAndAnEmptyFieldChangesNothing()
		{
			Device.Start(typeof(MainActivity));

			Assert.Equal(new[] { "Good morning", "Good night", "Goodbye" }, SearchFor("Good"));
			Assert.Equal(new[] { "Good night" }, SearchFor(" night "));
			// An empty field leaves the list from the previous search, here the single result of "
			// night ".
			Assert.Equal(new[] { "Good night" }, SearchFor(""));
		}

		[Fact]
		public void LanguageClearsTheScreenAndTheNextSearchLooksInIt()
		{
			Device.Start(typeof(MainActivity));
			SearchFor("Good");

			View<RadioButton>(Resource.Id.radAR).PerformClick();

			Assert.Equal("", View<EditText>(Resource.Id.txtSearch).Text);
			Assert.Null(View<ListView>(Resource.Id.lvResult).Adapter);
			Assert.Equal(new[] { "تصبح على خير", "صباح الخير" }, SearchFor("خير"));
			View<RadioButton>(Resource.Id.radUR).PerformClick();
			Assert.Equal(new[] { "شکریہ" }, SearchFor("شکریہ"));
		}

		[Fact]
		public void ResultOpensItsDetailsAndAPositionWithNoResultOpensNone()
		{
			Device.Start(typeof(MainActivity));
			SearchFor("Good");
			var list = View<ListView>(Resource.Id.lvResult);

			// The last search gave three results at positions 0 to 2, so position 3 has no row and
			// no dialog is shown.
			list.PerformItemClick(null, 3, 0);
			Assert.Null(Device.Dialog);

			// Position 1 of the sorted results is "Good night", the phrase whose three languages
			// the dialog must show.
			list.PerformItemClick(null, 1, 0);

			Assert.Equal("Good night", Device.Dialog.FindViewById<TextView>(Resource.Id.tvPhraseEN).Text);
			Assert.Equal("تصبح على خير", Device.Dialog.FindViewById<TextView>(Resource.Id.tvPhraseAR).Text);
			Assert.Equal("شب بخیر", Device.Dialog.FindViewById<TextView>(Resource.Id.tvPhraseUR).Text);
		}

		[Fact]
		public void HeaderStartsAViewIntentForTheHeaderUrl()
		{
			Device.Start(typeof(MainActivity));

			View<ImageView>(Resource.Id.ivHeader).PerformClick();

			Assert.Equal(Intent.ActionView, Device.Intent.Action);
			Assert.Equal(Settings.HeaderUrl, Device.Intent.Data.ToString());
		}

		[Fact]
		public void CreateMakesFourSampleRowsNumberedInInsertOrder()
		{
			DB.Create();

			// The empty term matches every row, which come back in ID order, 1 to 4.
			var rows = DB.Search("ID", "");
			Assert.Equal(new[] { 1, 2, 3, 4 }, rows.Select(d => d.ID));
			Assert.Equal(new[] { "John Doe EN", "Jane Doe EN", "Bob Doe EN", "Bob Baker EN" }, rows.Select(d => d.PhraseEN));
		}

		[Fact]
		public void LoadNeverReplacesAnExistingDatabaseUntilItIsDeleted()
		{
			DB.Create();
			Device.Start(typeof(MainActivity));
			// The sample rows from Create are kept rather than replaced by the bundled copy, and
			// come back sorted, so "Bob Baker EN" comes before "Bob Doe EN".
			Assert.Equal(new[] { "Bob Baker EN", "Bob Doe EN" }, SearchFor("Bob"));

			DB.Delete();
			Assert.False(File.Exists(Settings.DBTargetPath));
			Device.Start(typeof(MainActivity));
			Assert.Empty(SearchFor("Bob"));
		}

		[Fact]
		public void SearchBindsTheTermAndOpensNoDatabaseForAnUnknownColumn()
		{
			DB.Create();
			Assert.Equal("Jane Doe UR", DB.Search("PhraseAR2", "Jane").Single().PhraseUR);
			// The quoted text is matched as a literal term, so it finds no row.
			Assert.Empty(DB.Search("PhraseEN", "' OR '1'='1"));

			DB.Delete();
			// A column name the search does not know returns an empty list without creating the
			// database file.
			Assert.Empty(DB.Search("PhraseEN LIKE '%' OR ID", "x"));
			Assert.False(File.Exists(Settings.DBTargetPath));
		}

		[Fact]
		public void ConnectionInsertsAndQueriesArabicAndUrduAndReportsErrors()
		{
			string path = Path.GetTempFileName();
			using (var db = new SQLiteConnection(path))
			{
				db.Query<Dictionary>("CREATE TABLE Dictionary (ID INTEGER PRIMARY KEY AUTOINCREMENT, PhraseEN, PhraseAR, PhraseAR2, PhraseUR)");
				var row = new Dictionary { PhraseEN = "Thank you", PhraseAR = "شكراً", PhraseUR = "شکریہ" };
				// Insert returns the count of rows written, one, and sets the new auto-increment
				// ID on the object.
				Assert.Equal(1, db.Insert(row));
				Assert.Equal(1, row.ID);

				var found = db.Query<Dictionary>("SELECT * FROM Dictionary WHERE PhraseUR = ?", "شکریہ").Single();
				Assert.Equal(new[] { "Thank you", "شكراً", null }, new[] { found.PhraseEN, found.PhraseAR, found.PhraseAR2 });
				Assert.Equal(SQLite3.Result.Error, Assert.Throws<SQLiteException>(() => db.Query<Dictionary>("SELECT * FROM Nowhere")).Result);
			}
			File.Delete(path);
		}
	}
}
