namespace Renlaza.DRAMEVAN.Common.Util
{
    /// <summary>
    /// Modo de uso del proxy
    /// </summary>
    public enum ProxyMode
    {
        NoUseProxy,
        AutoConfig,
        Manual
    }
}
