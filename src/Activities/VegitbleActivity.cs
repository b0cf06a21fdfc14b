/*
 * Shows the activity_vegitble layout with a banner ad. OnCreate sets the content view before
 * ShowAdsBanner runs, because the ad_view lookup searches that content and would fail if it ran
 * earlier.
 */
using Android.App;
using Android.OS;
using Android.Gms.Ads;

namespace eDic
{
    [Activity(Label = "Sabziyan - එළවළු")]
    public class VegitbleActivity : Activity
    {
        AdView mAdView;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_vegitble);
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
