// Stand-in helper shared by the scanner stand-ins (Mim.Barcode.BarcodeScanner, ZXing.Net.Mobile.Forms.ZXingScannerView): what the device calls when the camera reads a code.
namespace StandIn
{
    public interface ICodeScanner
    {
        /// <summary>The camera reads the code: true when the scanner was on and passed the code to the app.</summary>
        bool Scan(string code);
    }
}
