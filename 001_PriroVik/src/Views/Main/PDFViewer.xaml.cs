/*
 * Displays a PDF from a stream with the viewer toolbar disabled. The document is loaded once in
 * the constructor and unloaded when the page disappears.
 */
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PDFViewer : ContentPage
    {
        Stream _PdfStream;
        public PDFViewer(Stream PdfStream)
        {
            _PdfStream = PdfStream;
            InitializeComponent ();
            this.Title = MobileLanguages.Language.Common.lngCommon.Show+" (PDF) ";

            // A null stream leaves the viewer empty instead of loading.
            if (_PdfStream != null)
            {
                pdfViewerControl.LoadDocument(_PdfStream);
            }
            pdfViewerControl.Toolbar.Enabled = false;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            // Loading happens only in the constructor, so showing this page again does not reload
            // the document.
            pdfViewerControl.Unload();
            base.OnDisappearing();
        }
    }
}
