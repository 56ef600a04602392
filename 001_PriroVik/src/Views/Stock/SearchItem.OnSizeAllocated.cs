/*
 * Recomputes the side padding of two segment containers each time the page gets a new size, by
 * device idiom and orientation. Wide tablets get padding that centres a fixed-width band, while
 * narrow tablets and phones get a share of the width. Any exception is swallowed.
 */
using System;
using Xamarin.Forms;

namespace PriroVik.Views.Stock
{
    public partial class SearchItem : CustomControls.mContentPage
    {
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double DynamicPadding1 = 0, DynamicPadding2 = 0;
                // Idioms other than tablet and phone leave both paddings unchanged.
                if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        // The type row keeps a 350-wide middle band and the card row a 500-wide
                        // one: width 800 gives 225 and 150 per side.
                        DynamicPadding1 = (width - 350) / 2;
                        DynamicPadding2 = (width - 500) / 2;
                        segTypeContainer.Padding = new Thickness(DynamicPadding1, 15, DynamicPadding1, 8);
                        segCardContainer.Padding = new Thickness(DynamicPadding2, 8, DynamicPadding2, 15);
                    }
                    else
                    {
                        // At 500 or narrower, padding is 10% and 5% of width: 400 gives 40 and 20.
                        DynamicPadding1 = (width * 10) / 100;
                        DynamicPadding2 = (width * 5) / 100;
                        segTypeContainer.Padding = new Thickness(DynamicPadding1, 15, DynamicPadding1, 8);
                        segCardContainer.Padding = new Thickness(DynamicPadding2, 8, DynamicPadding2, 15);
                    }
                }
                else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        DynamicPadding1 = (width * 10) / 100;
                        DynamicPadding2 = (width * 5) / 100;
                        segTypeContainer.Padding = new Thickness(DynamicPadding1, 15, DynamicPadding1, 8);
                        segCardContainer.Padding = new Thickness(DynamicPadding2, 8, DynamicPadding2, 15);
                    }
                    else
                    {
                        // Landscape doubles the portrait shares: width 800 gives 160 and 80.
                        DynamicPadding1 = (width * 20) / 100;
                        DynamicPadding2 = (width * 10) / 100;
                        segTypeContainer.Padding = new Thickness(DynamicPadding1, 15, DynamicPadding1, 8);
                        segCardContainer.Padding = new Thickness(DynamicPadding2, 8, DynamicPadding2, 15);
                    }
                }
                // This runs after the padding is set, and is skipped if setting the padding
                // throws.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }
    }
}
