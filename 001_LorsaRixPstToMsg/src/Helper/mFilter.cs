using System.Collections.Generic;
using System.Globalization;
using LorsaRix.PstToMsg;

namespace LorsaRix.PstToMsgHelper
{
    public static class mFilter
    {
        /// <summary>
        /// The Restrict filter for mMain.enFilterData: the keyword in the subject (fIn 0), the body
        /// (1) or either (2), the sender, the recipient, and the received time when fTime is
        /// "Received" (fTimeValue Between, Before or After). Empty when nothing is set. Values are
        /// quoted literals with their quotes doubled.
        /// </summary>
        public static string GetSQL()
        {
            mMain.structFilterData objFilter = mMain.enFilterData;
            List<string> lstConditions = new List<string>();
            if (!string.IsNullOrEmpty(objFilter.fKeyword))
            {
                string strLike = " LIKE " + Quote("%" + objFilter.fKeyword + "%");
                switch (objFilter.fIn)
                {
                    case 1:
                        lstConditions.Add("Body" + strLike);
                        break;
                    case 2:
                        lstConditions.Add("(Subject" + strLike + " OR Body" + strLike + ")");
                        break;
                    default:
                        lstConditions.Add("Subject" + strLike);
                        break;
                }
            }
            if (!string.IsNullOrEmpty(objFilter.fFrom))
            {
                string strLike = " LIKE " + Quote("%" + objFilter.fFrom + "%");
                lstConditions.Add("(SenderName" + strLike + " OR SenderEmailAddress" + strLike + ")");
            }
            if (!string.IsNullOrEmpty(objFilter.fTo))
            {
                lstConditions.Add("To LIKE " + Quote("%" + objFilter.fTo + "%"));
            }
            if (objFilter.fTime == "Received")
            {
                // Dates count whole days: "between 1 and 3 March" ends at the start of 4 March.
                string strStart = Quote(objFilter.dteStartDate.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                string strEnd = Quote(objFilter.dteEndDate.Date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                switch (objFilter.fTimeValue)
                {
                    case "Before":
                        lstConditions.Add("ReceivedTime < " + strStart);
                        break;
                    case "After":
                        lstConditions.Add("ReceivedTime >= " + strStart);
                        break;
                    default:
                        lstConditions.Add("ReceivedTime >= " + strStart + " AND ReceivedTime < " + strEnd);
                        break;
                }
            }
            return string.Join(" AND ", lstConditions);
        }

        private static string Quote(string strValue)
        {
            return "'" + strValue.Replace("'", "''") + "'";
        }
    }
}
