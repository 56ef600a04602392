namespace PriroVik.Model
{
    /// <summary>
    /// Servise tek bir değer göndermek için sarmalayıcı (ör. DeviceLicence/ApproveList'e dil)
    /// </summary>
    public class Parameter<T>
    {
        public Parameter(T Value)
        {
            this.Value = Value;
        }

        public T Value { get; set; }
    }
}
