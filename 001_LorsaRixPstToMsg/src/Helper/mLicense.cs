using Microsoft.VisualBasic;

namespace LorsaRix.PstToMsgHelper
{
    public static class mLicense
    {
        /// <summary>Licences come only from the maker's licence server, which cannot be reached here: never set.</summary>
        public static bool blnRegistered = false;

        /// <summary>Support is checked against a registered copy's licence; an unregistered copy has none.</summary>
        public static void subCheckSupportSubscription()
        {
            if (!blnRegistered)
            {
                Interaction.MsgBox("Support is available to registered copies only. This copy is not registered.", MsgBoxStyle.Information, "Check Support Validity");
            }
        }
    }
}
