/*
 * Shows the Internet layout. The dashboard opens this screen when it finds no network connection,
 * and the screen does nothing beyond showing that layout.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace eDic
{
    [Activity(Label = "Sinhala Hindi Dictionary")]
    public class Connection : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Internet);

           
        }
    }
}
