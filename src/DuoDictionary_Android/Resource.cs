#pragma warning disable 1591

namespace DuoDictionary_Android
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public Resource() {}

		public static void UpdateIdValues() {
		}

		public partial class Attribute
		{
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {}
		}
		
		public partial class Drawable
		{
			// aapt resource value: 0x7f020000
			public const int Header = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ic_launcher = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Splash = 2130837506;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {}
		}
		
		public partial class Id
		{
			// aapt resource value: 0x7f060004
			public const int btnSearch = 2131099652;
			
			// aapt resource value: 0x7f060001
			public const int ivHeader = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int linearLayout1 = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int linearLayout2 = 2131099650;
			
			// aapt resource value: 0x7f060009
			public const int lvResult = 2131099657;
			
			// aapt resource value: 0x7f060007
			public const int radAR = 2131099655;
			
			// aapt resource value: 0x7f060006
			public const int radEN = 2131099654;
			
			// aapt resource value: 0x7f060005
			public const int radLang = 2131099653;
			
			// aapt resource value: 0x7f060008
			public const int radUR = 2131099656;
			
			// aapt resource value: 0x7f06000a
			public const int tblResult = 2131099658;
			
			// aapt resource value: 0x7f06000c
			public const int tvPhraseAR = 2131099660;
			
			// aapt resource value: 0x7f06000b
			public const int tvPhraseEN = 2131099659;
			
			// aapt resource value: 0x7f06000d
			public const int tvPhraseUR = 2131099661;
			
			// aapt resource value: 0x7f060003
			public const int txtSearch = 2131099651;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {}
		}
		
		public partial class Layout
		{
			// aapt resource value: 0x7f030000
			public const int SearchItem = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ShowItem = 2130903041;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {}
		}
		
		public partial class String
		{
			// aapt resource value: 0x7f040000
			public const int app_name = 2130968576;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {}
		}
		
		public partial class Style
		{
			// aapt resource value: 0x7f050001
			public const int Theme_Main = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {}
		}
	}
}
#pragma warning restore 1591
