/*
 * Checks PstToMsg helpers that need no mail store. They read fields from a pipe-separated tree tag
 * and build a filter string from the static mMain.enFilterData. They also sort a ListView by date
 * and by size with a marker on the sorted header, and make message file names that are valid and
 * never overwrite.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorsaRix.PstToMsg;
using LorsaRix.PstToMsgHelper;
using Xunit;

namespace LorsaRix.Tests.PstToMsg
{
    public class RulesTests
    {
        [Fact]
        public void TagFieldsAreReadByPosition()
        {
            // Fields by position: the first is the pst path, the third the folder path and the
            // fourth the store id; a tag with no separators gives an empty store id.
            string strTag = "/mail/a.pst|Inbox|\\\\Personal Folders\\Inbox|STORE1|";
            Assert.Equal("/mail/a.pst", mMain.GetPstFilePathFromTag(strTag));
            Assert.Equal("\\\\Personal Folders\\Inbox", mMain.GetPstFolderPathFromTag(strTag));
            Assert.Equal("STORE1", mMain.GetPstFolderStoreIDFromTag(strTag));
            Assert.Equal("", mMain.GetPstFolderStoreIDFromTag("a.pst"));
        }

        [Fact]
        public void FilterTextQuotesItsValues()
        {
            // enFilterData is shared static state, so it is reset both before and after the test.
            mMain.enFilterData = default(mMain.structFilterData);
            Assert.Equal("", mFilter.GetSQL());
            // Apostrophes are doubled inside the quotes; with fIn at 2 the keyword is matched in
            // the subject or the body.
            mMain.enFilterData.fKeyword = "it's";
            mMain.enFilterData.fIn = 2;
            mMain.enFilterData.fFrom = "O'Hara";
            mMain.enFilterData.fTo = "Bob";
            mMain.enFilterData.fTime = "Received";
            mMain.enFilterData.fTimeValue = "Between";
            // Between drops the start's time of day and ends at midnight after the end date, so
            // the whole end day is included.
            mMain.enFilterData.dteStartDate = new DateTime(2024, 3, 1, 15, 0, 0);
            mMain.enFilterData.dteEndDate = new DateTime(2024, 3, 3);
            Assert.Equal("(Subject LIKE '%it''s%' OR Body LIKE '%it''s%') AND (SenderName LIKE '%O''Hara%' OR SenderEmailAddress LIKE '%O''Hara%') AND To LIKE '%Bob%'"
                + " AND ReceivedTime >= '2024-03-01 00:00:00' AND ReceivedTime < '2024-03-04 00:00:00'", mFilter.GetSQL());
            mMain.enFilterData = default(mMain.structFilterData);
        }

        [Fact]
        public void SortingUsesDatesAndSizesAndMovesThePrefix()
        {
            ListView objList = new ListView();
            objList.CreateControl();
            objList.Columns.Add("Col_Subject", "Subject");
            objList.Columns.Add("Col_Received", "Received");
            objList.Columns.Add("Col_Size", "Size");
            foreach (var arrRow in new[] { new[] { "b", "10/2/2024 08:00:00", "2 KB" }, new[] { "a", "9/30/2024 08:00:00", "900 bytes" }, new[] { "c", "1/5/2025 08:00:00", "1.5 MB" } })
            {
                objList.Items.Add(new ListViewItem(arrRow));
            }
            ColumnHeader objSorting = null;
            // Read as text, the rows would go c, b, a, since 1/5 sorts before 10/2 and 9/30; read
            // as dates, they give a, b, c.
            mListViewFunctions.lvwSortByColumn(ref objList, ref objSorting, 1);
            Assert.Equal("abc", string.Concat(objList.Items.Cast<ListViewItem>().Select(i => i.Text)));
            // Sizes of 900 bytes, 2 KB and 1.5 MB are compared by value, giving a, b, c; moving to
            // a new column takes the marker off the old header.
            mListViewFunctions.lvwSortByColumn(ref objList, ref objSorting, 2);
            Assert.Equal("abc", string.Concat(objList.Items.Cast<ListViewItem>().Select(i => i.Text)));
            Assert.Equal("Received", objList.Columns[1].Text);
            // A second click on the same column reverses the order and puts a less-than marker in
            // front of the header text.
            mListViewFunctions.lvwSortByColumn(ref objList, ref objSorting, 2);
            Assert.Equal("< Size", objList.Columns[2].Text);
            Assert.Equal("cba", string.Concat(objList.Items.Cast<ListViewItem>().Select(i => i.Text)));
        }

        [Fact]
        public void MessageFileNamesAreSafeAndNeverOverwrite()
        {
            string strFolder = TestAppData.UseNewFolder();
            // The colon, slash and quotes each become an underscore.
            Assert.Equal(Path.Combine(strFolder, "Re_ a_b _c_.msg"), fProgress.GetMsgFileName(strFolder, "Re: a/b \"c\""));
            // A blank subject becomes (no subject).
            Assert.Equal(Path.Combine(strFolder, "(no subject).msg"), fProgress.GetMsgFileName(strFolder, " "));
            File.WriteAllText(Path.Combine(strFolder, "Hello.msg"), "");
            File.WriteAllText(Path.Combine(strFolder, "Hello (2).msg"), "");
            // Hello and Hello (2) already exist, so the next free number is 3.
            Assert.Equal(Path.Combine(strFolder, "Hello (3).msg"), fProgress.GetMsgFileName(strFolder, "Hello"));
            // A long subject is cut so the name is 100 characters plus .msg, 104 in all.
            Assert.Equal(104, Path.GetFileName(fProgress.GetMsgFileName(strFolder, new string('x', 300))).Length);
        }
    }
}
