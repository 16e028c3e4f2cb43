using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using LorsaRix.PstToMsgHelper;

namespace LorsaRix.PstToMsg
{
    public static class mMain
    {
        public static cUISettings objUISettings = new cUISettings();
        /// <summary>The open stores queued for a folder export: store path to the root node's tag.</summary>
        public static Dictionary<string, string> colPSTs = new Dictionary<string, string>();
        /// <summary>For each store path, the checked folders: folder path to the node's tag.</summary>
        public static Dictionary<string, Dictionary<string, string>> colFoldersCollection = null;
        /// <summary>The checked messages queued for export: entry ID to store ID.</summary>
        public static Dictionary<string, string> colItems = new Dictionary<string, string>();
        public static fProgress frmProgress = null;

        public struct structFilterData
        {
            public string fKeyword;
            public int fIn;
            public string fFrom;
            public string fTo;
            public string fTime;
            public string fTimeValue;
            public DateTime dteStartDate;
            public DateTime dteEndDate;
        }

        public static structFilterData enFilterData;

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(NewMainForm());
        }

        internal static fMain NewMainForm()
        {
            fMain frmMain = new fMain();
            // Mono draws a radio button's image from its ImageIndex only, and fails on an ImageKey.
            foreach (RadioButton objButton in new[] { frmMain.cbHorizontal, frmMain.cbVertical })
            {
                objButton.ImageIndex = objButton.ImageList.Images.IndexOfKey(objButton.ImageKey);
            }
            return frmMain;
        }

        /// <summary>Field i of a folder node's tag "store path|name|folder path|store ID|"; "" when missing.</summary>
        private static string GetTagField(string strTag, int intField)
        {
            string[] arrFields = Strings.Split(strTag ?? "", "|");
            return intField < arrFields.Length ? arrFields[intField] : "";
        }

        public static string GetPstFilePathFromTag(string strTag)
        {
            return GetTagField(strTag, 0);
        }

        public static string GetPstFolderPathFromTag(string strTag)
        {
            return GetTagField(strTag, 2);
        }

        public static string GetPstFolderStoreIDFromTag(string strTag)
        {
            return GetTagField(strTag, 3);
        }

        /// <summary>Opens PstToMsgManual.pdf when it sits beside the program.</summary>
        public static void OpenHelpPDFFile()
        {
            string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PstToMsgManual.pdf");
            if (File.Exists(strPath))
            {
                mUrl.OpenUrl(strPath);
            }
        }
    }
}
