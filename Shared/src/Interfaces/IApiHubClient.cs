namespace Shared.Interfaces
{
    /// <summary>
    /// What the server's hub calls on its clients (ApiHub is a Hub&lt;IApiHubClient&gt;) and what a
    /// client registers with ApiClient; every call lives in IApiHubClientAutoGen.
    /// </summary>
    public interface IApiHubClient : IApiHubClientAutoGen
    {
    }
}
