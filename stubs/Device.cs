// Stand-in for the Android device: it loads the app, starts its activities and prints their
// screen as text, then takes the user's taps and typing from standard input.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
	public static class Device
	{
		public static Activity Current { get; private set; }
		public static View Dialog { get; internal set; }
		public static Intent Intent { get; internal set; }

		/// <summary>
		/// Starts the app's activity marked MainLauncher.
		/// </summary>
		public static void Launch(Assembly app)
		{
			Start(app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
		}

		/// <summary>
		/// Puts a new activity of that type on the screen, in its theme, and runs its OnCreate.
		/// </summary>
		public static void Start(Type type)
		{
			Console.WriteLine("start " + type.Name + " " + type.GetCustomAttribute<ActivityAttribute>()?.Theme);
			Current = (Activity)Activator.CreateInstance(type);
			Dialog = null;
			Intent = null;
			Current.Create();
		}

		/// <summary>
		/// Each view with an id and its text, the list's items, then a dialog or an intent shown
		/// since the last screen.
		/// </summary>
		public static string Screen()
		{
			var screen = new StringBuilder("== " + Current.GetType().Name + "\n");
			Print(screen, Current.ContentView);
			if (Dialog != null)
				Print(screen.Append("== dialog\n"), Dialog);
			if (Intent != null)
				screen.Append("== intent " + Intent.Action + " " + Intent.Data + "\n");
			Dialog = null;
			Intent = null;
			return screen.ToString();
		}

		private static void Print(StringBuilder screen, View root)
		{
			foreach (var view in root.All().Where(v => v.Name != null))
			{
				screen.Append(view.Name + " " + view.GetType().Name);
				screen.Append(view is TextView text ? " \"" + text.Text + "\"\n" : "\n");
				var adapter = (view as ListView)?.Adapter;
				for (int i = 0; i < adapter?.Count; i++)
					screen.Append("  " + i + ": " + adapter.GetItem(i) + "\n");
			}
		}

		/// <summary>
		/// mono Mono.Android.exe App.dll, then the commands type &lt;id&gt; &lt;text&gt;, tap &lt;id&gt;
		/// and item &lt;position&gt;, one a line, until input ends.
		/// </summary>
		public static void Main(string[] args)
		{
			Launch(Assembly.LoadFrom(args[0]));
			Console.Write(Screen());
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Split(new[] { ' ' }, 3);
				var views = Current.ContentView.All();
				if (words[0] == "type")
					((TextView)views.First(v => v.Name == words[1])).Text = words.Length > 2 ? words[2] : "";
				else if (words[0] == "tap")
					views.First(v => v.Name == words[1]).PerformClick();
				else if (words[0] == "item")
					views.OfType<ListView>().First().PerformItemClick(null, int.Parse(words[1]), 0);
				else
					Console.WriteLine("commands: type <id> <text>, tap <id>, item <position>");
				Console.Write(Screen());
			}
		}
	}
}
