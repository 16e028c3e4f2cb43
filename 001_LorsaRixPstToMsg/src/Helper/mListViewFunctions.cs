using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace LorsaRix.PstToMsgHelper
{
    public static class mListViewFunctions
    {
        /// <summary>
        /// Sorts the list by the clicked column. A new column sorts ascending; the same column
        /// again flips the order. The order shows as "&gt; " (ascending) or "&lt; " (descending)
        /// before the header text, and the column sorted before loses its prefix. Received sorts
        /// as dates and Size as sizes; the other columns as text.
        /// </summary>
        public static void lvwSortByColumn(ref ListView objListView, ref ColumnHeader objSortingColumn, int intColumnIndex)
        {
            // An index outside Columns throws here, and the caller's catch reports it.
            ColumnHeader objNewColumn = objListView.Columns[intColumnIndex];
            bool blnAscending = true;
            if (objSortingColumn == objNewColumn)
            {
                // The header prefix is the stored sort state: "> " means the column is ascending
                // now, so this click makes it descending.
                blnAscending = !objNewColumn.Text.StartsWith("> ");
            }
            else if (objSortingColumn != null)
            {
                // Only a different, earlier column loses its prefix. On the first click the
                // reference is null and this is skipped.
                objSortingColumn.Text = StripPrefix(objSortingColumn.Text);
            }
            objNewColumn.Text = (blnAscending ? "> " : "< ") + StripPrefix(objNewColumn.Text);
            objSortingColumn = objNewColumn;
            // The column Name, not its index, picks date or size comparison, so those headers must
            // stay named "Col_Received" and "Col_Size".
            objListView.ListViewItemSorter = new cListViewComparer(intColumnIndex, blnAscending, objNewColumn.Name);
            objListView.Sort();
        }

        private static string StripPrefix(string strText)
        {
            // Only the two prefixes this class writes are removed; any other header text is kept
            // as it is.
            return strText.StartsWith("> ") || strText.StartsWith("< ") ? strText.Substring(2) : strText;
        }

        /// <summary>Turns GetSizeReadable's text ("1.5 KB") back into bytes.</summary>
        public static double SizeToBytes(string strSize)
        {
            string[] arrParts = (strSize ?? "").Split(' ');
            double dblValue;
            // Anything that isn't one number and one unit split by a single space, such as empty
            // text, counts as 0 bytes.
            if (arrParts.Length != 2 || !double.TryParse(arrParts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dblValue))
            {
                return 0;
            }
            int intPower = Array.IndexOf(new[] { "bytes", "KB", "MB", "GB" }, arrParts[1]);
            // An unknown unit gives -1 and counts as bytes. "1.5 KB" gives 1.5 × 1024 = 1536.
            return dblValue * Math.Pow(1024, Math.Max(0, intPower));
        }

        private class cListViewComparer : IComparer
        {
            private readonly int m_Column;
            private readonly bool m_Ascending;
            private readonly string m_ColumnName;

            public cListViewComparer(int intColumn, bool blnAscending, string strColumnName)
            {
                m_Column = intColumn;
                m_Ascending = blnAscending;
                m_ColumnName = strColumnName;
            }

            public int Compare(object x, object y)
            {
                string strX = CellText((ListViewItem)x);
                string strY = CellText((ListViewItem)y);
                int intResult;
                // Both cells must be dates. If either one isn't, the pair is compared as text
                // instead.
                if (m_ColumnName == "Col_Received" && Information.IsDate(strX) && Information.IsDate(strY))
                {
                    intResult = DateTime.Compare(DateTime.Parse(strX), DateTime.Parse(strY));
                }
                else if (m_ColumnName == "Col_Size")
                {
                    intResult = SizeToBytes(strX).CompareTo(SizeToBytes(strY));
                }
                else
                {
                    intResult = string.Compare(strX, strY, StringComparison.CurrentCultureIgnoreCase);
                }
                return m_Ascending ? intResult : -intResult;
            }

            private string CellText(ListViewItem objItem)
            {
                // An item with fewer subitems than the column compares as empty text.
                return m_Column < objItem.SubItems.Count ? objItem.SubItems[m_Column].Text : "";
            }
        }
    }
}
