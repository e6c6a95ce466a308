namespace eShop5POS.WebServicePosInfo
{
    /// <summary>
    /// The XML namespace of the back office's web services. PosService, DownloadService and the
    /// data types they carry all use this one; a server that answers the POS must use it too.
    /// </summary>
    public static class BackOfficeSoap
    {
        public const string Namespace = "http://tempuri.org/";
    }
}
