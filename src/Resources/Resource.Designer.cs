// Resource ids in aapt's numbering, written by hand.
namespace eDic
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int icn = 2130837504;
		}

		public partial class Layout
		{
			public const int Internet = 2130903040;
			public const int Main = 2130903041;
			public const int activity_animals = 2130903042;
			public const int activity_colours = 2130903043;
			public const int activity_dashboard = 2130903044;
			public const int activity_day = 2130903045;
			public const int activity_fruits = 2130903046;
			public const int activity_month = 2130903047;
			public const int activity_vegitble = 2130903048;
			public const int listview_item_layout = 2130903049;
			public const int manipulate = 2130903050;
		}

		public partial class Style
		{
			public const int SinhalaTheme = 2130968576;
		}

		public partial class Menu
		{
			public const int menu_firebase = 2131034112;
		}

		public partial class Id
		{
			public const int autoCompleteTextView1 = 2131099648;
			public const int ad_view = 2131099649;
			public const int button1 = 2131099650;
			public const int button2 = 2131099651;
			public const int button3 = 2131099652;
			public const int button4 = 2131099653;
			public const int button5 = 2131099654;
			public const int button6 = 2131099655;
			public const int button7 = 2131099656;
			public const int t_name = 2131099657;
			public const int t_email = 2131099658;
			public const int my_toolbar = 2131099659;
			public const int input_name = 2131099660;
			public const int input_email = 2131099661;
			public const int list_account = 2131099662;
			public const int menu_add = 2131099663;
			public const int menu_save = 2131099664;
			public const int menu_refresh = 2131099665;
			public const int menu_delete = 2131099666;
		}
	}
}
