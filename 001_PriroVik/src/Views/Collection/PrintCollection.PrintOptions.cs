/*
 * Adds to the print collection page a fixed table that pairs four upper-case print target labels
 * with lower-case keys.
 */
using Acr.UserDialogs;
using PriroVik.EntityMain;
using PriroVik.CustomControls;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Collection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrintCollection : mContentPage
    {
        /// <summary>
        /// Lookups use the default string comparer, so they are case-sensitive: "LOCAL" finds
        /// "local", but "Local" finds nothing.
        /// </summary>
        Dictionary<string, string> printOrderOption = new Dictionary<string, string>()
        {
            { "LOCAL","local"},
            { "BLUETOOTH","bluetooth"},
            { "E-MAIL","email"},
            { "WIFI","wifi"}
        };
    }
}
