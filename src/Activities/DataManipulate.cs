/*
 * Provides an editing screen over the "users" node of a Firebase Realtime Database. The add, save,
 * refresh and delete menu items each change data and then reload the whole list. Every load
 * replaces list_users and rebuilds the ListviewAdapter. Tapping a row copies that record into the
 * two text fields and into selectedAccount, which save and delete act on. Each operation creates
 * its own FirebaseClient, and a failure is shown as a toast and ends that operation before any
 * reload.
 */
using Android.App;
using Android.Support.V7.App;
using Android.OS;
using Android.Support.V7.Widget;
using Firebase.Xamarin.Database;
using Android.Widget;
using eDic.Model;
using eDic;
using System.Collections.Generic;
using Android.Views;
using System;

namespace eDic
{
    [Activity(Label = "DataManipulate")]
    public class DataManipulate : AppCompatActivity
    {
        private EditText input_name, input_email;
        private ListView list_data;
        private ListviewAdapter adapter;
        List<Account> list_users = new List<Account>();
        Account selectedAccount;
        /// <summary>
        /// Taken from the FIREBASE_URL environment variable when it is set, otherwise from a fixed
        /// default address; MainActivity uses the same rule.
        /// </summary>
        static readonly string FirebaseURL = System.Environment.GetEnvironmentVariable("FIREBASE_URL") ?? "https://dictionary-db.example/";

        protected async override void OnCreate(Bundle bundle)
        {
            SetTheme(Resource.Style.SinhalaTheme);
            base.OnCreate(bundle);
            
            SetContentView(Resource.Layout.manipulate);
            Android.Support.V7.Widget.Toolbar tb = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.my_toolbar);
            tb.Title = "Firebase Demo";
            this.SetSupportActionBar(tb);
            input_name = FindViewById<EditText>(Resource.Id.input_name);
            input_email = FindViewById<EditText>(Resource.Id.input_email);
            list_data = FindViewById<ListView>(Resource.Id.list_account);
            // Row positions index list_users, which is also the list the adapter draws, so a tap
            // maps straight to the record shown in that row. The email field holds the record's
            // character value.
            list_data.ItemClick += (s, e) => {
                var temp_acc = list_users[e.Position];
                selectedAccount = temp_acc;
                input_name.Text = temp_acc.Word;
                input_email.Text = temp_acc.character;
            };
            
        }
        private async void LoadData()
        {
            var firebase = new FirebaseClient(FirebaseURL);
            IReadOnlyCollection<FirebaseObject<Account>> items;
            // If the fetch fails, the list and adapter stay as they were.
            try { items = await firebase.Child("users").OnceAsync<Account>(); }
            catch (Exception e) { Toast.MakeText(this, e.Message, ToastLength.Long).Show(); return; }
            
           

            // The email field is overwritten with the number of records fetched, for example "3"
            // for three users.
            input_email.Text = items.Count.ToString();
            list_users.Clear();
            adapter = null;

            foreach (var item in items)
            {
                var temp_account = new Account();
                temp_account.uid = item.Key;
                temp_account.Word = item.Object.Word;
                temp_account.character = item.Object.character;
                list_users.Add(temp_account);
            }
            // The adapter keeps a reference to list_users itself, so a later Clear of that list
            // changes what the adapter shows.
            adapter = new ListviewAdapter(this, list_users);
            adapter.NotifyDataSetChanged();
            list_data.Adapter = adapter;
            list_data.Visibility = ViewStates.Visible;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.menu_firebase, menu);
            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Resource.Id.menu_add)
            {
                CreateUser();
            }
            else if (id == Resource.Id.menu_save)
            {
                // Save and delete do nothing until a row has been tapped. selectedAccount keeps
                // the last tapped record, even after a reload.
                if (selectedAccount != null)
                    UpdateUser(selectedAccount.uid, input_name.Text, input_email.Text);
            }
            else if (id == Resource.Id.menu_refresh)
            {
                LoadData();
            }
            else if (id == Resource.Id.menu_delete)
            {
                if (selectedAccount != null)
                    DeleteUser(selectedAccount.uid);
            }
            return base.OnOptionsItemSelected(item);
        }
        private async void DeleteUser(string uid)
        {
            var firebase = new FirebaseClient(FirebaseURL);
            try { await firebase.Child("users").Child(uid).DeleteAsync(); }
            catch (Exception e) { Toast.MakeText(this, e.Message, ToastLength.Long).Show(); return; }
            LoadData();
        }
        private async void UpdateUser(string uid, string name, string email)
        {
            var firebase = new FirebaseClient(FirebaseURL);
            try
            {
                // The two fields are written one after the other. If the second put fails, Word
                // has already changed and the list is not reloaded.
                await firebase.Child("users").Child(uid).Child("Word").PutAsync(name);
                await firebase.Child("users").Child(uid).Child("character").PutAsync(email);
            }
            catch (Exception e) { Toast.MakeText(this, e.Message, ToastLength.Long).Show(); return; }
            LoadData();
        }
        private async void CreateUser()
        {
            // This load is not awaited, so it runs alongside the post below.
            LoadData();

            var temp_account = new Account();
            // The uid is left empty because PostAsync has the database generate the key, and the
            // next load reads that key back as item.Key.
            temp_account.uid = string.Empty;
            temp_account.Word = input_name.Text;
            temp_account.character = input_email.Text;
            var firebase = new FirebaseClient(FirebaseURL);
            try { await firebase.Child("users").PostAsync(temp_account); }
            catch (Exception e) { Toast.MakeText(this, e.Message, ToastLength.Long).Show(); return; }
            LoadData();

           
            
        }

    }
}
