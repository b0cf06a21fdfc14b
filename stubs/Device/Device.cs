// Stand-in for an Android phone: starts eDic's launcher activity, takes commands from standard input and prints the screen.
using System.Reflection;
using Android.App;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

public static class Device
{
    static readonly Assembly app = Assembly.Load("eDic");

    static int Main(string[] args)
    {
        try
        {
            Console.WriteLine(Launch(!args.Contains("--offline")));
            for (string line; (line = Console.ReadLine()) != null && line != "quit";) Console.WriteLine(Do(line));
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("crash: " + e.Message);
            return 1;
        }
    }

    public static string Launch(bool online)
    {
        Phone.Online = online;
        Phone.Stack.Clear();
        return Do("start " + app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true).Name);
    }

    public static string Do(string line)
    {
        var words = line.Split(' ', 3);
        var top = Phone.Stack.LastOrDefault();
        var said = "";
        // Each command runs inside Phone.Run, which also drains the async work the app queues, so
        // network replies are handled before the screen is drawn; on a phone they would arrive
        // after the command returns.
        Phone.Run(() =>
        {
            if (words[0] == "start" && app.GetTypes().FirstOrDefault(t => t.Name == words[^1] && t.IsSubclassOf(typeof(Activity))) is Type type) Phone.Start(type);
            else if (line == "back" && top != null) top.Finish();
            else if (words[0] == "menu" && top?.Menu.FirstOrDefault(i => Res.Name("Id", i.ItemId) == words[^1]) is MenuItem item) top.OnOptionsItemSelected(item);
            else if (words.Length < 2 || words[0] is not ("tap" or "type" or "pick")) said = "no such command, activity or menu item\n";
            else if (top?.Content.All().FirstOrDefault(v => v.Id != 0 && Res.Name("Id", v.Id) == words[1]) is not View view) said = "no such view\n";
            else if (words[0] == "tap") view.PerformClick();
            else if (words[0] == "type") ((TextView)view).Text = words.Length > 2 ? words[2] : "";
            else ((ListView)view).PerformItemClick(int.Parse(words[2]));
        });
        Phone.Run(() => said += Screen(Phone.Stack.LastOrDefault()));
        return said;
    }

    static string Screen(Activity top)
    {
        var lines = new List<string> { $"== {(top as AppCompatActivity)?.SupportActionBar?.Title ?? top?.Label ?? "(no activity)"} ==" };
        if (top != null)
        {
            lines.AddRange(top.Content.All().Where(v => v is not ViewGroup).Select(v => $"{(v.Id == 0 ? "" : Res.Name("Id", v.Id) + " ")}{v.GetType().Name}: {v}"));
            lines.AddRange(top.Menu.Select(i => $"menu {Res.Name("Id", i.ItemId)}: {i.Title}"));
        }
        lines.AddRange(Phone.Toasts.Select(t => "toast: " + t));
        Phone.Toasts.Clear();
        return string.Join("\n", lines);
    }
}
