/*
 * Manages up to three photo attachments for a visit, kept as Base64 strings in the shared
 * _Pictures list, which is the single source for the thumbnail strip stackImages. Tapping the
 * attachment frame offers camera or gallery, copies the chosen photo's stream into bytes, appends
 * its Base64 form and rebuilds the strip. Tapping a thumbnail offers review in a popup or
 * deletion; the picture is found by re-encoding the image's stream to Base64 and matching it in
 * the list. CreatePictureString joins the list with '~' for storage, and CreatePictureArray splits
 * such a string back into the list and redraws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Permissions = Xamarin.Essentials.Permissions;

namespace PriroVik.Views.Visit
{
    public partial class VisitPage : CustomControls.mContentPage
    {
        #region |EVENT|

        private async void frmAttacment_Tapped(object sender, EventArgs e)
        {
            // A null list passes this check; once three pictures are held, a fourth is refused
            // before any dialog opens.
            if ((_Pictures != null) && (_Pictures.Count >= 3))
            {
                sData.ShortMessage(lngCustomerMessage.Max3PicturesMessage);

                return;
            }

            var Camera = lngStock.Camera;
            var ExistingPictures = lngCustomer.ExistingPictures;

            // The action sheet returns the tapped button's text, so the choice is matched against
            // the same localized strings held in Camera and ExistingPictures.
            var Result = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, Camera, ExistingPictures);

            if (string.IsNullOrWhiteSpace(Result) || Result == lngCommon.Cancel)
            {
                return;
            }

            // Camera permission is checked for both choices, before the branch on camera or
            // gallery.
            var result = await CheckPermission.Check(new Permissions.Camera());

            if (result != PermissionStatus.Granted)
            {
                await DisplayAlert(lngCommon.Error, "Kamera izni gereklidir.", lngCommon.OK);

                return;
            }

            Plugin.Media.Abstractions.MediaFile file;

            if (Result == Camera)
            {
                if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable || !Plugin.Media.CrossMedia.Current.IsTakePhotoSupported)
                {
                    await DisplayAlert(lngCommon.Warning, lngCustomerMessage.CameraNotFoundMessage, lngCommon.OK);
                    return;
                }

                // Takes a rear-camera photo, saves it to the album, and scales it so its longer
                // side is at most 2000 pixels.
                file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    Directory = "PriroVik",
                    SaveToAlbum = true,
                    CompressionQuality = 75,
                    CustomPhotoSize = 50,
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.MaxWidthHeight,
                    MaxWidthHeight = 2000,
                    DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Rear
                });

                if (file == null)
                {
                    return;
                }

                await Task.Delay(50);

                // An empty stream gives an empty array, whose Base64 form is an empty string, so
                // the check below adds nothing in that case.
                var base64 = Convert.ToBase64String(GetPicture(file.GetStream()));
                if (!string.IsNullOrWhiteSpace(base64))
                {
                    _Pictures.Add(base64);
                }


                await Task.Delay(50);

                AddPictureToStacklayout();
            }
            else if (Result == ExistingPictures)
            {
                if (!Plugin.Media.CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert(lngCommon.Warning, lngCustomerMessage.AccessPhotoErrorMessage, lngCommon.OK);
                    return;
                }

                // Picking can be cancelled by the user, which yields a null file and ends the
                // handler below.
                file = await Plugin.Media.CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                {
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.Small,
                    CompressionQuality = 75,
                    CustomPhotoSize = 50,
                    MaxWidthHeight = 2000
                });

                if (file == null)
                {
                    return;
                }

                await Task.Delay(50);
                var base64 = Convert.ToBase64String(GetPicture(file.GetStream()));
                if (!string.IsNullOrWhiteSpace(base64))
                {
                    _Pictures.Add(base64);
                }

                await Task.Delay(50);

                AddPictureToStacklayout();
            }
        }

        /// <summary>
        /// Reads the stream in 16 KB chunks until Read returns 0 and returns every byte read; for
        /// example, a 40 KB stream takes three reads of 16, 16 and 8 KB.
        /// </summary>
        private byte[] GetPicture(Stream input)
        {
            var buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Discards all thumbnails and recreates one Image per list entry, in list order, each with
        /// its own tap recognizer; the strip is hidden while it is rebuilt.
        /// </summary>
        private void AddPictureToStacklayout()
        {
            stackImages.IsVisible = false;
            stackImages.Children.Clear();

            if (_Pictures != null && _Pictures.Count > 0)
            {
                for (int i = 0; i < _Pictures.Count; i++)
                {
                    var image = new Image();

                    byte[] ImageFotoBase64 = Convert.FromBase64String(_Pictures[i]);
                    // The factory makes a new MemoryStream on every call, so the image source can
                    // be read again later by ImageToString.
                    image.Source = ImageSource.FromStream(() => new MemoryStream(ImageFotoBase64));

                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;

                    image.GestureRecognizers.Add(tapGestureRecognizer);

                    stackImages.Children.Add(image);
                }
            }

            stackImages.IsVisible = true;
        }

        /// <summary>
        /// Base64 text never contains '~', so it separates entries unambiguously; for ["A","B"] the
        /// loop builds "A~B~" and the trailing '~' is cut to give "A~B". A null or empty list gives
        /// "".
        /// </summary>
        private string CreatePictureString()
        {
            var Pictures = "";

            if (_Pictures != null && _Pictures.Count > 0)
            {
                for (int i = 0; i < _Pictures.Count; i++)
                {
                    Pictures += _Pictures[i] + "~";
                }

                Pictures = Pictures.Substring(0, Pictures.Length - 1);
            }

            return Pictures;
        }

        /// <summary>
        /// Split always returns at least one element, so any non-blank string replaces _Pictures
        /// entirely and redraws the strip.
        /// </summary>
        private void CreatePictureArray(string Attacment)
        {
            if (!string.IsNullOrWhiteSpace(Attacment))
            {
                var list = Attacment.Split('~');

                if (list != null && list.Length > 0)
                {
                    _Pictures = list.ToList<string>();

                    AddPictureToStacklayout();
                }
            }
        }

        #region |EVENT|

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var resultReview = lngCommon.Review;
            var resultDelete = lngCommon.Delete;

            var Result = await DisplayActionSheet(
                lngCommon.Choose,
                lngCommon.Cancel,
                null,
                resultReview,
                resultDelete
                );

            if (string.IsNullOrWhiteSpace(Result) || Result == lngCommon.Cancel)
            {
                return;
            }

            // The sender is the thumbnail that carries the recognizer added in
            // AddPictureToStacklayout.
            var image = sender as Image;

            if (image == null)
            {
                return;
            }

            // Reading the source stream yields the same bytes that were decoded from the list
            // entry, so the resulting string equals that entry and Remove can find it.
            var base64 = ImageToString(image);

            if (Result == resultReview)
            {
                if (!string.IsNullOrWhiteSpace(base64))
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new Main.Pictures(new[] { base64 }.ToList(), "", false, ""));
                }
            }
            else if (Result == resultDelete)
            {
                if (!string.IsNullOrWhiteSpace(base64))
                {
                    // Remove deletes only the first equal string, so of two identical photos only
                    // one entry is removed.
                    _Pictures.Remove(base64);

                    AddPictureToStacklayout();
                }
            }
        }
        #endregion

        /// <summary>
        /// Casts the source to StreamImageSource and blocks on the stream task; any failure, such
        /// as a different source type, returns "", which makes the caller skip both review and
        /// delete.
        /// </summary>
        private string ImageToString(Image image)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    var stream = ((StreamImageSource)image.Source).Stream(CancellationToken.None).Result;
                    stream.CopyTo(ms);

                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
