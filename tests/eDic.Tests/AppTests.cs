/*
 * xUnit tests that drive the app through Device commands, against an in-process FirebaseServer on
 * a free loopback port. The static constructor starts that server and sets FIREBASE_URL before any
 * test runs. The users query reads and writes the users node directly, so tests can seed data with
 * Store and check results with Words. Store relaunches the device online and empties users before
 * posting, so each data test starts from a known list.
 */
using System.Net;
using System.Net.Sockets;
using Android.App;
using eDic.Model;
using Firebase.Xamarin.Database;
using Xunit;

public class AppTests
{
    static readonly ChildQuery users;

    static AppTests()
    {
        // Binding to port 0 lets the OS choose a free port; the listener is stopped again so
        // FirebaseServer can bind that same port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
        free.Stop();
        FirebaseServer.Start(new Uri(url).Port);
        Environment.SetEnvironmentVariable("FIREBASE_URL", url);
        users = new FirebaseClient(url).Child("users");
    }

    /// <summary>
    /// Gives each stored entry as Word=character, joined by commas; a word seeded by Store shows
    /// as, for example, Pani=-.
    /// </summary>
    static string Words() => string.Join(", ", users.OnceAsync<Account>().Result.Select(u => u.Object.Word + "=" + u.Object.character));

    /// <summary>
    /// Aggregate discards earlier results, so only the last command's screen is returned. For
    /// example, Run("tap button1", "type autoCompleteTextView1 pa") gives the screen after typing.
    /// </summary>
    static string Run(params string[] commands) => commands.Aggregate("", (_, command) => Device.Do(command));

    static void Store(params string[] words)
    {
        Device.Launch(true);
        users.DeleteAsync().Wait();
        foreach (var word in words) users.PostAsync(new Account { Word = word, character = "-" }).Wait();
    }

    [Fact]
    public void DashboardLoadsItsAdAndOpensEachVocabularyScreen()
    {
        Assert.Contains("ad_view AdView: ad loaded", Device.Launch(true));
        foreach (var (button, word) in new[] { ("button2", "Bhindi - බණ්ඩක්කා"), ("button3", "Ananas - අන්නාසි"), ("button4", "Bandar - වඳුරා"),
            ("button5", "Kaala - කළු"), ("button6", "Shanivaar - සෙනසුරාදා"), ("button7", "Disambar - දෙසැම්බර්") })
        {
            Assert.Contains(word + "\nad_view AdView: ad loaded", Run("tap " + button));
            Assert.Contains("button1", Run("back"));
        }
    }

    [Fact]
    public void OfflineDashboardShowsToastAndInternetScreen()
    {
        var screen = Device.Launch(false);
        Assert.Contains("TextView: No internet connection", screen);
        Assert.EndsWith("toast: No Internet Connection Available", screen);
    }

    [Fact]
    public void WordAdminAddsListsEditsAndDeletesWords()
    {
        Store();
        var screen = Run("start DataManipulate", "type input_name Pani", "type input_email පැණි", "menu menu_add",
            "type input_name Paan", "type input_email බුලත්", "menu menu_add", "menu menu_refresh");
        Assert.Contains("0: Pani | පැණි\n  1: Paan | බුලත්", screen);
        Assert.Equal("Pani=පැණි, Paan=බුලත්", Words());
        Assert.Contains("input_name EditText: Paan\ninput_email EditText: බුලත්", Run("pick list_account 1"));
        Run("type input_name Bulath", "menu menu_save");
        Assert.Equal("Pani=පැණි, Bulath=බුලත්", Words());
        Run("menu menu_delete");
        Assert.Equal("Pani=පැණි", Words());
        // Going offline makes every client Send throw before any request. Only the last command's
        // screen is returned, so the assertion checks the toast from the delete.
        Phone.Online = false;
        Assert.EndsWith("toast: No network", Run("menu menu_add", "pick list_account 0", "menu menu_save", "menu menu_delete"));
    }

    [Fact]
    public void SaveAndDeleteWithNoRowPickedChangeNothing()
    {
        Store("Pani");
        Run("start DataManipulate", "menu menu_refresh", "type input_name Paan", "menu menu_save", "menu menu_delete");
        Assert.Equal("Pani=-", Words());
    }

    [Fact]
    public void DictionaryOffersTheStoredWordsThatStartWithTheTypedText()
    {
        Store("Pani", "Kela", "Paan");
        Assert.Contains("AutoCompleteTextView: pa\n  > Paan\n  > Pani\nad_view", Run("tap button1", "type autoCompleteTextView1 pa"));
        Phone.Online = false;
        Assert.EndsWith("toast: No network", Run("back", "tap button1"));
    }
}
