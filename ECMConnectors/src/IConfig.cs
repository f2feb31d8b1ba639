namespace ECMConnectors {
    /// <summary>
    /// The settings a connector connects and uploads with: login details and the chosen destination
    /// (Path as shown, PathID as the store knows it, and the content type).
    /// </summary>
    public interface IConfig {
        string Server { get; }
        string Username { get; }
        string Password { get; }
        string ProxyServer { get; }
        string Path { get; }
        string PathID { get; }
        string ContentType { get; }
    }
}
