/*
 * Builds the page in code: two lists with item templates, a design picker, and share, email and
 * busy-indicator overlays on a relative layout.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Printer;
using MobileLanguages.Language.Report;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;

namespace PriroVik.Views.Report.Manager
{
    public partial class mPurchaseSalesAnalysis : mContentPage
    {
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "strToUpper", new ConvertStringToUpper() },
                { "strFormatForTotal", new ConvertStringFormatForTotal() }
            };

            lstGeneralAnalysis = new ListView(ListViewCachingStrategy.RecycleElement);
            lstAnalysis = new ListView(ListViewCachingStrategy.RecycleElement);
            stackDesign = new StackLayout();
            PickerDesignList = new Picker();
            stackSendEmail = new StackLayout();
            imgSendEmail = new Image();
            stackShare = new StackLayout();
            imgShare = new Image();
            indicator = new SfBusyIndicator();

            var layout = new RelativeLayout();
            var contentView = new ContentView();
            var contentStack = new StackLayout();
            var mainGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var lblGeneralStatus = new Label
            {
                Text = lngReportHeader.CompanyGeneralStatus,
                Style = Application.Current.Resources["stlCenterLabelMicro"] as Style,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 10, 0, 5)
            };
            lblGeneralStatus.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");
            Grid.SetRow(lblGeneralStatus, 0);
            mainGrid.Children.Add(lblGeneralStatus);

            lstGeneralAnalysis.SetBinding(ListView.ItemsSourceProperty, ".");
            lstGeneralAnalysis.ItemSelected += lstGeneralAnalysis_ItemSelected;
            lstGeneralAnalysis.SeparatorColor = Color.Transparent;
            lstGeneralAnalysis.HasUnevenRows = true;
            lstGeneralAnalysis.Margin = new Thickness(5, 0, 5, 0);
            lstGeneralAnalysis.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(lstGeneralAnalysis, 1);
            var generalAnalysisLoader = new GeneralAnalysisItemTemplate { root = this };
            var generalAnalysisTemplate = new DataTemplate(generalAnalysisLoader.LoadDataTemplate);
            generalAnalysisLoader.parentValues = new object[] { generalAnalysisTemplate, lstGeneralAnalysis, mainGrid, contentStack, contentView, layout, this };
            lstGeneralAnalysis.ItemTemplate = generalAnalysisTemplate;
            mainGrid.Children.Add(lstGeneralAnalysis);

            var lblMonthlyStatus = new Label
            {
                Text = lngReportHeader.CompanyMonthlyStatus,
                Style = Application.Current.Resources["stlCenterLabelMicro"] as Style,
                HorizontalTextAlignment = TextAlignment.Center
            };
            lblMonthlyStatus.SetDynamicResource(Label.TextColorProperty, "MaroonWhiteSmokeColor");
            Grid.SetRow(lblMonthlyStatus, 2);
            mainGrid.Children.Add(lblMonthlyStatus);

            lstAnalysis.SetBinding(ListView.ItemsSourceProperty, ".");
            lstAnalysis.ItemSelected += lstAnalysis_ItemSelected;
            lstAnalysis.SeparatorColor = Color.Transparent;
            lstAnalysis.HasUnevenRows = true;
            lstAnalysis.Margin = new Thickness(5, 0, 5, 0);
            lstAnalysis.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(lstAnalysis, 3);
            var analysisLoader = new AnalysisItemTemplate { root = this };
            var analysisTemplate = new DataTemplate(analysisLoader.LoadDataTemplate);
            analysisLoader.parentValues = new object[] { analysisTemplate, lstAnalysis, mainGrid, contentStack, contentView, layout, this };
            lstAnalysis.ItemTemplate = analysisTemplate;
            mainGrid.Children.Add(lstAnalysis);

            stackDesign.Padding = new Thickness(10);
            stackDesign.VerticalOptions = LayoutOptions.EndAndExpand;
            Grid.SetRow(stackDesign, 4);

            var designGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(6.2, GridUnitType.Star) }
                }
            };

            var lblDesignFiles = new Label();
            lblDesignFiles.SetBinding(Label.TextProperty, new Binding(".", converter: Resources["strToUpper"] as IValueConverter, converterParameter: lngPrinter.DesignFiles));
            lblDesignFiles.Style = Application.Current.Resources["stlLeftLabelMicro"] as Style;
            Grid.SetColumn(lblDesignFiles, 0);
            designGrid.Children.Add(lblDesignFiles);

            var lblSeparator = new Label
            {
                Text = ":",
                Style = Application.Current.Resources["stlLeftLabelMicro"] as Style
            };
            Grid.SetColumn(lblSeparator, 1);
            designGrid.Children.Add(lblSeparator);

            PickerDesignList.Title = lngCommon.Choose;
            PickerDesignList.Style = Application.Current.Resources["stlPickerMicro"] as Style;
            Grid.SetColumn(PickerDesignList, 2);
            designGrid.Children.Add(PickerDesignList);

            var designFrame = new Frame
            {
                Style = Application.Current.Resources["stlFrame"] as Style,
                Padding = new Thickness(10, 5, 10, 5),
                Content = designGrid
            };
            stackDesign.Children.Add(designFrame);
            mainGrid.Children.Add(stackDesign);

            var bottomStack = new StackLayout
            {
                Margin = new Thickness(1),
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(bottomStack, 5);
            mainGrid.Children.Add(bottomStack);

            contentStack.Children.Add(mainGrid);
            contentView.Content = contentStack;
            layout.Children.Add(contentView,
                widthConstraint: Constraint.RelativeToParent(p => p.Width),
                heightConstraint: Constraint.RelativeToParent(p => p.Height));

            imgSendEmail.Source = ImageSource.FromFile("EMail.png");
            imgSendEmail.VerticalOptions = LayoutOptions.Center;
            imgSendEmail.HorizontalOptions = LayoutOptions.Center;
            var sendEmailTap = new TapGestureRecognizer();
            sendEmailTap.Tapped += imgSendEmail_Tapped;
            imgSendEmail.GestureRecognizers.Add(sendEmailTap);
            stackSendEmail.Children.Add(imgSendEmail);
            layout.Children.Add(stackSendEmail,
                Constraint.RelativeToParent(p => p.Width - 60),
                Constraint.RelativeToParent(p => p.Height - 70));

            imgShare.Source = ImageSource.FromFile("Share.png");
            imgShare.VerticalOptions = LayoutOptions.Center;
            imgShare.HorizontalOptions = LayoutOptions.Center;
            var shareTap = new TapGestureRecognizer();
            shareTap.Tapped += imgShare_Tapped;
            imgShare.GestureRecognizers.Add(shareTap);
            stackShare.Children.Add(imgShare);
            layout.Children.Add(stackShare,
                Constraint.RelativeToParent(p => p.Width - 130),
                Constraint.RelativeToParent(p => p.Height - 70));

            indicator.Style = Application.Current.Resources["stlIndicator"] as Style;
            layout.Children.Add(indicator,
                Constraint.RelativeToParent(p => p.Width * 0.43 - 25),
                Constraint.RelativeToParent(p => p.Height * 0.43 - 25));

            Content = layout;
        }
    }
}
