// Stands in for Xamarin.Forms: gesture recognizers (a tap is sent by whoever plays the user).
using System;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public interface IGestureRecognizer { }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TapGestureRecognizer), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TapGestureRecognizer), null);
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BindableProperty.Create(nameof(NumberOfTapsRequired), typeof(int), typeof(TapGestureRecognizer), 1);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public int NumberOfTapsRequired { get => (int)GetValue(NumberOfTapsRequiredProperty); set => SetValue(NumberOfTapsRequiredProperty, value); }

        public event EventHandler Tapped;

        /// <summary>The user tapped the view this recognizer is on.</summary>
        public void SendTapped(View sender)
        {
            // One call stands for the whole gesture here: NumberOfTapsRequired is not consulted,
            // whereas on a device Xamarin.Forms waits for that many taps before acting.
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
        }
    }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) { Parameter = parameter; }
        public object Parameter { get; }
    }
}
