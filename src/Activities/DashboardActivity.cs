/*
 * Acts as the launcher screen: it checks the network once, at creation. When connected, it wires
 * seven buttons so that each opens one topic screen or the search screen, and it loads a banner
 * ad. With no connection it shows a toast and opens the Connection screen, and the buttons get no
 * handlers. The check is not repeated, so a connection that appears later only counts once the
 * activity is created again.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using System.Collections.Generic;
using Android.Support.V7.App;
using Android.Gms.Ads;

namespace eDic
{
    [Activity(Label = "Sinhala Hindi Dictionary", MainLauncher = true)]
    public class DashboardActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_dashboard);
            
            // ActiveNetworkInfo is null when no network is active, so the null test must come
            // before IsConnected. A network that exists but is not connected also counts as
            // offline.
            ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo activeNetwork = cm.ActiveNetworkInfo;
            bool isConnected = activeNetwork != null && activeNetwork.IsConnected;
            if (isConnected)
            {
                // Button ids are not in topic order: button5 opens colours and button4 opens
                // animals. Match each id by its handler, not by its number.
                Button buttonMain = FindViewById<Button>(Resource.Id.button1);
                buttonMain.Click += (s, e) => {
                    StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity)));
                };

                Button buttonVegetables = FindViewById<Button>(Resource.Id.button2);
                buttonVegetables.Click += (s, e) => {

                    StartActivity(new Intent(Android.App.Application.Context, typeof(VegitbleActivity)));
                };
                Button buttonFruits = FindViewById<Button>(Resource.Id.button3);
                buttonFruits.Click += (s, e) => {
                    StartActivity(new Intent(Android.App.Application.Context, typeof(FruitsActivity)));
                };
                Button buttonColours = FindViewById<Button>(Resource.Id.button5);
                buttonColours.Click += (s, e) => {
                    StartActivity(new Intent(Android.App.Application.Context, typeof(ColoursActivity)));
                };
                Button buttonAnimals = FindViewById<Button>(Resource.Id.button4);
                buttonAnimals.Click += (s, e) => {
                    StartActivity(new Intent(Android.App.Application.Context, typeof(AnimalsActivity)));
                };
                Button buttonDays = FindViewById<Button>(Resource.Id.button6);
                buttonDays.Click += (s, e) => {
                    StartActivity(new Intent(Android.App.Application.Context, typeof(DayActivity)));
                };
                Button buttonMonths = FindViewById<Button>(Resource.Id.button7);
                buttonMonths.Click += (s, e) => {
                    StartActivity(new Intent(Android.App.Application.Context, typeof(MonthActivity)));
                };




                // Only the connected branch requests an ad; the offline branch never does.
                ShowAdsBanner();
            }
            else
            {
                Toast.MakeText(this.ApplicationContext, "No Internet Connection Available", ToastLength.Long).Show();

                // The dashboard is not finished here, so it stays on the back stack beneath the
                // Connection screen.
                StartActivity(new Intent(Android.App.Application.Context, typeof(Connection)));
            }


        }
        AdView mAdView;
        private void ShowAdsBanner()
        {
            mAdView = FindViewById<AdView>(Resource.Id.ad_view);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
        }
    }
}
