/*
 * Binds a list of Account records to a ListView, one row per record, with its Word and character
 * values in two text views. It reads the list given at construction directly, so changes to that
 * list appear once the list view redraws.
 */
using Android.Widget;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using eDic.Model;

namespace eDic
{
    class ListviewAdapter : BaseAdapter
    {
        private Activity activity;
        private List<Account> lstAccounts;
        private LayoutInflater inflater;
        public override int Count
        {
            get { return lstAccounts.Count; }
        }

        /// <summary>
        /// Returns the boxed position as the item, not the Account, so callers that need the record
        /// index the list themselves.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public ListviewAdapter(Activity activity, List<Account> lstAccounts)
            : base()
        {
            this.activity = activity;
            this.lstAccounts = lstAccounts;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A new row view is inflated on every call; convertView is not reused.
            inflater = (LayoutInflater)activity.BaseContext.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.listview_item_layout, null);

            TextView name = view.FindViewById<TextView>(Resource.Id.t_name);
            TextView email = view.FindViewById<TextView>(Resource.Id.t_email);

            if (lstAccounts.Count > 0)
            {
                name.Text = lstAccounts[position].Word;
                email.Text = lstAccounts[position].character;
            }
            return view;
        }


    }
}
