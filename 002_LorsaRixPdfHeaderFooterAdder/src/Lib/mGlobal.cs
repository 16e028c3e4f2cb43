/*
 * Shares one settings object, null until Main creates and loads it.
 */
namespace LorsaRix.PdfHeaderFooterAdderLib
{
    public static class mGlobal
    {
        public static cSettings objGlobalSettings = null;
    }
}
