// Stand-in for Mim.Barcode (BarcodeScanner view, BarcodeEventArgs, BarcodeResult) and the Mim.FunctionMobile helper the app calls: no camera; the device makes the scanner read a code with Scan(code).
using System;
using Xamarin.Forms;

namespace Mim.Barcode
{
    public class BarcodeResult
    {
        public BarcodeResult(string result) { Result = result; }

        public string Result { get; }

        public override string ToString() => Result;

        /// <summary>Some pages take the decoded code as text directly.</summary>
        public static implicit operator string(BarcodeResult barcode) => barcode?.Result;
    }

    public class BarcodeEventArgs : EventArgs
    {
        public BarcodeEventArgs(BarcodeResult barcode) { Barcode = barcode; }
        public BarcodeResult Barcode { get; }
    }

    /// <summary>A camera barcode scanner: while enabled and decoding (BarcodeDecoder), Scan(code) makes it read the code.</summary>
    public class BarcodeScanner : View, StandIn.ICodeScanner
    {
        public static readonly BindableProperty BarcodeDecoderProperty = BindableProperty.Create(nameof(BarcodeDecoder), typeof(bool), typeof(BarcodeScanner), true, BindingMode.TwoWay);
        public static readonly BindableProperty TorchProperty = BindableProperty.Create(nameof(Torch), typeof(bool), typeof(BarcodeScanner), false, BindingMode.TwoWay);
        public static readonly BindableProperty ZoomProperty = BindableProperty.Create(nameof(Zoom), typeof(double), typeof(BarcodeScanner), 0.0, BindingMode.TwoWay);

        string lastCode;

        public bool BarcodeDecoder { get => (bool)GetValue(BarcodeDecoderProperty); set => SetValue(BarcodeDecoderProperty, value); }
        public bool Torch { get => (bool)GetValue(TorchProperty); set => SetValue(TorchProperty, value); }
        public double Zoom { get => (double)GetValue(ZoomProperty); set => SetValue(ZoomProperty, value); }

        public event EventHandler<BarcodeEventArgs> BarcodeChanged;
        public event EventHandler<BarcodeEventArgs> BarcodeDecoded;

        /// <summary>The camera reads a code: true when the scanner was decoding and raised its events (BarcodeChanged only for a new code).</summary>
        public bool Scan(string code)
        {
            if (!IsEnabled || !BarcodeDecoder) return false;
            var args = new BarcodeEventArgs(new BarcodeResult(code));
            if (lastCode != code)
            {
                lastCode = code;
                BarcodeChanged?.Invoke(this, args);
            }
            BarcodeDecoded?.Invoke(this, args);
            return true;
        }
    }
}

namespace Mim.FunctionMobile
{
    public static class TS
    {
        public static bool IsDate(object value)
        {
            if (value == null || value is DBNull) return false;
            if (value is DateTime) return true;
            return DateTime.TryParse(value.ToString(), out _);
        }
    }
}
