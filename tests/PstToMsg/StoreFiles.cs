/*
 * Builds a small XML store file with attachments, a nested subfolder and an empty second folder,
 * opens the main form through the factory the program uses, and reaches into the form's private
 * methods and folder tree. Tests call MakeStore first, then OpenMain, then Call with the loader's
 * name, and afterwards use Node to find folders by the start of their text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorsaRix.PstToMsg;

namespace LorsaRix.Tests.PstToMsg
{
    /// <summary>Store files for the Redemption stand-in, and fMain opened as the program opens it.</summary>
    public static class StoreFiles
    {
        /// <summary>
        /// Overwrites any file of the same name in strFolder and returns its full path; calling
        /// again with another strName gives a second store with identical contents.
        /// </summary>
        public static string MakeStore(string strFolder, string strName = "archive.pst")
        {
            string strPath = Path.Combine(strFolder, strName);
            // Attachment contents are embedded as Base64; this text is 13 ASCII bytes, the size
            // the tests expect to see in the attachment list.
            string strText = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("hello report\n"));
            // Eight raw bytes, the size the tests read back for the second attachment.
            string strPng = Convert.ToBase64String(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            // The Inbox holds two messages and a Projects subfolder with one more, and Calendar
            // has a different type and no messages. The first message's HTML body refers to the
            // second attachment through its contentId, while the second message's body is
            // entity-escaped markup.
            File.WriteAllText(strPath, @"<store name=""Personal Folders"">
  <folder name=""Inbox"" type=""0"">
    <message class=""IPM.Note"" subject=""Quarterly report"" senderName=""Ann Lee"" senderEmail=""ann@example.com"" to=""Bob Stone &lt;bob@example.com&gt;"" received=""2024-03-01T09:30:00"">
      <body><![CDATA[<p>See the <b>report</b>.</p><img src=""cid:logo1"">]]></body>
      <attachment name=""report.txt"">" + strText + @"</attachment>
      <attachment name=""logo.png"" contentId=""logo1"">" + strPng + @"</attachment>
    </message>
    <message class=""IPM.Note"" subject=""Lunch: it's on?"" senderName=""Carl Diaz"" senderEmail=""carl@example.com"" to=""Ann Lee"" received=""2024-02-10T12:00:00"">
      <body>&lt;p&gt;Pizza at noon, a long long long long long long long long long long long long long body&lt;/p&gt;</body>
    </message>
    <folder name=""Projects"" type=""0"">
      <message class=""IPM.Note"" subject=""Kickoff"" senderName=""Dana Fox"" senderEmail=""dana@example.com"" to=""Team"" received=""2024-01-05T08:00:00""><body>Agenda</body></message>
    </folder>
  </folder>
  <folder name=""Calendar"" type=""1""/>
</store>");
            return strPath;
        }

        /// <summary>fMain as Main makes it, shown, with the trial nag answered by Continue.</summary>
        public static fMain OpenMain()
        {
            fMain frmMain = null;
            // The form is created and shown inside AnswerDialogs so that the dialog raised while
            // it starts is clicked away. frmMain is assigned inside the lambda because
            // AnswerDialogs returns only the titles of the dialogs it answered.
            TestAppData.AnswerDialogs(() => { frmMain = mMain.NewMainForm(); frmMain.Show(); }, "Continue");
            return frmMain;
        }

        public static void Call(fMain frmMain, string strMethod, params object[] arrArgs)
        {
            // Looks up a non-public instance method by name. A misspelt name makes GetMethod
            // return null, so the call fails with NullReferenceException; an exception thrown by
            // the target arrives wrapped in TargetInvocationException.
            typeof(fMain).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frmMain, arrArgs);
        }

        public static TreeNode Node(fMain frmMain, string strTextStart)
        {
            // Walks every node at every depth in pre-order and returns the first whose text starts
            // with the prefix, so "Inbox" matches both "Inbox (2)" and "Inbox (1/2)". First throws
            // if no node matches.
            return All(frmMain.tvFolders.Nodes).First(n => n.Text.StartsWith(strTextStart));
        }

        static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection colNodes)
        {
            // Flattens the tree recursively, placing each node before its descendants.
            return colNodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }
    }
}
