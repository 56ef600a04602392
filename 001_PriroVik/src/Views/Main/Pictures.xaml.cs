/*
 * Shows a list of base64-encoded pictures in a popup, as a strip of tappable thumbnails with one
 * picture shown large in a scroll view. The constructor stores the list and header flag, sets the
 * item label and title, and hides the thumbnail strip and header when the flag is false.
 * OnAppearing then builds the thumbnails and shows the first picture large. Tapping a thumbnail
 * moves its source into the large image.
 */
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pictures : Rg.Plugins.Popup.Pages.PopupPage
    {
        private IList<string> _Pictures;

        private bool _isHeaderVisible;

        public Pictures(IList<string> Pictures, string ItemName, bool isHeaderVisible, string PictureName)
        {
            _Pictures = Pictures;
            _isHeaderVisible = isHeaderVisible;

            InitializeComponent();

            lblItemName.Text = ItemName;
            Title = PictureName + lngCommon.Pictures;
            if (!_isHeaderVisible)
            {
                stackMiniPictures.IsVisible = false;
                stackPictureHeader.IsVisible = false;
            }
        }

        protected override void OnAppearing()
        {
            // A null or empty list adds no thumbnails and leaves the large image unset.
            if (_Pictures != null && _Pictures.Count > 0)
            {
                for (int i = 0; i < _Pictures.Count; i++)
                {
                    Image img = new Image();

                    // Each string is decoded once; invalid base64 throws FormatException here. The
                    // stream factory returns a new MemoryStream over the same bytes each time the
                    // source is read.
                    byte[] ImageFotoBase64 = Convert.FromBase64String(_Pictures[i]);
                    img.Source = ImageSource.FromStream(() =>
                    {
                        return new MemoryStream(ImageFotoBase64);
                    });

                    TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                    tapGesture.Tapped += TapGestureRecognizer_Tapped;
                    img.GestureRecognizers.Add(tapGesture);
                    stackImages.Children.Add(img);

                    // Only the first picture is shown large at first, and it shares its
                    // ImageSource with its thumbnail.
                    if (i == 0)
                    {
                        imgBig.Source = img.Source;
                        imgBig.VerticalOptions = LayoutOptions.FillAndExpand;
                        imgBig.HorizontalOptions = LayoutOptions.FillAndExpand;
                        scrollBigImage.Content = imgBig;
                        scrollBigImage.Padding = 10;
                    }
                }
            }
            base.OnAppearing();
        }

        protected override bool OnBackgroundClicked()//arka plana tiklaninca
        {
            // Returning false keeps the popup open when the background is tapped.
            return false;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The sender is the thumbnail Image whose recognizer was added in OnAppearing.
            Image img = sender as Image;
            imgBig.Source = img.Source;
            img.VerticalOptions = LayoutOptions.FillAndExpand;
            img.HorizontalOptions = LayoutOptions.FillAndExpand;
            scrollBigImage.Content = imgBig;
            scrollBigImage.Padding = 10;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            // The popup is removed from the popup stack after a 100 ms pause.
            await Task.Delay(100);
            await Navigation.PopPopupAsync();
        }
    }
}
