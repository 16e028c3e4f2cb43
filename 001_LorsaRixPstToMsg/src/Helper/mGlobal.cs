namespace LorsaRix.PstToMsgHelper
{
    public static class mGlobal
    {
        /// <summary>
        /// Set before fProgress opens: ExportSingleStore for checked list items,
        /// ExportMultipleStores for checked tree folders.
        /// </summary>
        public enum eBatchMode
        {
            ExportSingleStore = 0,
            ExportMultipleStores = 1
        }

        public const string CONST_FILTER_APPLIED = "Filter applied";
        public const string CONST_NO_FILTER = "No filter";

        public static string strCurrentPstPath = "";
        public static string strOutputEmailMsgFile = "";
        public static string strMsgDestinationFolder = "";
        public static eBatchMode WorkMode = eBatchMode.ExportSingleStore;
    }
}
