// Stand-in for Mono.Android's views on an Android device: each view holds what the app sets and
// reads on it, and the device taps it through PerformClick and PerformItemClick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.Views
{
	public class View
	{
		internal string Name;
		internal int Id;
		internal readonly List<View> Children = new List<View>();

		public event EventHandler Click;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public T FindViewById<T>(int id) where T : View => All().FirstOrDefault(v => v.Id == id) as T;

		internal IEnumerable<View> All() => new[] { this }.Concat(Children.SelectMany(c => c.All()));
	}

	public class ViewGroup : View { }

	/// <summary>
	/// Reads the app's Resources/layout/&lt;Name&gt;.axml, the name and ids being those of the app's
	/// Resource class. An element whose class the stand-in lacks becomes a ViewGroup.
	/// </summary>
	public class LayoutInflater
	{
		private static readonly XNamespace AndroidSchema = "http://schemas.android.com/apk/res/android";
		private readonly Assembly _app;

		internal LayoutInflater(Assembly app)
		{
			_app = app;
		}

		/// <summary>
		/// The root is ignored and the built view is never attached to it, whereas Android adds the
		/// inflated view to a non-null root.
		/// </summary>
		public View Inflate(int resource, ViewGroup root)
		{
			string name = Constants("Layout").GetFields().First(f => (int)f.GetValue(null) == resource).Name;
			return Build(XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "layout", name + ".axml")));
		}

		private Type Constants(string kind) => _app.GetTypes().First(t => t.Name == "Resource").GetNestedType(kind);

		private View Build(XElement element)
		{
			var view = (View)Activator.CreateInstance(Type.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(ViewGroup));
			string id = (string)element.Attribute(AndroidSchema + "id");
			if (id != null)
			{
				view.Name = id.Substring(id.IndexOf('/') + 1);
				view.Id = (int)Constants("Id").GetField(view.Name).GetValue(null);
			}
			if (view is Widget.TextView text)
				text.Text = (string)element.Attribute(AndroidSchema + "text") ?? "";
			foreach (var child in element.Elements())
				view.Children.Add(Build(child));
			return view;
		}
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		public string Text { get; set; }
	}

	public class EditText : TextView { }

	public class Button : TextView { }

	public class RadioButton : Button { }

	public class ImageView : View { }

	public interface IListAdapter
	{
		int Count { get; }
		object GetItem(int position);
	}

	public class ArrayAdapter<T> : IListAdapter
	{
		private readonly T[] _objects;

		/// <summary>
		/// The context and the row layout id are ignored; Android uses that layout to draw each
		/// item of the list.
		/// </summary>
		public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
		{
			_objects = objects;
		}

		public int Count => _objects.Length;

		public object GetItem(int position) => _objects[position];
	}

	public class AdapterView : ViewGroup
	{
		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>
		/// The view and id are dropped and the event carries only the position, while Android's
		/// ItemClickEventArgs also gives the parent, the view and the id.
		/// </summary>
		public bool PerformItemClick(View view, int position, long id)
		{
			ItemClick?.Invoke(this, new ItemClickEventArgs(position));
			return ItemClick != null;
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(int position)
			{
				Position = position;
			}

			public int Position { get; }
		}
	}

	public class ListView : AdapterView
	{
		public IListAdapter Adapter { get; set; }
	}
}
