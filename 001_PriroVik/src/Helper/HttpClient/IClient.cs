namespace PriroVik.Helper.HttpClient
{
    /// <summary>
    /// Platformun HttpClient'ını veren servis.
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// The instance is supplied by the platform implementation registered for this service.
        /// </summary>
        System.Net.Http.HttpClient GetHttpClient();
    }
}
