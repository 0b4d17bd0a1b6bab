/*
 * Drives the search screen. OnCreate wires the search button, the header image, the result list
 * and three language radio buttons, then hands DB.Load the asset stream named by Settings.DBName.
 * A search passes the language held in _lang and the trimmed text to the shared Search instance,
 * and its string array fills the list. Tapping a row asks that same instance for the Dictionary at
 * the tapped position and shows the English, Arabic and Urdu phrases in a dialog.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;

namespace DuoDictionary_Android
{
    [Activity(Label = "DUO Dictionary", Theme = "@style/Theme.Main")]
    public class MainActivity : Activity
    {
		/// <summary>
		/// Starts as English, the first enum member, until a language radio button is clicked.
		/// </summary>
		private Enums.Language _lang;
		private Search _search = new Search();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SearchItem);
			
			var btn = FindViewById<Button>(Resource.Id.btnSearch);
			btn.Click += btnSearch_Click;

			var hdr = FindViewById<ImageView>(Resource.Id.ivHeader);
			hdr.Click += ivHeader_Click;

			var lst = FindViewById<ListView>(Resource.Id.lvResult);
			lst.ItemClick += OnListItemClick;

			var radEN = FindViewById<RadioButton>(Resource.Id.radEN);
			var radAR = FindViewById<RadioButton>(Resource.Id.radAR);
			var radUR = FindViewById<RadioButton>(Resource.Id.radUR);
			radEN.Click += radLang_Click;
			radAR.Click += radLang_Click;
			radUR.Click += radLang_Click;

			DB.Load(Assets.Open(Settings.DBName));
        }

		void OnListItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			Dictionary d = _search.GetItem(e.Position);
			// A null item means nothing is shown for that tap.
			if (d != null)
			{
				// Create layout
				View v = LayoutInflater.Inflate(Resource.Layout.ShowItem, null);

				// english
				TextView textEN = v.FindViewById<TextView>(Resource.Id.tvPhraseEN);
				textEN.Text = d.PhraseEN;

				// arabic
				TextView textAR = v.FindViewById<TextView>(Resource.Id.tvPhraseAR);
				textAR.Text = d.PhraseAR;

				// urdu
				TextView textUR = v.FindViewById<TextView>(Resource.Id.tvPhraseUR);
				textUR.Text = d.PhraseUR;

				// build
				AlertDialog.Builder adb = new AlertDialog.Builder(this);
				adb.SetView(v);
				adb.Create().Show();
			}
		}

		void radLang_Click (object sender, EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;
			// The button text must equal a member name exactly, such as "Arabic", or Enum.Parse
			// throws ArgumentException; the text box and the list are then cleared so results from
			// the earlier language do not stay on screen.
			_lang = (Enums.Language)Enum.Parse(typeof(Enums.Language), rb.Text);
			EditText txt = FindViewById<EditText>(Resource.Id.txtSearch);
			txt.Text = String.Empty;
			ListView lst = FindViewById<ListView>(Resource.Id.lvResult);
			lst.Adapter = null;
		}

		void ivHeader_Click (object sender, EventArgs e)
		{
			Android.Net.Uri uri = Android.Net.Uri.Parse(Settings.HeaderUrl);
			Intent intent = new Intent(Intent.ActionView, uri);
			StartActivity(intent);
		}

		void btnSearch_Click (object sender, EventArgs e)
		{
			var txt = FindViewById<EditText>(Resource.Id.txtSearch);
			if (!String.IsNullOrEmpty(txt.Text))
			{
				// A whitespace-only entry passes the emptiness check above and is searched as an
				// empty string after Trim.
				string[] arrData = _search.GetItems(_lang, txt.Text.Trim());
				var lst = FindViewById<ListView>(Resource.Id.lvResult);
				lst.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, arrData);
			}
		}
    }
}
