// Stand-in for Xamarin.GooglePlayServices.Ads: a banner that only marks its ad loaded, with no network.
namespace Android.Gms.Ads
{
    public class AdView : Android.Views.View
    {
        public bool Loaded { get; private set; }
        /// <summary>
        /// Marks the ad loaded at once, whereas Google's AdView fetches an ad asynchronously.
        /// </summary>
        public void LoadAd(AdRequest request) => Loaded = true;
        public override string ToString() => Loaded ? "ad loaded" : "no ad";
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd { }
}
