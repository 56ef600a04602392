// Stand-in for Syncfusion SfPdfViewer (Syncfusion.SfPdfViewer.XForms): a plain view that keeps the loaded document's bytes; nothing is drawn.
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public class Toolbar
    {
        public bool Enabled { get; set; } = true;
    }

    public class SfPdfViewer : View
    {
        public static readonly BindableProperty BookmarkPaneVisibleProperty = BindableProperty.Create(nameof(BookmarkPaneVisible), typeof(bool), typeof(SfPdfViewer), false);

        public SfPdfViewer()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.ControlCreated(nameof(SfPdfViewer));
        }

        public bool BookmarkPaneVisible { get => (bool)GetValue(BookmarkPaneVisibleProperty); set => SetValue(BookmarkPaneVisibleProperty, value); }

        public Toolbar Toolbar { get; } = new Toolbar();

        /// <summary>The bytes of the shown document (null when none is loaded).</summary>
        public byte[] DocumentBytes { get; private set; }

        public void LoadDocument(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                if (stream.CanSeek) stream.Position = 0;
                stream.CopyTo(copy);
                DocumentBytes = copy.ToArray();
            }
            OnPropertyChanged(nameof(DocumentBytes));
        }

        public void Unload()
        {
            DocumentBytes = null;
            OnPropertyChanged(nameof(DocumentBytes));
        }
    }
}
