using Microsoft.VisualBasic;
using Redemption;

namespace LorsaRix.PstToMsgHelper
{
    public static class mRedemption
    {
        public static RDOSession objRdoSession = null;
        /// <summary>One RDOSession for each open store, keyed by the store file's path.</summary>
        public static Collection objRdoSessionCollection = new Collection();

        public static void StartRdoSession()
        {
            objRdoSession = new RDOSession();
        }

        /// <summary>Drops a reference to a mail-store object; the stand-in holds no COM objects, so nothing else is freed.</summary>
        public static void ReleaseCOM(ref object objCom, bool blnCollect)
        {
            objCom = null;
        }
    }
}
