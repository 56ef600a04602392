/*
 * Drives a product search page that finds stock or service cards by code, barcode, camera scan,
 * group or picture, depending on the user's authorization and the active fiche. The constructor
 * fills two segmented selectors, the card type and the search mode, and sets their starting
 * indexes; their SelectionChanged handlers then show exactly one search panel and clear the entry
 * fields. OnAppearing registers MessagingCenter handlers that feed scanned barcodes or a chosen
 * stock card back into this page, and OnDisappearing removes them. Code searches call
 * wStockManager and open StockCardList with the results, while barcode input goes through
 * getItemFromBarcode.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using DevExpress.Mobile.DataGrid;
using Rg.Plugins.Popup.Extensions;
using PriroVik.Helper;
using PriroVik.EntityMain.Stock;
using PriroVik.Model.lorlarixProcess;
using PriroVik.EntityMain.User;
using System.Collections;
using PriroVik.EntityMain.Common;
using Syncfusion.XForms.Buttons;
using PriroVik.Services;
using PriroVik.Worker.Stock;
using Plugin.SimpleAudioPlayer;
using PriroVik.CustomControls;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchItem : mContentPage
    {
        /// <summary>
        /// Set to true by the camera message handlers and to false by both manual barcode paths, so
        /// it tells whether the barcode being looked up came from a scanner.
        /// </summary>
        private bool FromCamera { get; set; }
        
        /// <summary>
        /// Loaded on the first mode change and kept for the life of the page, so later mode
        /// switches don't call the stock service again.
        /// </summary>
        IList<eStockGroup> itemGroupList { get; set; }
        /// <summary>
        /// Stays false until OnAppearing finishes, so the code-search mode doesn't try to focus its
        /// entry while the constructor is still selecting indexes.
        /// </summary>
        bool isPageLoaded { get; set; }

        eAuthorization Auth { get; set; }

        /// <summary>
        /// Takes the value passed to the constructor. Values 1 and 2 lock the card type to its
        /// first entry, and value 1 also hides the quick camera and quick barcode panels.
        /// </summary>
        private int _Source = -1;


        ISimpleAudioPlayer successSound { get; set; }
        ISimpleAudioPlayer errorSound { get; set; }

        string StockGroupArea = "";

        PriroVik.Model.lorlarixProcess.eActiveFiche activeFiche { get; set; }
        /// <summary>
        /// The order matters here: the card type is set first and the search mode last, because
        /// selecting a non-first card type forces code search and clears the fields. This
        /// constructor reads the active user and fiche from sData, so both must be set before the
        /// page is created.
        /// </summary>
        public SearchItem(int Source)
        {
            _Source = Source;

            Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            activeFiche = Helper.sData.ActiveFiche;
            InitializeComponent();
            IconImageSource = "searchFiche.png";
            Title = MobileLanguages.Language.Stock.lngStock.SearchProduct;

            // The index order is meaningful: index 0 becomes line type 0 and index 1 becomes line
            // type 4 in GetItemListByCode.
            List<string> cardType = new List<string>()
            {
                MobileLanguages.Language.Stock.lngStock.StockCard,
                MobileLanguages.Language.Stock.lngStock.ServiceCard,
            };

            SegTypeControl.ItemsSource = cardType;
            SegTypeControl.VisibleSegmentsCount = cardType.Count;

            SegTypeControl.SelectedIndex = 0;

            // The position of each entry is the index that SegStkCardControl_SelectionChanged and
            // the StockSearchType switch depend on, so reordering this list changes which panel
            // each index shows.
            List<string> items = new List<string>()
            {
                MobileLanguages.Language.Stock.lngStock.CodeName,
                MobileLanguages.Language.Stock.lngStock.Barcode,
                MobileLanguages.Language.Stock.lngStock.Camera,
                MobileLanguages.Language.Stock.lngStock.Group,
                MobileLanguages.Language.Stock.lngStock.Picture,
            };

            SegStkCardControl.ItemsSource = items;
            SegStkCardControl.VisibleSegmentsCount = items.Count;
            // Setting 1 and then 0 forces a real selection change, so the handler runs even if the
            // control already sat at 0. That first run loads the group list and shows the code
            // panel.
            SegStkCardControl.SelectedIndex = 1;
            SegStkCardControl.SelectedIndex = 0;

            var isVisibility = false;
            // For sources 1 and 2 the type selector is hidden and kept on its first entry, so the
            // user can't switch card type.
            if (this._Source == 1 || this._Source == 2) // SatınalmaSiparişi SatışSiparişi
            {
                SegTypeControl.SelectedIndex = 0;
                segTypeContainer.IsVisible = isVisibility;
            }
            else if (this.activeFiche != null)
            {
                if(this.activeFiche.Source == 1 || this.activeFiche.Source == 2) // SatınalmaSiparişi SatışSiparişi
                {
                    // With an active fiche from source 1 or 2 and TRCODE 4, this picks the second
                    // card type and hides both selectors. The choice is then locked, and the
                    // search runs by code only.
                    if (this.activeFiche.TRCODE == 4) // Sarf fişi sadece stok kartı seçilebilsin
                    {
                        SegTypeControl.SelectedIndex = 1;
                        segTypeContainer.IsVisible = isVisibility;
                        segCardContainer.IsVisible = isVisibility;
                        SegStkCardControl.SelectedIndex = 0;
                        txtSearchByBarcode.Text = "";
                        txtSearchByCode.Text = "";
                        txtSearchPictureByCode.Text = "";
                    }
                }
            }

            if (Helper.sData.ActiveUser != null)
            {
                // Marks the TRCODE 4 case so the user's preferred search mode below doesn't
                // override the locked code search.
                bool isConsumptionFiche = false;
                if (this.activeFiche != null)
                {
                    if (this.activeFiche.Source == 1 || this.activeFiche.Source == 2) // SatınalmaSiparişi SatışSiparişi
                    {
                        if (this.activeFiche.TRCODE == 4) // SarfFişi 
                        {
                            SegTypeControl.SelectedIndex = 1;
                            segTypeContainer.IsVisible = isVisibility;
                            segCardContainer.IsVisible = isVisibility;
                            SegStkCardControl.SelectedIndex = 0;
                            txtSearchByBarcode.Text = "";
                            txtSearchByCode.Text = "";
                            txtSearchPictureByCode.Text = "";

                            isConsumptionFiche = true;
                        }
                    }
                }
                if (!isConsumptionFiche)
                {
                    // Maps the stored preference onto segment indexes. For example,
                    // StockSearchType 0 opens the Barcode panel (index 1) and 3 opens Code/Name
                    // (index 0). Any value not listed falls back to code search.
                    switch (Auth.StockSearchType)
                    {
                        case 0:
                            SegStkCardControl.SelectedIndex = 1;
                            break;
                        case 1:
                            SegStkCardControl.SelectedIndex = 2;
                            break;
                        case 2:
                            SegStkCardControl.SelectedIndex = 3;
                            break;
                        case 3:
                            SegStkCardControl.SelectedIndex = 0;
                            break;
                        case 4:
                            SegStkCardControl.SelectedIndex = 4;
                            break;
                        default:
                            SegStkCardControl.SelectedIndex = 0;
                            break;
                    }
                }
            }


            // Source 1 hides the quick camera and quick barcode shortcuts. Every other source
            // shows them.
            stackQuicklyCamera.IsVisible = (this._Source != 1);
            stackQuicklyBarcode.IsVisible = (this._Source != 1);

            txtSearchByBarcode.Text = "";
            txtSearchByCode.Text = "";
            txtSearchPictureByCode.Text = "";

            // Two players are created and each loads its own sound file once for the whole page.
            successSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            errorSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            successSound.Load(Helper.sData.GetStreamFromFile("success.wav"));
            errorSound.Load(Helper.sData.GetStreamFromFile("error.mp3"));
        }

        /// <summary>
        /// Any card type other than the first hides the mode selector and goes back to code search.
        /// The fields are cleared so that text typed for one card type isn't searched as the other.
        /// </summary>
        private void SegTypeControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            if (e.Index == 0)
            {
                segCardContainer.IsVisible = true;
            }
            else
            {
                segCardContainer.IsVisible = false;
                SegStkCardControl.SelectedIndex = 0;
                txtSearchByBarcode.Text = "";
                txtSearchByCode.Text = "";
                txtSearchPictureByCode.Text = "";
            }
        }

        private void SegStkCardControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            // The picker gets one entry per group, with an empty text where CODE is blank and
            // "CODE~NAME" otherwise. After the picker is filled, the first element is taken off
            // the list bound to lstItemGroup, but the picker keeps it. For example, three groups
            // give three picker items but two list rows.
            if (itemGroupList == null)
            {
                using (wStockManager ws = new wStockManager())
                {
                    itemGroupList =  ws.stockCardGroupList();

                    if (itemGroupList != null)
                    {
                        if (itemGroupList.Count > 0)
                        {
                            foreach (var item in itemGroupList)
                            {
                                if (string.IsNullOrWhiteSpace(item.CODE))
                                {
                                    PickerGroupList.Items.Add("");
                                }
                                else
                                {
                                    PickerGroupList.Items.Add(item.CODE + "~" + item.NAME);
                                }
                            }
                        }

                        if (itemGroupList.Count > 0)
                        {
                            itemGroupList.RemoveAt(0);
                        }
                    }
                    lstItemGroup.BindingContext = itemGroupList;
                    
                }
            }

            // Each case shows one panel, hides the other four and clears the entry fields, so
            // input from one mode never carries over into another.
            switch (SegStkCardControl.SelectedIndex)
            {
                case 0:
                    stackSearchByBarcode.IsVisible = false;
                    stackSearchByCamera.IsVisible = false;
                    stackSearchByGroup.IsVisible = false;
                    stackSearchByPicture.IsVisible = false;
                    stackSearchByCode.IsVisible = true;

                    txtSearchByBarcode.Text = "";
                    txtSearchByCode.Text = "";
                    txtSearchPictureByCode.Text = "";

                    // Focus is posted to the main thread and only after the page has appeared.
                    // Code search picked during construction therefore doesn't grab focus early.
                    if (isPageLoaded)
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            txtSearchByCode.Focus();
                        });
                    break;

                case 1:
                    stackSearchByBarcode.IsVisible = true;
                    stackSearchByCamera.IsVisible = false;
                    stackSearchByCode.IsVisible = false;
                    stackSearchByGroup.IsVisible = false;
                    stackSearchByPicture.IsVisible = false;

                    txtSearchByBarcode.Text = "";
                    txtSearchByCode.Text = "";
                    txtSearchPictureByCode.Text = "";

                    // Barcode mode focuses its entry even before the page loads, so a hardware
                    // scanner can type into it at once.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        txtSearchByBarcode.Focus();
                    });
                    break;

                case 2:
                    stackSearchByBarcode.IsVisible = false;
                    stackSearchByCamera.IsVisible = true;
                    stackSearchByCode.IsVisible = false;
                    stackSearchByGroup.IsVisible = false;
                    stackSearchByPicture.IsVisible = false;

                    txtSearchByBarcode.Text = "";
                    txtSearchByCode.Text = "";
                    txtSearchPictureByCode.Text = "";

                    // Camera, group and picture modes have no text entry to fill. Focus moves to
                    // chkSerialCamera so the soft keyboard from the code or barcode entry is
                    // dismissed.
                    txtSearchByCode.Unfocus();
                    txtSearchByBarcode.Unfocus();
                    chkSerialCamera.Focus();


                    break;

                case 3:
                    stackSearchByBarcode.IsVisible = false;
                    stackSearchByCamera.IsVisible = false;
                    stackSearchByCode.IsVisible = false;
                    stackSearchByPicture.IsVisible = false;
                    stackSearchByGroup.IsVisible = true;

                    txtSearchByBarcode.Text = "";
                    txtSearchByCode.Text = "";
                    txtSearchPictureByCode.Text = "";
                    txtItemGroupSearchBar.Text = "";

                    txtSearchByCode.Unfocus();
                    txtSearchByBarcode.Unfocus();
                    chkSerialCamera.Focus();

                    break;

                case 4:
                    stackSearchByBarcode.IsVisible = false;
                    stackSearchByCamera.IsVisible = false;
                    stackSearchByCode.IsVisible = false;
                    stackSearchByGroup.IsVisible = false;
                    stackSearchByPicture.IsVisible = true;

                    txtSearchByBarcode.Text = "";
                    txtSearchByCode.Text = "";
                    txtSearchPictureByCode.Text = "";
                    txtItemGroupSearchBar.Text = "";

                    txtSearchByCode.Unfocus();
                    txtSearchByBarcode.Unfocus();
                    chkSerialCamera.Focus();

                    break;
            }
        }

        /// <summary>
        /// Fields are cleared and focus goes back to the active text mode each time the page comes
        /// back, for example after returning from StockCardList.
        /// </summary>
        protected override void OnAppearing()
        {
            sData.hideIndicator(indicator);
            txtSearchByCode.Text = "";
            txtSearchPictureByCode.Text = "";
            txtSearchByBarcode.Text = "";

            if (SegStkCardControl.SelectedIndex == 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    txtSearchByCode.Focus();
                });
            }
            else if (SegStkCardControl.SelectedIndex == 1)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    txtSearchByBarcode.Focus();
                });
            }

            // Every subscription added here has a matching Unsubscribe in OnDisappearing. This way
            // each appearance registers one handler per message and doesn't add to ones left from
            // earlier visits.
            MessagingCenter.Subscribe<popSelectStockCardForSerial, eStockCard>(this, "stockSerialKey", (page, stockCard) =>
            {
                SetItemFromBarcode(stockCard);
            });

            // Both camera pages send a scanned barcode under their own message keys. Each one
            // marks the lookup as coming from the camera and runs the same barcode lookup as
            // manual entry.
            MessagingCenter.Subscribe<PriroVik.Views.Camera.CameraPage, string>(this, "scannerSerialKey", async (page, barcode) =>
            {
                FromCamera = true;
                await getItemFromBarcode(barcode);
            });

            MessagingCenter.Subscribe<PriroVik.Views.Camera.ZXingCamera, string>(this, "scannerSerialKeyZXing", async (page, barcode) =>
            {
                FromCamera = true;
                await getItemFromBarcode(barcode);
            });

            // After a quick add returns a non-blank result, focus goes back to the code or barcode
            // entry so the next item can be entered. A blank result leaves focus alone.
            MessagingCenter.Subscribe<AddQuickItem, string>(this, "fromAddQuick", (page, result) =>
            {
                if (SegStkCardControl.SelectedIndex == 0)
                {
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            txtSearchByCode.Focus();
                        });
                    }
                }
                else if (SegStkCardControl.SelectedIndex == 1)
                {
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            txtSearchByBarcode.Focus();
                        });
                    }
                }
            });

            isPageLoaded = true;

            base.OnAppearing();
        }

        /// <summary>
        /// Removes exactly the four handlers OnAppearing added, using the same sender types and
        /// keys. A mismatch would leave a handler active while another page is showing.
        /// </summary>
        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<popSelectStockCardForSerial, eStockCard>(this, "stockSerialKey");
            MessagingCenter.Unsubscribe<PriroVik.Views.Camera.CameraPage, string>(this, "scannerSerialKey");
            MessagingCenter.Unsubscribe<PriroVik.Views.Camera.ZXingCamera, string>(this, "scannerSerialKeyZXing");
            MessagingCenter.Unsubscribe<AddQuickItem, string>(this, "fromAddQuick");

            base.OnDisappearing();
        }


        private void btnSearchByCode_Clicked(object sender, EventArgs e)
        {
            GetItemListByCode();
        }

        private void txtSearchByCode_Completed(object sender, EventArgs e)
        {
            GetItemListByCode();
        }

        /// <summary>
        /// Uses async void so that the button and Completed event handlers can call it without
        /// waiting. The indicator and the disabled button are restored on both the empty path and
        /// the success path. An empty or null result clears the entries and stays on the page
        /// without any message.
        /// </summary>
        private async void GetItemListByCode()
        {
            using (wStockManager ws = new wStockManager())
            {
                // The first card type searches with line type 0 and the second with 4. The same
                // value goes to StockCardList so its results match the chosen card type.
                int LineType = SegTypeControl.SelectedIndex == 0 ? 0 : 4;
                sData.showIndicator(indicator);
                btnSearchByCode.IsEnabled = false;
                List<eStockCard> SearchResult = null;
                string SearchText = txtSearchByCode.Text;
                
                SearchResult = await ws.stockCardListByCode(SearchText, LineType);

                if ((SearchResult == null) || (SearchResult.Count == 0))
                {
                    btnSearchByCode.IsEnabled = true;
                    sData.hideIndicator(indicator);
                    txtSearchByCode.Text = "";
                    txtSearchPictureByCode.Text = "";
                    return;
                }

                

                btnSearchByCode.IsEnabled = true;
                sData.hideIndicator(indicator);
                // Passes the source, results, line type and original search text on, so the list
                // page has the same context as this search.
                await Navigation.PushAsync(new StockCardList(_Source, SearchResult, LineType, SearchText));

            }
        }

        /// <summary>
        /// The button stays disabled until the lookup finishes, which stops a second tap from
        /// starting a second lookup for the same barcode.
        /// </summary>
        private async void btnSearchByBarcode_Clicked(object sender, EventArgs e)
        {
            FromCamera = false;
            btnSearchByBarcode.IsEnabled = false;

            await getItemFromBarcode(txtSearchByBarcode.Text);

            btnSearchByBarcode.IsEnabled = true;
        }

        /// <summary>
        /// The Completed event, fired when a scanner sends Enter, runs the same lookup but doesn't
        /// disable the button.
        /// </summary>
        private async void txtSearchByBarcode_Completed(object sender, EventArgs e)
        {
            FromCamera = false;

            await getItemFromBarcode(txtSearchByBarcode.Text);
        }
    }
}
