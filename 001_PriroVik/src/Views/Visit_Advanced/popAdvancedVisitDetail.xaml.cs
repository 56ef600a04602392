/*
 * Shows a read-only detail popup for one advanced visit: the visit becomes the binding context,
 * its '~'-separated base64 attachment string becomes a row of tappable images, and each custom
 * area definition loaded from the local SQLite database becomes a framed row. Each row pairs a
 * header text in the default language with the visit's value for the matching KeyCode, shown as a
 * label or a disabled switch depending on the definition's DataType. Tapping an image re-encodes
 * its stream to base64 and opens it in a Pictures popup. In the constructor, InitializeComponent
 * must run before CreatePictureArray and SetCustomContols, because they fill stackImages and
 * stackCustomArea, and customAreaList must be loaded before SetCustomContols reads it.
 */
using System.Linq;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Visit_Advanced
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class popAdvancedVisitDetail : Rg.Plugins.Popup.Pages.PopupPage
    {
        #region Private Fields
        private Model.Visit_Advanced.eAdvancedVisit _Visit = null;
        /// <summary>
        /// Definitions from the local database decide which rows appear and in what order; a
        /// definition with no matching visit value still gets a row with an empty value.
        /// </summary>
        private System.Collections.Generic.List<PriroVik.EntityMain.Root_VisitEntity.Visit.eAdvancedVisitDefinition> customAreaList = null;
        /// <summary>
        /// One base64 string per attachment; CreatePictureArray replaces the whole list rather than
        /// appending to it.
        /// </summary>
        private System.Collections.Generic.List<string> _Pictures = new System.Collections.Generic.List<string>();
        #endregion

        #region Constructor  Method  [Initialized]

        public popAdvancedVisitDetail(Model.Visit_Advanced.eAdvancedVisit Visit)
        {
            this._Visit = Visit;
            InitializeComponent();
            BindingContext = _Visit;
            CreatePictureArray(_Visit.Attacments);
            // The using block disposes the database object as soon as the definitions have been
            // read.
            using (SQLiteManager.lorlarix.lorlarixLocalDB db = new SQLiteManager.lorlarix.lorlarixLocalDB())
            {
                customAreaList = db.GetAdvancedVisitDefinition();
            }

            SetCustomContols();
        }
        #endregion



        #region Override Method

        /// <summary>
        /// Overide method to disable default behaviour
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the area outside it is tapped, so btnClose
            // is the way out.
            return false;
        }

        /// <summary>
        /// Change Width of Page
        /// </summary>
        /// <param name="width">If Screen size is changed</param>
        /// <param name="height">If Screen size is changed</param>
        protected override void OnSizeAllocated(double width, double height)
        {
            // Any exception here, including one thrown by base.OnSizeAllocated, is caught and
            // discarded.
            try
            {
                if (Xamarin.Forms.Device.Idiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
                {
                    // Side margins are a sixth of the width each, e.g. width 900 gives 150 left
                    // and 150 right, leaving 600 for content; phones keep the margin set in XAML.
                    stackPage.Margin = new Xamarin.Forms.Thickness(width / 6, 50, width / 6, 50);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (System.Exception ex)
            {
            }

        }
        #endregion
        /// <summary>
        /// Popup Close and Back to previous Page
        /// </summary>
        /// <param name="sender">Listbutton</param>
        /// <param name="e">Control ex</param>
        private async void btnClose_Clicked(object sender, System.EventArgs e)
        {
            await System.Threading.Tasks.Task.Delay(50);
            await Navigation.PopPopupAsync();
        }

        /// <summary>
        /// //Stackbutton add Picture
        /// </summary>
        /// <param name="Attacment">Picture String</param>

        private void CreatePictureArray(string Attacment)
        {
            if (!string.IsNullOrWhiteSpace(Attacment))
            {
                // Split keeps empty segments, so "a~~b" yields three entries, and each entry is
                // later decoded as its own picture.
                string[] items = Attacment.Split('~');
                if (items != null && items.Length > 0)
                {
                    _Pictures = items.ToList();
                    AddPictureToStacklayout();
                }
            }
        }


        /// <summary>
        ///  Created Image and Text Tapped for GestureRecognizer
        ///  Stack add picture children
        /// </summary>
        private void AddPictureToStacklayout()
        {
            // The stack is hidden and cleared first so that repeated calls do not duplicate
            // images.
            stackImages.IsVisible = false;
            stackImages.Children.Clear();
            if (_Pictures != null && _Pictures.Count > 0)
            {
                for (int j = 0; j < _Pictures.Count; j++)
                {
                    Xamarin.Forms.Image image = new Xamarin.Forms.Image();
                    // Invalid base64 makes FromBase64String throw FormatException, which is not
                    // caught here and reaches the constructor.
                    byte[] ImageFotoBase64 = System.Convert.FromBase64String(_Pictures[j]);
                    // The lambda captures the decoded bytes, so every stream request gets a fresh
                    // MemoryStream over the same data; ImageToString depends on this to read the
                    // picture back.
                    image.Source = Xamarin.Forms.ImageSource.FromStream(() => new System.IO.MemoryStream(ImageFotoBase64));
                    Xamarin.Forms.TapGestureRecognizer DescaptionGestureRecognizer = new Xamarin.Forms.TapGestureRecognizer();
                    // Every image shares one handler; the sender tells which image was tapped.
                    DescaptionGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
                    image.GestureRecognizers.Add(DescaptionGestureRecognizer);
                    stackImages.Children.Add(image);
                }
            }
            // The stack is made visible again even when there were no pictures.
            stackImages.IsVisible = true;
        }




        /// <summary>
        /// Gesturerecognizer Picture Method for Opened popup
        /// </summary>
        /// <param name="sender">Sender image</param>
        /// <param name="e">Control ex</param>
        private async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            if ((sender as Xamarin.Forms.Image) == null)
            {
                return;
            }
            // The base64 is rebuilt from the tapped image's source rather than looked up in
            // _Pictures; an empty result means conversion failed and nothing is opened.
            string pictureString = ImageToString((Xamarin.Forms.Image)sender);
            if (!string.IsNullOrWhiteSpace(pictureString))
            {

                await System.Threading.Tasks.Task.Delay(50);
                Main.Pictures page = new Main.Pictures(new System.Collections.Generic.List<string> { pictureString }, MobileLanguages.Language.Main.lngMain.Visit, false, "");
                // The Pictures popup receives a one-item list holding only the tapped picture.
                await Navigation.PushPopupAsync(page, true);
            }
        }

        /// <summary>
        /// Picture converter to string
        /// </summary>
        /// <param name="image">Own Inputs</param>
        /// <returns></returns>
        private string ImageToString(Xamarin.Forms.Image image)
        {
            string result = string.Empty;
            try
            {
                using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
                {
                    // The cast matches the StreamImageSource created in AddPictureToStacklayout;
                    // any other source type throws InvalidCastException, which the catch turns
                    // into an empty string.
                    Xamarin.Forms.StreamImageSource src = (Xamarin.Forms.StreamImageSource)image.Source;
                    System.Threading.CancellationToken cancellationToken = System.Threading.CancellationToken.None;
                    // Result blocks synchronously until the stream task completes, then the whole
                    // stream is copied into memory.
                    src.Stream(cancellationToken).Result.CopyTo(memory);
                    result = System.Convert.ToBase64String(memory.ToArray());
                }
            }
            catch (System.Exception ex)
            {
                return "";
            }
            return result;
        }


        /// <summary>
        /// Stacklayout display custom areas
        /// </summary>
        private void SetCustomContols()
        {
            // With no definitions, stackCustomArea is left untouched.
            if (customAreaList != null && customAreaList.Count > 0)
            {
                for (int j = 0; j < customAreaList.Count; j++)
                {
                    PriroVik.EntityMain.Root_VisitEntity.Visit.eAdvancedVisitDefinition def = customAreaList[j];
                    // Each definition gets its own StackLayout with 10 units of horizontal padding
                    // wrapping a styled Frame.
                    Xamarin.Forms.StackLayout MainStacklayout = new Xamarin.Forms.StackLayout
                    {
                        Padding = new Xamarin.Forms.Thickness(10, 0, 10, 0)
                    };
                    Xamarin.Forms.Frame frame = new Xamarin.Forms.Frame
                    {
                        Style = (Xamarin.Forms.Style)Helper.sData.AppResource["stlFrame"],
                        Padding = new Xamarin.Forms.Thickness(10, 5, 10, 5)
                    };

                    Xamarin.Forms.Grid grd = new Xamarin.Forms.Grid();
                    // The three star widths total 10, giving the header 25 percent, the colon 5
                    // percent and the value 70 percent of the row width.
                    grd.ColumnDefinitions.Add(new Xamarin.Forms.ColumnDefinition
                    {
                        Width = new Xamarin.Forms.GridLength(2.5, Xamarin.Forms.GridUnitType.Star)
                    });
                    grd.ColumnDefinitions.Add(new Xamarin.Forms.ColumnDefinition
                    {
                        Width = new Xamarin.Forms.GridLength(0.5, Xamarin.Forms.GridUnitType.Star)
                    });
                    grd.ColumnDefinitions.Add(new Xamarin.Forms.ColumnDefinition
                    {
                        Width = new Xamarin.Forms.GridLength(7, Xamarin.Forms.GridUnitType.Star)
                    });
                    // The header falls back to an empty string when HeaderList is null, no entry
                    // matches DefaultLanguage, or the matching HeaderText is null.
                    string text1 = def.HeaderList == null ? "" : def.HeaderList.FirstOrDefault(x => x.Language == Helper.sData.DefaultLanguage)?.HeaderText ?? "";
                    string text2 = "";
                    // The value is matched by KeyCode; if several areas share a KeyCode, the first
                    // wins, and with no match text2 stays empty.
                    Model.Visit_Advanced.eAdvancedVisitCustomArea data = _Visit == null || _Visit.CustomDefinedAreas == null
                        ? null
                        : _Visit.CustomDefinedAreas.FirstOrDefault(x => x.KeyCode == def.KeyCode);
                    if (data != null)
                    {
                        text2 = data.Value;
                    }

                    switch (def.DataType)
                    {
                        // Columns 0 and 1 hold the header and a colon; column 2 holds a switch
                        // instead of a label.
                        case PriroVik.EntityMain.Root_VisitEntity.Visit.vDataType.Mantiksal:
                            grd.Children.Add(CreateLabel(text1, 0, 0));
                            grd.Children.Add(CreateLabel(":", 1, 0));
                            grd.Children.Add(CreateSwitch(text2, 2));
                            break;
                        case PriroVik.EntityMain.Root_VisitEntity.Visit.vDataType.Metin_CokSatir:
                            grd.Children.Add(CreateLabel(text1, 0, 0));
                            grd.Children.Add(CreateLabel(":", 1, 0));
                            int height = 0;
                            // ValueList is read as a height; TryParse leaves 0 on failure, so
                            // "200" gives 200 while "abc" or an empty value gives 150. A negative
                            // number such as "-5" is kept and then ignored by CreateLabel.
                            int.TryParse(def.ValueList, out height);
                            height = height == 0 ? 150 : height;
                            grd.Children.Add(CreateLabel(text2, 2, height));
                            break;
                        // Every other data type shows the value as a plain label with no height
                        // request.
                        default:

                            grd.Children.Add(CreateLabel(text1, 0, 0));
                            grd.Children.Add(CreateLabel(":", 1, 0));
                            grd.Children.Add(CreateLabel(text2, 2, 0));
                            break;
                    }

                    frame.Content = grd;
                    MainStacklayout.Children.Add(frame);
                    // Rows are appended in the order of customAreaList.
                    stackCustomArea.Children.Add(MainStacklayout);
                }
            }
        }

        /// <summary>
        /// Create Label for datas
        /// </summary>
        /// <param name="Text">Page Labes Name</param>
        /// <param name="GridPosition">Page Lables datas</param>
        /// <param name="Height">Lables Height</param>
        /// <returns>Lables and Values</returns>
        private Xamarin.Forms.Label CreateLabel(string Text, int GridPosition, int Height)
        {
            Xamarin.Forms.Label result = new Xamarin.Forms.Label();
            result.Text = Text;
            result.Style = (Xamarin.Forms.Style)Helper.sData.AppResource["stlLeftLabelMicro"];
            result.SetValue(Xamarin.Forms.Grid.ColumnProperty, GridPosition);
            // A height of 0 or less leaves HeightRequest at its default, so the label sizes to its
            // text.
            if (Height>0)
            {
                result.HeightRequest =Height;
            }
            return result;
        }


        /// <summary>
        /// Create Switch for information
        /// </summary>
        /// <param name="Text">Page Switch Name</param>
        /// <param name="GridPosition">Page Switch datas</param>
        /// <returns>Page Switch Name and Switch Information</returns>
        private Xamarin.Forms.Switch CreateSwitch(string Text, int GridPosition)
        {
            Xamarin.Forms.Switch result = new Xamarin.Forms.Switch();
            result.HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand;
            result.VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand;
            result.SetValue(Xamarin.Forms.Grid.ColumnProperty, GridPosition);
            // The comparison ignores case, so "True" or "TRUE" turns the switch on and any other
            // text leaves it off.
            result.IsToggled = Text.ToLower() == "true" ? true : false;
            // Disabled so the popup only displays the value and cannot change it.
            result.IsEnabled = false;
            return result;
        }

    }
}
