// Stand-in for Mono.Android on an Android device, which these machines do not have: the app and
// host members that the app calls, and no more.
using System;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
	}

	public class Activity : Context
	{
		internal View ContentView;

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		internal void Create() => OnCreate(null);

		public AssetManager Assets => new AssetManager();

		public LayoutInflater LayoutInflater => new LayoutInflater(GetType().Assembly);

		public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null);

		public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);

		/// <summary>
		/// Starts the activity and runs its OnCreate at once, before this call returns; Android
		/// queues the start and creates the activity only after the current callback ends.
		/// </summary>
		public void StartActivity(Type type) => Device.Start(type);

		/// <summary>
		/// Only records the intent for Device.Screen; Android would resolve it and open the app
		/// that handles the action.
		/// </summary>
		public void StartActivity(Intent intent) => Device.Intent = intent;
	}

	public class AlertDialog
	{
		private View _view;

		public void Show() => Device.Dialog = _view;

		public class Builder
		{
			private readonly AlertDialog _dialog = new AlertDialog();

			public Builder(Context context) { }

			public Builder SetView(View view)
			{
				_dialog._view = view;
				return this;
			}

			public AlertDialog Create() => _dialog;
		}
	}
}

namespace Android.Content
{
	public abstract class Context { }

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public string Action { get; }
		public Android.Net.Uri Data { get; }
	}
}

namespace Android.Content.Res
{
	/// <summary>
	/// The app's Assets folder, copied beside its assembly.
	/// </summary>
	public class AssetManager
	{
		public Stream Open(string fileName) => File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", fileName));
	}
}

namespace Android.Net
{
	public class Uri
	{
		private string _uriString;

		public static Uri Parse(string uriString) => new Uri { _uriString = uriString };

		public override string ToString() => _uriString;
	}
}

namespace Android.OS
{
	public class Bundle { }
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
}

namespace Android
{
	public static class Resource
	{
		public static class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}
