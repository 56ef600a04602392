/*
 * Builds a form row for each custom area definition and later reads those rows back into the
 * visit. SetCustomContols turns each entry of customAreaList into a StackLayout holding a Frame
 * holding a three-column Grid, fills it from any value already stored on _Visit for the same
 * KeyCode, and appends it to stackCustomArea. GetValueFromCustomArea walks customAreaList again,
 * finds the row by the same index, reads the input control according to DataType, checks required
 * fields when saving and rebuilds _Visit.CustomDefinedAreas. Both methods rely on row i of
 * stackCustomArea matching definition i, and on the input control being the third grid child.
 */
namespace PriroVik.Views.Visit_Advanced
{
    using PriroVik.CustomControls;
    using PriroVik.Model;
    using PriroVik.Model.Visit;
    using PriroVik.Model.Visit_Advanced;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Forms;
    using MobileLanguages.Language.Common;
    using PriroVik.EntityMain.Root_VisitEntity.Visit;
    using eVisit = PriroVik.Model.Visit.eVisit;
    using eAdvancedVisitCustomArea = PriroVik.Model.Visit_Advanced.eAdvancedVisitCustomArea;
    using PriroVik.Helper;

    public partial class AdvancedVisitPage : mContentPage
    {
        #region CustomMethods

        #region SetCustomAreaMethods

        //Set Custom Data Area
        private void SetCustomContols()
        {
            //Defined Custom Area
            if (customAreaList != null && customAreaList.Count > 0)
            {
                // Rows are appended in list order; GetValueFromCustomArea finds them again only by
                // this index, so reordering either side breaks the read-back.
                for (int i = 0; i < customAreaList.Count; i++)
                {
                    eAdvancedVisitDefinition CurrentDefinition = customAreaList[i];

                    //Main
                    StackLayout MainCustomAreaStackLayout = new StackLayout();
                    MainCustomAreaStackLayout.Padding = new Thickness(10, 0, 10, 0);

                    //Separator
                    Frame SeparatorFrame = new Frame();
                    SeparatorFrame.Style = (Style)sData.AppResource["stlFrame"];
                    SeparatorFrame.Padding = new Thickness(10, 5, 10, 5);

                    //Grid                           
                    Grid CustomAreaGrid = new Grid();
                    // Star widths 2.5, 0.5 and 7 add up to 10, so the columns take 25%, 5% and 70%
                    // of the row: header, colon, input.
                    CustomAreaGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) });
                    CustomAreaGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
                    CustomAreaGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(7, GridUnitType.Star) });

                    // Takes the first header whose Language equals sData.DefaultLanguage; with no
                    // match the ?. yields null, and with no HeaderList it is "".
                    string header = CurrentDefinition.HeaderList == null ? "" : CurrentDefinition.HeaderList.FirstOrDefault(x => x.Language == sData.DefaultLanguage)?.HeaderText;
                    string Text = "";
                    // Prefill looks up the stored area with the same KeyCode; when _Visit, its
                    // list or a match is missing, Text stays "" and the control starts empty.
                    eAdvancedVisitCustomArea  EditValue = _Visit == null || _Visit.CustomDefinedAreas == null ? null : _Visit.CustomDefinedAreas.FirstOrDefault(x => x.KeyCode == CurrentDefinition.KeyCode);
                    if (EditValue != null)
                    {
                        Text = EditValue.Value;
                    }
                    // Every case adds exactly three children (label, colon, input), so the input
                    // is always Children[2]; a DataType outside these cases leaves the grid empty.
                    switch (CurrentDefinition.DataType)
                    {
                        case vDataType.Metin_TekSatir:
                            CustomAreaGrid.Children.Add(CreateLabel(header, 0));
                            CustomAreaGrid.Children.Add(CreateLabel(":", 1));
                            CustomAreaGrid.Children.Add(CreateTextEntry(Text, 2));
                            break;
                        case vDataType.Metin_CoktanSecmeli:
                            CustomAreaGrid.Children.Add(CreateLabel(header, 0));
                            CustomAreaGrid.Children.Add(CreateLabel(":", 1));
                            // For Metin_CoktanSecmeli, ValueList carries the choice list.
                            CustomAreaGrid.Children.Add(CreatePicker(CurrentDefinition.ValueList, Text, 2));
                            break;
                        case vDataType.Sayisal:
                            CustomAreaGrid.Children.Add(CreateLabel(header, 0));
                            CustomAreaGrid.Children.Add(CreateLabel(":", 1));
                            CustomAreaGrid.Children.Add(CreateNumericEntry(Text, 2));
                            break;
                        case vDataType.Tarih:
                            CustomAreaGrid.Children.Add(CreateLabel(header, 0));
                            CustomAreaGrid.Children.Add(CreateLabel(":", 1));
                            CustomAreaGrid.Children.Add(CreateDatePicker(Text, 2));
                            break;
                        case vDataType.Mantiksal:
                            CustomAreaGrid.Children.Add(CreateLabel(header, 0));
                            CustomAreaGrid.Children.Add(CreateLabel(":", 1));
                            CustomAreaGrid.Children.Add(CreateSwitch(Text, 2));
                            break;
                        case vDataType.Metin_CokSatir:
                            CustomAreaGrid.Children.Add(CreateLabel(header, 0));
                            CustomAreaGrid.Children.Add(CreateLabel(":", 1));
                            // For Metin_CokSatir, ValueList carries the editor height, not
                            // choices.
                            CustomAreaGrid.Children.Add(CreateMultilineEditor(Text, 2, CurrentDefinition.ValueList));
                            break;
                    }

                    //Alan, KeyCode adıyla bulunur (x:Name gibi)
                    if (CustomAreaGrid.Children.Count > 2) CustomAreaGrid.Children[2].StyleId = CurrentDefinition.KeyCode;
                    SeparatorFrame.Content = CustomAreaGrid;
                    MainCustomAreaStackLayout.Children.Add(SeparatorFrame);
                    stackCustomArea.Children.Add(MainCustomAreaStackLayout);
                }

            }
        }
        /// <summary>
        /// Places a header or colon label in the given grid column with the shared micro label
        /// style.
        /// </summary>
        private Label CreateLabel(string Text, int GridPosition)
        {
            //Main
            Label MainLabel = new Label
            {
                Text = Text,

            };
            MainLabel.Style = (Style)sData.AppResource["stlLeftLabelMicro"];
            MainLabel.SetValue(Grid.ColumnProperty, GridPosition);
            return MainLabel;
        }
        /// <summary>
        /// Single-line entry with the default keyboard, filling the input column.
        /// </summary>
        private mEntry CreateTextEntry(string Text, int GridPosition)
        {
            //Main                                    
            mEntry MainEntry = new mEntry
            {
                Keyboard = Xamarin.Forms.Keyboard.Default,
                Text = Text,
                Style = (Style)sData.AppResource["stlEntryMicro"],
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            MainEntry.SetValue(Grid.ColumnProperty, GridPosition);
            return MainEntry;
        }
        /// <summary>
        /// Same as CreateTextEntry but with the numeric keyboard; the text is not validated as a
        /// number here and is saved as typed.
        /// </summary>
        private mEntry CreateNumericEntry(string Text, int GridPosition)
        {
            //Main                
            mEntry MainEntry = new mEntry
            {
                Keyboard = Xamarin.Forms.Keyboard.Numeric,
                Text = Text,
                Style = (Style)sData.AppResource["stlEntryMicro"],
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            MainEntry.SetValue(Grid.ColumnProperty, GridPosition);
            return MainEntry;
        }
        /// <summary>
        /// Height is the definition's ValueList read as an integer.
        /// </summary>
        private mEditor CreateMultilineEditor(string Text, int GridPosition, string Height)
        {
            //Main
            mEditor MainEditor = new mEditor
            {
                Text = Text,
                Style = (Style)sData.AppResource["stlEditorMicro"]
            };
            int n = 0;
            //Height Setting.
            int.TryParse(Height, out n);
            // Unparsable, empty or zero input leaves n at 0 and gives the 150 default; for example
            // "200" gives 200 and "abc" gives 150.
            MainEditor.HeightRequest = n == 0 ? 150 : n;
            MainEditor.SetValue(Grid.ColumnProperty, GridPosition);
            return MainEditor;
        }
        private Picker CreatePicker(string Items, string Text, int GridPosition)
        {
            //Main
            Picker MainPicker = new Picker();
            MainPicker.Title = MobileLanguages.Language.Common.lngCommon.Choose;
            MainPicker.Style = (Style)sData.AppResource["stlPickerMicro"];
            MainPicker.SetValue(Grid.ColumnProperty, GridPosition);
            //Items                        
            if (!string.IsNullOrWhiteSpace(Items))
            {
                // One item per line: "Red\nGreen" becomes the two items "Red" and "Green".
                string[] li = Items.Split('\n');
                if (li != null)
                {
                    for (int i = 0; i < li.Length; i++)
                    {
                        MainPicker.Items.Add(li[i]);
                    }
                }
            }
            // Selection is set only after the items exist, so the stored text can match one of
            // them.
            if (!string.IsNullOrWhiteSpace(Text))
            {
                MainPicker.SelectedItem = Text;
            }
            return MainPicker;
        }
        private DatePicker CreateDatePicker(string Text, int GridPosition)
        {
            //Main
            DatePicker MainDatePicker = new DatePicker();
            MainDatePicker.Style = (Style)sData.AppResource["stlDatePickerMicro"];
            MainDatePicker.SetValue(Grid.ColumnProperty, GridPosition);
            // The stored text is the dd-MM-yyyy string written by GetValueFromCustomArea, handed
            // back through sData.DateTimeFromScreen.
            MainDatePicker.Date = sData.DateTimeFromScreen(Text);
            return MainDatePicker;
        }
        private Switch CreateSwitch(string Text, int GridPosition)
        {
            //Main
            Switch MainSwitch = new Switch();
            MainSwitch.HorizontalOptions = LayoutOptions.CenterAndExpand;
            MainSwitch.VerticalOptions = LayoutOptions.CenterAndExpand;
            MainSwitch.SetValue(Grid.ColumnProperty, GridPosition);
            // The comparison ignores case, so the "True" or "False" saved from bool.ToString
            // round-trips; any other text, including "", gives off.
            MainSwitch.IsToggled = Text.ToLower() == "true" ? true : false;
            return MainSwitch;
        }

        #endregion

        #region GetCustomAreaMethods
        /// <summary>
        /// SaveProcess turns on the required-field check; Result is Succeeded, or Failed with the
        /// collected messages or the exception text.
        /// </summary>
        private void GetValueFromCustomArea(bool SaveProcess, out eOperationResult<eVisit> Result)
        {
            try
            {
                if (customAreaList != null && customAreaList.Count > 0)
                {
                    // The list is replaced before validation, so even when Result is Failed it
                    // already holds the freshly read values, while _Visit.KeyCode stays unchanged.
                    _Visit.CustomDefinedAreas= new List<PriroVik.Model.Visit_Advanced.eAdvancedVisitCustomArea>();
                    string ErrorMessage = "";
                    string KeyCode = "";
                    for (int i = 0; i < customAreaList.Count; i++)
                    {
                        eAdvancedVisitDefinition CurrentDefinition = customAreaList[i];
                        // Follows the shape SetCustomContols built: StackLayout, then its Frame,
                        // then the Frame's Grid.
                        Grid MainGrid = ((stackCustomArea.Children[i] as StackLayout).Children[0] as Frame).Content as Grid;

                        View TitleLabel = MainGrid.Children[0];
                        string value = "";

                        //Header
                        string header = CurrentDefinition.HeaderList == null ? "" : CurrentDefinition.HeaderList.FirstOrDefault(x => x.Language == sData.DefaultLanguage)?.HeaderText;




                        // Each case casts Children[2] to the control type created for that
                        // DataType; a mismatch makes the cast null and the following access throws
                        // into the catch.
                        switch (customAreaList[i].DataType)
                        {
                            case vDataType.Metin_TekSatir:
                                value = (MainGrid.Children[2] as mEntry).Text;
                                break;
                            case vDataType.Metin_CoktanSecmeli:
                                Picker p = (MainGrid.Children[2] as Picker);
                                // An unselected picker is saved as "".
                                value = p.SelectedItem == null ? "" : p.SelectedItem.ToString();
                                break;
                            case vDataType.Sayisal:
                                value = (MainGrid.Children[2] as mEntry).Text;
                                break;
                            case vDataType.Tarih:
                                {
                                    DatePicker dp = (MainGrid.Children[2] as DatePicker);
                                    // Day and month take two digits and the year four, separated
                                    // by hyphens, the form CreateDatePicker reads back.
                                    value = dp.Date.ToString("dd-MM-yyyy");
                                }
                                break;
                            case vDataType.Mantiksal:
                                Switch s = (MainGrid.Children[2] as Switch);
                                // A switch always yields "True" or "False", so it never fails the
                                // required check; a date is never empty either.
                                value = s.IsToggled.ToString();
                                break;
                            case vDataType.Metin_CokSatir:
                                value = (MainGrid.Children[2] as mEditor).Text;
                                break;
                        }
                        //Required Control
                        if (SaveProcess && string.IsNullOrWhiteSpace(value) && CurrentDefinition.IsRequiredField)
                        {
                            ErrorMessage = ErrorMessage + MobileLanguages.Language.Common.lngCommon.AreaCannotbeEmpty + " [ " + header + " ] \r\n";
                        }
                        eAdvancedVisitCustomArea Var = new eAdvancedVisitCustomArea
                        {
                            DataType = CurrentDefinition.DataType,
                            KeyCode = CurrentDefinition.KeyCode,
                            Header = header,
                            Value = value
                        };
                        _Visit.CustomDefinedAreas.Add(Var);
                        // Builds a list of trimmed key codes, each wrapped in tildes and followed
                        // by a comma: keys "A" and "B" give "~A~,~B~,".
                        KeyCode = KeyCode + "~" + CurrentDefinition.KeyCode.Trim() + "~" + ",";
                    }
                    // Validation fails only after every row is read, so the message lists all
                    // empty required fields at once.
                    if (!string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        Result = new eOperationResult<eVisit>(eOperationResultType.Failed, ErrorMessage);
                        return;
                    }
                    _Visit.KeyCode = KeyCode;
                }


                // Also reached when there are no definitions, leaving CustomDefinedAreas and
                // KeyCode as they were.
                Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "Tamamlandı");
            }
            catch (Exception Error)
            {
                // Any exception, such as a null _Visit or an empty grid whose Children[0] read
                // throws, becomes a Failed result.
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "From Catch Process [" + Error.ToString() + "]");
            }
        }
        #endregion


        #endregion

    }
}
