namespace lorlarix.Helper
{
    /// <summary>
    /// Kısa / uzun bildirim (toast) gösteren platform servisi.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Implementations show the message briefly. LongAlert shows it for longer.
        /// </summary>
        void ShortAlert(string message);

        void LongAlert(string message);
    }
}
