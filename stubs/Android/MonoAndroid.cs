// Stand-in for Mono.Android: only what eDic calls, run on the stand-in phone (Phone) instead of a device.
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class Activity : Context
    {
        public View Content { get; private set; }
        public Menu Menu { get; } = new Menu();
        public string Label => GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
        public MenuInflater MenuInflater => new MenuInflater();
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        /// <summary>
        /// SetTheme has an empty body here, so the theme id is ignored; Android applies that theme
        /// to the activity.
        /// </summary>
        public void SetTheme(int resid) { }
        public void SetContentView(int layoutResID) => Content = new LayoutInflater().Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);
        /// <summary>
        /// Creates the new activity at once, running its OnCreate and OnCreateOptionsMenu inside
        /// this call; Android's StartActivity returns first and creates the activity later.
        /// </summary>
        public void StartActivity(Intent intent) => Phone.Start(intent.Type);
        /// <summary>
        /// Only removes the activity from the stack, with no lifecycle callbacks, unlike Android's
        /// Finish, which goes on to pause and destroy it.
        /// </summary>
        public void Finish() => Phone.Stack.Remove(this);
    }

    // The stand-in device: a back stack of activities and one main thread.
    public static class Phone
    {
        public static bool Online = true;
        public static readonly List<Activity> Stack = new();
        public static readonly List<string> Toasts = new();
        static readonly BlockingCollection<Action> queue = new();
        static int running;

        class MainThread : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
            public override void OperationStarted() => Interlocked.Increment(ref running);
            public override void OperationCompleted() => Interlocked.Decrement(ref running);
        }

        public static void Start(Type type)
        {
            Res.R ??= type.Assembly.GetTypes().First(t => t.Name == "Resource");
            var activity = (Activity)Activator.CreateInstance(type);
            Stack.Add(activity);
            activity.OnCreate(null);
            activity.OnCreateOptionsMenu(activity.Menu);
        }

        // Runs the action and all that it queues on the main thread until the app is idle.
        public static void Run(Action action)
        {
            var caller = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new MainThread());
            try
            {
                queue.Add(action);
                while (running > 0 || queue.Count > 0) queue.Take()();
            }
            finally { SynchronizationContext.SetSynchronizationContext(caller); }
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string ConnectivityService = "connectivity", LayoutInflaterService = "layout_inflater";
        public Context ApplicationContext => Android.App.Application.Context;
        public Context BaseContext => this;
        /// <summary>
        /// Any name other than ConnectivityService gives a new LayoutInflater, unlike Android,
        /// which returns null for unknown service names.
        /// </summary>
        public object GetSystemService(string name) => name == ConnectivityService ? new Android.Net.ConnectivityManager() : new LayoutInflater();
    }

    public class Intent(Context packageContext, Type type)
    {
        internal Type Type => type;
    }
}

namespace Android.Net
{
    public class ConnectivityManager
    {
        public NetworkInfo ActiveNetworkInfo => Android.App.Phone.Online ? new NetworkInfo() : null;
    }

    public class NetworkInfo
    {
        /// <summary>
        /// Always true here; Android reports the network's actual state.
        /// </summary>
        public bool IsConnected => true;
    }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Runtime
{
    public class RegisterAttribute(string name) : Attribute { }

    // The app's Resource class, and the XML files under Resources/ that aapt would compile.
    public static class Res
    {
        public static Type R;

        public static string Name(string kind, int value) =>
            R.GetNestedType(kind).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == value)?.Name ?? throw new Exception($"no {kind} {value}");

        public static XElement Load(string kind, int value) =>
            XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", kind.ToLower(), Name(kind, value) + ".xml"));

        public static string Attr(XElement e, string name) => e.Attribute(XName.Get(name, "http://schemas.android.com/apk/res/android"))?.Value.Replace("\\n", "\n");

        public static int Id(XElement e) => Attr(e, "id")?.Split('/')[1] is string id ? (int?)R.GetNestedType("Id").GetField(id)?.GetValue(null) ?? throw new Exception("no id " + id) : 0;
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible }

    public class View
    {
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public List<View> Children { get; } = new();
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
        public IEnumerable<View> All() => Children.SelectMany(c => c.All()).Prepend(this);
        public T FindViewById<T>(int id) where T : View => (T)All().FirstOrDefault(v => v.Id == id);
    }

    public class ViewGroup : View { }

    public class LayoutInflater
    {
        /// <summary>
        /// The root argument is ignored, so the new view is never attached to it as Android does
        /// when root is not null.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => Create(Res.Load("Layout", resource));

        static View Create(XElement e)
        {
            var name = e.Name.LocalName.Split('.').Last();
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == name) ?? throw new Exception("no view " + name));
            view.Id = Res.Id(e);
            if (view is TextView text) text.Text = Res.Attr(e, "text") ?? "";
            view.Children.AddRange(e.Elements().Select(Create));
            return view;
        }
    }

    public interface IMenu { }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public class Menu : List<MenuItem>, IMenu { }

    public record MenuItem(int ItemId, string Title) : IMenuItem;

    public class MenuInflater
    {
        public void Inflate(int menuRes, IMenu menu) =>
            ((Menu)menu).AddRange(Res.Load("Menu", menuRes).Elements().Select(e => new MenuItem(Res.Id(e), Res.Attr(e, "title"))));
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; } = "";
        public override string ToString() => Text;
    }

    public class Button : TextView { }

    public class EditText : TextView { }

    public class LinearLayout : ViewGroup { }

    public class AutoCompleteTextView : EditText
    {
        public BaseAdapter Adapter { get; set; }

        // As Android's ArrayAdapter filter: the items that start with the typed text, case ignored, once two characters are typed.
        public override string ToString() => Text + (Text.Length < 2 || Adapter == null ? "" : string.Concat(Enumerable.Range(0, Adapter.Count)
            .Select(i => Adapter.GetItem(i).ToString()).Where(s => s.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase)).Select(s => "\n  > " + s)));
    }

    public class ListView : View
    {
        public BaseAdapter Adapter { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public void PerformItemClick(int position) => ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(position));

        public override string ToString() => Visibility != ViewStates.Visible || Adapter == null ? "" : string.Concat(Enumerable.Range(0, Adapter.Count)
            .Select(i => $"\n  {i}: " + string.Join(" | ", Adapter.GetView(i, null, null).All().OfType<TextView>())));
    }

    public static class AdapterView
    {
        public class ItemClickEventArgs(int position) : EventArgs
        {
            public int Position => position;
        }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        /// <summary>
        /// Empty body, unlike Android, which notifies the adapter's registered observers.
        /// </summary>
        public void NotifyDataSetChanged() { }
    }

    public class ArrayAdapter<T>(Context context, int resource, IList<T> objects) : BaseAdapter
    {
        public override int Count => objects.Count;
        public override Java.Lang.Object GetItem(int position) => new Java.Lang.Object(objects[position]);
        public override long GetItemId(int position) => position;
        /// <summary>
        /// Throws, unlike Android's ArrayAdapter, which inflates the given resource layout and
        /// shows the item's text.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) => throw new NotSupportedException();
    }

    public enum ToastLength { Long }

    public class Toast(string text)
    {
        /// <summary>
        /// Context and duration are ignored, and Show only records the text in Phone.Toasts instead
        /// of displaying it.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() => Android.App.Phone.Toasts.Add(text);
    }
}

namespace Java.Lang
{
    public class Object(object value)
    {
        public static implicit operator Object(int value) => new Object(value);
        public override string ToString() => value.ToString();
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleDropDownItem1Line = 17367050;
        }
    }
}

namespace Android.Provider { class Placeholder { } }
namespace Android.Graphics { class Placeholder { } }
namespace Android.Media { class Placeholder { } }
namespace Android.Content.Res { class Placeholder { } }
namespace Android.Util { class Placeholder { } }
namespace Android.Support.V4.App { class Placeholder { } }
namespace Java.Security { class Placeholder { } }
