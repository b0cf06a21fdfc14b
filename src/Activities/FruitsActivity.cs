/*
 * Shows the activity_fruits layout and requests a banner ad into its ad_view once, at creation.
 * All visible content comes from the layout.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using Android.Support.V4.App;
using Android.Graphics;
using Firebase.Xamarin.Database;
using Android.Media;
using Android.Gms.Ads;

namespace eDic
{
    [Activity(Label = "Phal - පලතුරු")]
    public class FruitsActivity : Activity
    {
        /// <summary>
        /// Declared before OnCreate but only assigned in ShowAdsBanner, so it is null until the
        /// content view has been set.
        /// </summary>
        AdView mAdView;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_fruits);
            ShowAdsBanner();
            
        }
        
        private void ShowAdsBanner()
        {
            mAdView = FindViewById<AdView>(Resource.Id.ad_view);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
        }

    }

}
