/*
 * Toggles a menu entry's favourite state when its star image is tapped. The star's file name tells
 * whether the entry is a favourite now, and the entry is inserted into or deleted from the local
 * user-menu store under the image's ClassId. The star image is then swapped. Main-menu stars are
 * saved with MenuNumber 0 and sub-menu stars with 1. In both cases the tapped star sits in a
 * StackLayout after the entry's frame or label.
 */
using System;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.UserMenu;
using PriroVik.SQLiteManager.UserMenu;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;
using Syncfusion.SfRangeSlider.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        private void MainMenuImage_Pressed(object sender, EventArgs e)
        {
            // The work is queued on the UI thread, so the handler returns before the database call
            // and the image swap run; the image swap must happen on that thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (sender is Image tappedImage)
                {
                    if (tappedImage.Parent is StackLayout imageParent)
                    {
                        // The tapped star's siblings are scanned rather than the star itself; in a
                        // MenuEntry stack the first child is the frame, which is not an Image and
                        // is skipped, so the first image with a non-blank ClassId is the star.
                        foreach (View childrenView in imageParent.Children)
                        {
                            if (childrenView is Image)
                            {
                                Image imageChildren = childrenView as Image;
                                if (imageChildren != null && !String.IsNullOrWhiteSpace(imageChildren.ClassId))
                                {
                                    bool mainMenuIsChanged = false;

                                    // Only a file-based source can be compared by name.
                                    // userMenu0.png means the entry is not a favourite, so the tap
                                    // adds it; any other file name, such as userMenu1.png, is
                                    // treated as a favourite to remove.
                                    if (imageChildren.Source is FileImageSource sourceFileImage)
                                        mainMenuIsChanged = sourceFileImage.File == "userMenu0.png";
                                    else
                                        break; // Hata

                                    using (UserMenuLocalDB userMenuLocalDB = new UserMenuLocalDB())
                                    {
                                        // The record is keyed by the image's ClassId, for example
                                        // "CurrencyMenu", with MenuNumber 0; Delete is given a
                                        // freshly built object with the same two values.
                                        eUserMenu userMenu = new eUserMenu();
                                        userMenu.MenuName = imageChildren.ClassId;
                                        userMenu.MenuNumber = 0;

                                        if (mainMenuIsChanged)
                                        {
                                            userMenuLocalDB.Insert(userMenu, out eOperationResult<eUserMenu> result);
                                            sData.ShortMessage(result.Message);
                                            // Assigning a string converts it to a file image
                                            // source, so the next tap finds File ==
                                            // "userMenu1.png" and takes the delete branch; the
                                            // return stops the scan after the first matching
                                            // image.
                                            imageChildren.Source = "userMenu1.png";
                                            return;
                                        }
                                        else
                                        {
                                            userMenuLocalDB.Delete(userMenu, out eOperationResult<eUserMenu> result);
                                            sData.ShortMessage(result.Message);
                                            imageChildren.Source = "userMenu0.png";
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });
        }

        private void SubMenuImage_Pressed(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (sender is Image tappedImage)
                {
                    if (tappedImage.Parent is StackLayout imageParent)
                    {
                        foreach (View childrenView in imageParent.Children)
                        {
                            if (childrenView is Image)
                            {
                                Image imageChildren = childrenView as Image;
                                if (imageChildren != null && !String.IsNullOrWhiteSpace(imageChildren.ClassId))
                                {
                                    // The toggle works as in the main-menu handler, except that
                                    // the record uses MenuNumber 1 and a non-file source is
                                    // skipped instead of ending the loop. There is no return, so
                                    // every image child with a ClassId is toggled; a SubMenuEntry
                                    // stack holds a label and at most one star.
                                    bool MainMenuIsChanged = false;

                                    if (imageChildren.Source is FileImageSource sourceFileImage)
                                    {
                                        MainMenuIsChanged = sourceFileImage.File == "userMenu0.png";

                                        using (UserMenuLocalDB userMenuLocalDB = new UserMenuLocalDB())
                                        {
                                            eUserMenu userMenu = new eUserMenu();
                                            userMenu.MenuName = imageChildren.ClassId;
                                            userMenu.MenuNumber = 1;

                                            if (MainMenuIsChanged)
                                            {
                                                userMenuLocalDB.Insert(userMenu, out eOperationResult<eUserMenu> result);
                                                sData.ShortMessage(result.Message);
                                                imageChildren.Source = "userMenu1.png";
                                            }
                                            else
                                            {
                                                userMenuLocalDB.Delete(userMenu, out eOperationResult<eUserMenu> result);
                                                sData.ShortMessage(result.Message);
                                                imageChildren.Source = "userMenu0.png";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });
        }
    }
}
