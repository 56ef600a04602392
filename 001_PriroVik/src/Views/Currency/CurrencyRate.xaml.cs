/*
 * Shows one editable exchange-rate row for each currency stored for the current date, and writes
 * the edited values back to the local database. The constructor puts today's date into the date
 * button, loads the rates for that date through GetCurrencyRateList, and builds a Frame holding a
 * Grid with a code label, a colon and a numeric entry for each rate. RateEntry_Unfocused
 * re-formats an entry to the currency decimal count when it loses focus. btnSave_Clicked walks the
 * same frames, matches each one back to the loaded list by currency code, and saves the whole
 * list. The shared list field links loading and saving.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Currency;
using PriroVik.SQLiteManager.Currency;
using PriroVik.EntityMain.Currency;
using eCurrencyRate = PriroVik.Model.Currency.eCurrencyRate;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Currency
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurrencyRate : mContentPage
    {
        /// <summary>
        /// Rates loaded for the date shown on the button; btnSave_Clicked edits these same objects
        /// in place and saves them.
        /// </summary>
        List<eCurrencyRate> list;
        public CurrencyRate()
        {
            InitializeComponent();

            Title = MobileLanguages.Language.Main.lngMain.CurrencyForMenu;

            // Has to be set before GetCurrencyRateList runs, because that method reads the query
            // date back from this button's text.
            btnCurrencyDate.Text = DateTime.Now.Date.ToString(sData.DateStringFormatForScreen());

            GetCurrencyRateList();

            // If nothing is stored for the date, or the list is null, no rows are built.
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var _data=list[i];

                    Frame frmMain = new Frame()
                    {
                        Padding = 5,
                        Style = sData.AppResource["stlFrame"] as Style,
                    };

                    Grid grdMain = new Grid();

                    // Fixed widths for the code (50) and the colon (20); the entry takes the
                    // remaining width.
                    grdMain.ColumnDefinitions.Add(new ColumnDefinition() { Width = 50 }); grdMain.ColumnDefinitions.Add(new ColumnDefinition() { Width = 20 }); grdMain.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });

                    Label lblCurrCode = new Label() { Style = sData.AppResource["stlLeftLabelMicro"] as Style, Text = _data.CURCODE };
                    lblCurrCode.SetValue(Grid.ColumnProperty, 0);
                    // The add order sets the child indexes: code label 0, colon 1, entry 2.
                    // btnSave_Clicked reads the rows back by these indexes.
                    grdMain.Children.Add(lblCurrCode);

                    Label lblColon = new Label() { Style = sData.AppResource["stlLeftLabelMicro"] as Style, Text = ":" };
                    lblColon.SetValue(Grid.ColumnProperty, 1);
                    grdMain.Children.Add(lblColon);

                    mNumericEntry RateEntry = new mNumericEntry()
                    {
                        Keyboard = Keyboard.Numeric,
                        HorizontalTextAlignment =TextAlignment.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Entry)),
                        Text=sData.convertStringFromDouble(sData.CurrencyDecimal(), _data.CURVALUE),
                        Style = sData.AppResource["stlNumericEntryMicro"] as Style,
                    };

                    RateEntry.Unfocused += RateEntry_Unfocused;

                    RateEntry.Behaviors.Add(new EntryNumericValidation());
                    RateEntry.SetValue(Grid.ColumnProperty, 2);
                    RateEntry.IsEditable = true;
                    grdMain.Children.Add(RateEntry);

                    frmMain.Content = grdMain;
                    stackCurrency.Children.Add(frmMain);

                }
            }
        }

        private void GetCurrencyRateList()
        {
            using (CurrencyLocalDB CurrRate = new CurrencyLocalDB())
            {
                // The screen-formatted button text is converted back to a DateTime to select that
                // day's rates.
                list = CurrRate.CurrencyRateList(sData.DateTimeFromScreen(btnCurrencyDate.Text));
            }
        }

        private void RateEntry_Unfocused(object sender, FocusEventArgs e)
        {
            mNumericEntry _ent = sender as mNumericEntry;

            if (_ent != null)
            {
                // The typed text is parsed and then formatted again, so the entry always shows the
                // currency decimal count after editing.
                var rate = sData.convertDoubleFromString(_ent.Text);

                _ent.Text = sData.convertStringFromDouble(sData.CurrencyDecimal(), rate);

            }
        }

        private void btnSave_Clicked(object sender, EventArgs e)
        {
            using (CurrencyLocalDB CurrRate = new CurrencyLocalDB())
            {
                var _childs = stackCurrency.Children;
                for (int i = 0; i < _childs.Count; i++)
                {
                    // Every child of stackCurrency is treated as a Frame whose content is a Grid,
                    // which is the layout the constructor builds.
                    Grid grd = (_childs[i] as Frame).Content as Grid;

                    Label lblCode = grd.Children[0] as Label;
                    Entry entRate = grd.Children[2] as Entry;

                    // Matches the row to its loaded object by currency code. If several objects
                    // share a code, only the first one is updated.
                    eCurrencyRate _data = list.FirstOrDefault(d => d.CURCODE == lblCode.Text);

                    if (_data != null)
                    {
                        // The date comes from the button, so saved rates are stamped with the date
                        // on screen.
                        _data.CURDATE = sData.DateStringForDatabase(btnCurrencyDate.Text);
                        _data.CURVALUE = sData.convertDoubleFromString(entRate.Text);
                    }
                }


                eOperationResult<eCurrencyCode> _opr = null;
                // The whole list is passed to SaveCurrencyRate, including any objects that no row
                // matched. The result comes back through the out parameter, and its message is
                // shown briefly.
                CurrRate.SaveCurrencyRate(list, out _opr);
                sData.ShortMessage(_opr.Message);
            }
        }
    }
}
