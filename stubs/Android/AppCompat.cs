// Stand-in for Xamarin.Android.Support.v7.AppCompat: the activity with a toolbar as its action bar.
using Android.Views;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
        public Widget.Toolbar SupportActionBar { get; private set; }
        /// <summary>
        /// The toolbar itself is kept here; AppCompat wraps it in an ActionBar.
        /// </summary>
        public void SetSupportActionBar(Widget.Toolbar toolbar) => SupportActionBar = toolbar;
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public string Title { get; set; }
    }
}
