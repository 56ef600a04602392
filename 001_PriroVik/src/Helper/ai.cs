namespace PriroVik.Helper
{
    /// <summary>
    /// Servise iki değeri birlikte göndermek için sarmalayıcı (ör. DeviceLicence/SaveDevice: cihaz ve bayrak)
    /// </summary>
    public class ai<T1, T2>
    {
        /// <summary>
        /// Both values are stored as given, null included, and can be reassigned later.
        /// </summary>
        public ai(T1 Item1, T2 Item2)
        {
            this.Item1 = Item1;
            this.Item2 = Item2;
        }

        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }
    }
}
