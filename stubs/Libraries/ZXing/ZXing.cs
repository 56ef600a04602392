// Stand-in for ZXing.Net.Mobile (ZXing.Result, ZXing.BarcodeFormat, ZXing.Mobile.MobileBarcodeScanningOptions, ZXing.Net.Mobile.Forms.ZXingScannerView): no camera; the device makes a scanning view read a code with Scan(code).
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZXing
{
    public enum BarcodeFormat { CODE_128, EAN_8, EAN_13, QR_CODE }

    public sealed class Result
    {
        public Result(string text, BarcodeFormat format)
        {
            Text = text;
            BarcodeFormat = format;
        }

        public string Text { get; }
        public BarcodeFormat BarcodeFormat { get; }

        public override string ToString() => Text;
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }
}

namespace ZXing.Net.Mobile.Forms
{
    using ZXing.Mobile;

    public delegate void ScanResultDelegate(Result result);

    /// <summary>A camera scanner view: while IsScanning (and enabled), Scan(code) makes it read the code and raise OnScanResult.</summary>
    public class ZXingScannerView : View, StandIn.ICodeScanner
    {
        public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView), null);
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public MobileBarcodeScanningOptions Options { get => (MobileBarcodeScanningOptions)GetValue(OptionsProperty); set => SetValue(OptionsProperty, value); }
        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }

        public event ScanResultDelegate OnScanResult;

        /// <summary>The camera reads a code: true when the view was scanning and raised its result.</summary>
        public bool Scan(string code)
        {
            if (!IsScanning || !IsEnabled) return false;
            var formats = Options?.PossibleFormats;
            var format = formats != null && formats.Count > 0 ? formats[0] : BarcodeFormat.CODE_128;
            OnScanResult?.Invoke(new Result(code, format));
            return true;
        }
    }
}
