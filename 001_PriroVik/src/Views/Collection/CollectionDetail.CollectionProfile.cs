/*
 * Shows a page for adding or editing a customer's collection record, driven by a CollectionProfile
 * and a ListType mode passed to the constructor. On the first appearance, OnAppearing starts a
 * background task that runs DetailPageLoad, ReloadData and RegisterDeviceLocation in turn.
 * ReloadData builds or loads a header and line, copies customer and document fields from the
 * profile onto the header, binds the header to the page, then shows or hides input sections by the
 * profile's Tipi. Because loading runs off the UI thread, binding and visibility changes are
 * posted to the main thread.
 */
namespace PriroVik.Views.Collection
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Acr.UserDialogs;
    using Plugin.SimpleAudioPlayer;
    using Newtonsoft.Json;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionDetail : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Guards the one-time load: OnAppearing fires each time the page becomes visible again,
        /// but data is loaded only on the first.
        /// </summary>
        bool MakeDataOperation = true;
        public CollectionDetail()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                if (MakeDataOperation)
                {
                    // Cleared before awaiting so a second appearance during the load does not
                    // start another one.
                    MakeDataOperation = false;
                    await Task.Factory.StartNew(() => ControlAll());
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam);
            }
        }
        /// <summary>
        /// Mode and profile come from the constructor; header and line are filled by ReloadData,
        /// and the header becomes the binding context.
        /// </summary>
        ListType ListType;
        CollectionProfile Profile;
        CollectionDetailHeader DetailHeader;
        CollectionDetailLine DetailLine;
        /// <summary>
        /// Only stores the mode and profile; no data is read until the page first appears.
        /// </summary>
        public CollectionDetail(ListType ListType, CollectionProfile Profile)
        {
            try
            {
                InitializeComponent();
                this.ListType = ListType;
                this.Profile = Profile;
            }
            catch (Exception ex)
            {
                DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam);
            }
        }
        async Task ControlAll()
        {
            // Each step is awaited before the next starts, though UI updates that ReloadData posts
            // to the main thread may still be pending when location registration begins.
            await Task.Factory.StartNew(() => DetailPageLoad());
            await Task.Factory.StartNew(() => ReloadData());
            await Task.Factory.StartNew(() => RegisterDeviceLocation());
        }
        void DetailPageLoad()
        {
            try
            {
            }
            catch (Exception ex)
            {
                DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam);
            }
        }
        /// <summary>
        /// Any exception, such as from loading local data, is caught and shown as an alert on the
        /// main thread.
        /// </summary>
        void ReloadData()
        {
            try
            {
                switch (ListType)
                {
                    case ListType.Add:
                        {
                            DetailHeader = new CollectionDetailHeader();
                            DetailLine = new CollectionDetailLine();
                            DetailHeader.customercode = this.Profile.CariKod;
                            DetailHeader.customername = this.Profile.CariAdi;
                            DetailHeader.documentnumber = this.Profile.BelgeNo;
                            DetailHeader.documentdate = this.Profile.BelgeTarihi;
                            // Keeps only the text before the first space, so a date followed by a
                            // space and a time keeps just the date part; a value with no space is
                            // kept whole, and a null date throws and ends in the alert below.
                            var customcontrollers = DetailHeader.documentdate.Split(' ');
                            DetailHeader.documentdate = customcontrollers[0];
                            DetailHeader.collectiontype = Profile.Tipi;
                            ClassSetData(this.Profile, this.DetailHeader, this.DetailLine);
                            break;
                        }
                    case ListType.Edit:
                        {
                            // Editing reloads the saved header and line by the profile's kayitid,
                            // then overwrites customer, document number and type from the profile
                            // while keeping the stored document date.
                            DetailHeader = LocalData.GetCollectionDetailHeader(Profile.kayitid);
                            DetailLine = LocalData.GetCollectionDetailLine(Profile.kayitid);
                            DetailHeader.customercode = this.Profile.CariKod;
                            DetailHeader.customername = this.Profile.CariAdi;
                            DetailHeader.documentnumber = this.Profile.BelgeNo;
                            DetailHeader.collectiontype = Profile.Tipi;
                            ClassSetData(this.Profile, this.DetailHeader, this.DetailLine);
                            break;
                        }
                }
                // Set on the main thread because ReloadData runs on a background task.
                Device.BeginInvokeOnMainThread(() => BindingContext = DetailHeader);
                UiControlsOpening();
            }
            catch (Exception ex)
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam));
            }
        }
        /// <summary>
        /// Returns true unless an exception is raised, in which case it shows an alert and returns
        /// false.
        /// </summary>
        bool ClassSetData(CollectionProfile CProfile, CollectionDetailHeader CDetailHeader, CollectionDetailLine CDetailLine)
        {
            try
            {
                switch (CProfile.Tipi)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1:
                        {
                            break;
                        }
                }
                return true;
            }
            catch (Exception ex)
            {
                DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam);
                return false;
            }
        }

        void UiControlsOpening()
        {
            try
            {
                // Tipi 0 hides the check or bond, card code and credit number sections; 1 shows
                // card code and credit number; 3 shows only check or bond; 1 and 3 also hide
                // prepayment. Any other value leaves visibility unchanged.
                switch (Profile.Tipi)
                {
                    case 0:
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                stackCheckBond.IsVisible = false;
                                stackCardCode.IsVisible = false;
                                stackCreditNumberNo.IsVisible = false;
                            });
                            break;
                        }
                    case 1:
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                stackCheckBond.IsVisible = false;
                                stackCardCode.IsVisible = true;
                                stackCreditNumberNo.IsVisible = true;
                                stackPrePayment.IsVisible = false;
                            });
                            break;
                        }
                    case 3:
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                stackCheckBond.IsVisible = true;
                                stackCardCode.IsVisible = false;
                                stackCreditNumberNo.IsVisible = false;
                                stackPrePayment.IsVisible = false;
                            });
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam);
            }
        }
        public void OpenCheckImages()
        {
            try
            {
            }
            catch (Exception ex)
            {
                DisplayAlert(MobileLanguages.Translate.Hata, ex.Message, MobileLanguages.Translate.Tamam);
            }
        }
    }
}
