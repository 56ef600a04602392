/*
 * Shows a list of stock pictures as a swipeable carousel, one generated ContentPage per picture,
 * each with a zoomable decoded image, a price icon and a quick-add icon over its own busy
 * indicator. The constructor stores the source code and the list, then builds the pages in list
 * order with CreatePage, which binds each page to its picture so the tap handlers and the
 * page-changed handler can read it back. The source code decides which icons are visible and
 * whether page changes update the title. Quick add loads the stock card, sends tracked or
 * configurable cards to SelectStockCard and otherwise opens the AddQuickItem popup.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.EntityMain.Stock;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.Pictures
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class stockPictures : CarouselPage
    {
        /// <summary>
        /// Picture list as given by the caller; its order defines page positions, and
        /// CurrentPageChanged uses IndexOf on it to number the pages.
        /// </summary>
        List<eStockPicture> _Pictures = null;
        /// <summary>
        /// Caller code, -1 until the constructor runs; the code acts on 0 (quick add enabled) and
        /// 99 (both icons hidden, own title and icon, no page-change title), and any other value
        /// only hides quick add.
        /// </summary>
        int _Source = -1; 

        /// <summary>
        /// 0 -> Ana sayfa - 99 -> Stok kartı
        /// </summary>
        public stockPictures(int Source, List<eStockPicture> Pictures)
        {
            // Stored before CreatePage runs, because CreatePage and its tap handlers read _Source
            // to set icon visibility and choose the add path.
            _Source = Source;

            _Pictures = Pictures;

            InitializeComponent();

            if (_Source == 99)
            {
                Title = "Resimler";
                IconImageSource = "listFiche.png";
            }

            // Pages are added in list order, so carousel position i shows _Pictures[i]; the loop
            // reads Count, so Pictures must not be null, and an empty list leaves the carousel
            // with no pages.
            for (int i = 0; i < _Pictures.Count; i++)
            {
                this.Children.Add(CreatePage(_Pictures[i]));
            }
        }

        /// <summary>
        /// Builds one carousel page: a grid holding a vertical stack (zoom image above a horizontal
        /// icon row) and a busy indicator laid over rows 0 and 1; which icons stay visible depends
        /// on _Source.
        /// </summary>
        ContentPage CreatePage(eStockPicture Picture)
        {
            ContentPage cp = new ContentPage();
            cp.Padding = new Thickness(20, 10, 20, 10);
            // The handlers read the picture back from BindingContext with an as-cast, so a page
            // whose context is not an eStockPicture ignores taps.
            cp.BindingContext = Picture;

            // Each page gets its own indicator, passed to the worker calls so progress shows on
            // this page; its style and grid rows are set near the end of this method.
            Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator indicator = new Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator();
            indicator.IsVisible = false;
            indicator.IsBusy = false;

            Grid grd = new Grid();
            // Row 0 takes all remaining height; rows 1 and 2 size to their content.
            grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            StackLayout stckMain = new StackLayout();
            stckMain.Orientation = StackOrientation.Vertical;

            ZoomImage img = new ZoomImage();
            img.VerticalOptions = LayoutOptions.FillAndExpand;
            img.HorizontalOptions = LayoutOptions.FillAndExpand;
            img.SetValue(Grid.RowProperty, 0);

            Image ImgView = new Image();
            // The PICTURE field must be base64 text; it is decoded here while the page is built,
            // so bad data throws out of the constructor.
            ImgView.Source = imageSource(Picture.PICTURE);
            ImgView.VerticalOptions = LayoutOptions.FillAndExpand;
            ImgView.HorizontalOptions = LayoutOptions.FillAndExpand;

            img.Content = ImgView;

            StackLayout stck = new StackLayout();
            stck.Orientation = StackOrientation.Horizontal;
            stck.VerticalOptions = LayoutOptions.End;
            stck.SetValue(Grid.RowProperty, 1);

            StackLayout stckIcon = new StackLayout();
            stckIcon.HorizontalOptions = LayoutOptions.FillAndExpand;

            Image ImgPriceView = new Image();
            ImgPriceView.Source = "LastPrice.png";
            ImgPriceView.HorizontalOptions = LayoutOptions.FillAndExpand;
            ImgPriceView.VerticalOptions = LayoutOptions.Center;


            TapGestureRecognizer tapPrice = new TapGestureRecognizer();
            // Opens the card details for the tapped picture: a minimal eStockCard carrying only
            // LOGICALREF and CODE is passed to CardDetailInfo with this page's navigation and
            // indicator, and the manager is disposed after the call finishes.
            tapPrice.Tapped += async (s, e) =>
            {
                eStockPicture tappedPicture = cp.BindingContext as eStockPicture;
                if (tappedPicture != null)
                {
                    using (PriroVik.Worker.Stock.wStockManager sm = new PriroVik.Worker.Stock.wStockManager())
                    {
                        await sm.CardDetailInfo(new eStockCard { LOGICALREF = tappedPicture.STOCKREF, CODE = tappedPicture.STOCKCODE }, Navigation, indicator, null);
                    }
                }
            };
            ImgPriceView.GestureRecognizers.Add(tapPrice);

            stckIcon.Children.Add(ImgPriceView);
            stck.Children.Add(ImgPriceView);


            StackLayout stckIcon2 = new StackLayout();
            stckIcon2.HorizontalOptions = LayoutOptions.FillAndExpand;

            Image ImgAddView = new Image();
            ImgAddView.Source = "QuickAdd.png";
            ImgAddView.HorizontalOptions = LayoutOptions.FillAndExpand;
            ImgAddView.VerticalOptions = LayoutOptions.Center;


            TapGestureRecognizer tapAdd = new TapGestureRecognizer();
            // Quick add: fetches the full card, then picks one of three outcomes (selection
            // through SelectStockCard, editing an existing fiche line, or a newly prepared line),
            // each ending in a popup or an early return.
            tapAdd.Tapped += async (s, e) =>
            {
                eStockPicture picture = cp.BindingContext as eStockPicture;
                if (picture != null)
                {
                    bool isUpdate = false;

                    using (PriroVik.Worker.Stock.wStockManager sm = new PriroVik.Worker.Stock.wStockManager())
                    {
                        await Task.Delay(50);
                        sData.showIndicator(indicator);

                        //Stok kartı bilgileri var ise yatayacağım
                        eStockCard Card = await sm.GetCard(picture.STOCKREF, picture.STOCKCODE, 0, sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID);

                        // GetCard gets the customer ID of the active fiche, or 0 when there is
                        // none; a null card hides the indicator and ends the tap without any
                        // message.
                        if (Card == null)
                        {
                            sData.hideIndicator(indicator);
                            return;
                        }

                        // Lot- and serial-tracked cards go to SelectStockCard unless an active
                        // fiche exists with Source 3; only in that case do they continue to the
                        // configure check below.
                        if (Card.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial || Card.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot) // 2 :Serial Code 1: Lot Code
                        {
                            if (sData.ActiveFiche == null || sData.ActiveFiche.Source != 3) // Demirbaş fişi serial code
                            {
                                await sm.SelectStockCard(this, null, indicator, 0, _Source, Card);
                                return;
                            }
                        }

                        // A configurable card (CANCONFIGURE 1) goes through SelectStockCard
                        // whatever its tracking type.
                        if (Card.CANCONFIGURE == 1)
                        {
                            await sm.SelectStockCard(this, null, indicator, 0, _Source, Card);
                            return;
                        }

                        // Both the local fiche database and the fiche manager are disposed when
                        // the handler leaves, including the early returns inside.
                        using (PriroVik.SQLiteManager.Fiche.FicheLocalDB f = new PriroVik.SQLiteManager.Fiche.FicheLocalDB())
                        {
                            using (PriroVik.Worker.Fiche.wFicheManager wf = new PriroVik.Worker.Fiche.wFicheManager())
                            {
                                PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine TempLine = null;

                                #region Hızlı ve mobil satış
                                // Only source 0 prepares or edits a line; for other sources the
                                // tap ends here, which matches the quick-add icon being hidden for
                                // them.
                                if (_Source == 0)
                                {
                                    // With CombineSameCode on, a line with the same card code is
                                    // looked for in the active fiche; any lookup exception counts
                                    // as no line.
                                    if (sData.ActiveUser.GeneralSettings.CombineSameCode)
                                    {
                                        try
                                        {
                                            TempLine = f.GetLine(
                                                sData.ActiveFiche.FicheID,
                                                Card.CODE);
                                        }
                                        catch (Exception)
                                        {
                                            TempLine = null;
                                        }

                                        // A found line is opened for editing unless its LINETYPE
                                        // is 1; a LINETYPE 1 line or no line falls through to
                                        // preparing a new one.
                                        if (TempLine != null && TempLine.LINETYPE != 1)
                                        {
                                            // The indicator is hidden before the popup is pushed
                                            // so it does not stay visible behind the popup.
                                            sData.hideIndicator(indicator);
                                            isUpdate = true;

                                            await Task.Delay(50);
                                            await Navigation.PushPopupAsync(new PriroVik.Views.Stock.AddQuickItem(
                                                                                Card,
                                                                                TempLine,
                                                                                isUpdate,
                                                                                0,
                                                                                _Source
                                                                                ));
                                            return;
                                        }
                                    }

                                    isUpdate = false;

                                    PriroVik.Model.eOperationResult<PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine> Response =
                                        await wf.PrepareTempLine(
                                            Card
                                            , false // Sadece Fiyat bilgisi al
                                            );

                                    // On failure the manager's message is shown and no popup
                                    // opens.
                                    if (!Response.IsSucceeded)
                                    {
                                        sData.hideIndicator(indicator);
                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, Response.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                        return;
                                    }

                                    // The as-cast yields null if ReturnData has another type, and
                                    // the popup is then opened with a null line.
                                    TempLine = Response.ReturnData as PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

                                    sData.hideIndicator(indicator);
                                    await Task.Delay(50);
                                    await Navigation.PushPopupAsync(new PriroVik.Views.Stock.AddQuickItem(Card,
                                        TempLine,
                                        isUpdate,
                                        0,
                                        _Source
                                        ));
                                }
                                #endregion 
                            }
                        }
                    }
                }
            };
            ImgAddView.GestureRecognizers.Add(tapAdd);

            stckIcon2.Children.Add(ImgAddView);
            stck.Children.Add(ImgAddView);

            indicator.Style = (Style)sData.AppResource["stlIndicator"];
            indicator.SetValue(Grid.RowProperty, 0);
            // Spanning rows 0 and 1 and added after stckMain, the indicator is drawn over the
            // image and the icon row.
            indicator.SetValue(Grid.RowSpanProperty, 2);
            indicator.IsVisible = false;

            if (_Source != 0) // Sadece ana sayfadan çağırılır ise
            {
                ImgAddView.IsVisible = false;
            }

            // Source 99 also hides the price icon, so only the picture is shown.
            if (_Source == 99)
            {
                ImgAddView.IsVisible = false;
                ImgPriceView.IsVisible = false;
            }

            stckMain.Children.Add(img);
            stckMain.Children.Add(stck);

            grd.Children.Add(stckMain);
            grd.Children.Add(indicator);

            cp.Content = grd;

            return cp;
        }

        /// <summary>
        /// Decodes the base64 text once; the factory opens a new MemoryStream over the same bytes
        /// each time Xamarin asks for the stream, so the image can be loaded again. Null text
        /// throws ArgumentNullException.
        /// </summary>
        ImageSource imageSource(string str)
        {
            byte[] ImageFotoBase64 = Convert.FromBase64String(str);
            return ImageSource.FromStream(() => new System.IO.MemoryStream(ImageFotoBase64));
        }

        /// <summary>
        /// Updates the title with the code, name and 1-based position of the shown picture and
        /// tells the user when the last one is reached; skipped entirely for source 99.
        /// </summary>
        async void CarouselPage_CurrentPageChanged(object sender, EventArgs e)
        {
            if (_Source != 99)
            {
                ContentPage cp = this.CurrentPage;
                if (cp != null)
                {
                    eStockPicture Picture = cp.BindingContext as eStockPicture;

                    int index = _Pictures.IndexOf(Picture) + 1; //Son sayfaya gelit gelmediğimizi anlamak için indexi 1 arttırarak sorguluyoruz. Bu yüzden 1 arttırıyoruz!
                    if (Picture != null)
                    {
                        // Example with three pictures: swiping to the third gives IndexOf 2, index
                        // 3, a title ending "(3/3)", and because 3 equals Count the last-picture
                        // message is shown.
                        Title = "( " + Picture.STOCKCODE + " / " + Picture.STOCKNAME + " ) " + MobileLanguages.Language.Common.lngCommon.Total + " : (" + index.ToString() + "/" + _Pictures.Count.ToString() + ")";

                        if (index == _Pictures.Count)
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Stock.lngStockMessage.LastPictureMessage, MobileLanguages.Language.Common.lngCommon.OK);
                        }
                    }
                }
            }


        }

    }
}
