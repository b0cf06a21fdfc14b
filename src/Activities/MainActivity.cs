/*
 * Opens the search screen. During creation it fetches every record under "users" from the Firebase
 * database once and keeps them in list_users. It feeds each Word into the suggestion list of the
 * AutoCompleteTextView, then loads a banner ad. A failed fetch shows a toast, but the screen still
 * builds with no suggestions.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using Android.Media;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using System;
using Android.Runtime;
using Java.Security;
using Android.Util;
using Firebase.Xamarin.Database;
using System.Collections.Generic;
using eDic.Model;
using Android.Support.V7.App;
using Android.Gms.Ads;
using Android;

namespace eDic
{
    [Activity(Label = "Sinhala Hindi Dictionary", Icon = "@drawable/icn")]
    public class MainActivity : Activity
    {
        [Register("SINHALA")]
        protected InterstitialAd mInterstitialAd;
        protected Button mLoadInterstitialButton;

        static readonly string TAG = "X:" + typeof(MainActivity).Name;

        static string[] COUNTRIES = new string[]{ };
        protected override async void OnCreate(Bundle bundle)  
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Main);

            var firebase = new FirebaseClient(FirebaseURL);
            // The results go into a list, so a failed fetch leaves it empty and the loop below
            // does nothing.
            var items = new List<FirebaseObject<Account>>();
            try { items.AddRange(await firebase.Child("users").OnceAsync<Account>()); }
            catch (Exception e) { Toast.MakeText(this, e.Message, ToastLength.Long).Show(); }

            list_users.Clear();
            // allwords is static and shared by every instance, so it must be cleared before
            // refilling; otherwise a second launch would repeat each word.
            allwords.Clear();

            foreach (var item in items)
            {
                var temp_account = new Account();
                temp_account.uid = item.Key;
                temp_account.Word = item.Object.Word;
                temp_account.character = item.Object.character;
                mywords = item.Object.Word;
                list_users.Add(temp_account);
                // Inserting at index 0 reverses the fetch order, so the last record read is the
                // first suggestion.
                allwords.Insert(0, item.Object.Word);
            }

            AutoCompleteTextView textView = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView1);

            // Create a new ArrayAdapter and 
            // add it to the AutoCompleteTextView:
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, allwords);
            textView.Adapter = adapter;

            ShowAdsBanner();
        }
        string mywords = "";
        static List<string> allwords = new List<string>();
        List<Account> list_users = new List<Account>();
        static readonly string FirebaseURL = System.Environment.GetEnvironmentVariable("FIREBASE_URL") ?? "https://dictionary-db.example/";



        AdView mAdView;
        private void ShowAdsBanner()
        {
            mAdView = FindViewById<AdView>(Resource.Id.ad_view);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
        }
    }
}
