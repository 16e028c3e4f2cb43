// A stand-in for the Redemption COM library (MAPI access to Outlook stores), which no package
// registry serves and which does not run here. It holds only the members that 001_LorsaRixPstToMsg
// calls, and reads a store from a plain XML file laid out as README.md describes:
//   <store name="..."><folder name="..." type="0..4"><message class subject senderName senderEmail
//   to received><body>HTML</body><attachment name contentId>base64</attachment></message>
//   <folder .../></folder></store>
// SaveAs writes a real Outlook .msg file through the MsgKit package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Redemption
{
    public class RDOSession
    {
        private readonly List<RDOStore> m_Stores = new List<RDOStore>();

        /// <summary>Opens a store file; a file that is not a store throws.</summary>
        public RDOStore LogonPstStore(string Path, object DisplayName = null, object Encoding = null, object Password = null, object Format = null)
        {
            XElement objRoot = XDocument.Load(Path).Root;
            if (objRoot == null || objRoot.Name.LocalName != "store")
            {
                throw new InvalidDataException("The file is not a mail store: " + Path);
            }
            string strFullPath = System.IO.Path.GetFullPath(Path);
            string strStoreID;
            using (MD5 objMd5 = MD5.Create())
            {
                strStoreID = Hex(objMd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strFullPath)));
            }
            RDOStore objStore = new RDOStore { StoreID = strStoreID };
            objStore.IPMRootFolder = new RDOFolder2(objRoot, objStore, null, "R");
            m_Stores.Add(objStore);
            return objStore;
        }

        public RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null)
        {
            return AllFolders(EntryIDStore).FirstOrDefault(f => f.EntryID == EntryIDFolder) ?? throw new KeyNotFoundException("No folder has the entry ID " + EntryIDFolder);
        }

        /// <summary>The folder at "\\store name\folder\subfolder", or null.</summary>
        public RDOFolder GetFolderFromPath(string FolderPath)
        {
            return AllFolders(null).FirstOrDefault(f => string.Equals(f.FolderPath, FolderPath, StringComparison.OrdinalIgnoreCase));
        }

        public RDOMail GetMessageFromID(string EntryIDMsg, object EntryIDStore = null, object Flags = null)
        {
            return AllFolders(EntryIDStore).SelectMany(f => f.Items.m_Mails).FirstOrDefault(m => m.EntryID == EntryIDMsg) ?? throw new KeyNotFoundException("No message has the entry ID " + EntryIDMsg);
        }

        private IEnumerable<RDOFolder> AllFolders(object objStoreID)
        {
            string strStoreID = objStoreID as string;
            return m_Stores.Where(s => string.IsNullOrEmpty(strStoreID) || s.StoreID == strStoreID).SelectMany(s => s.IPMRootFolder.SelfAndDescendants());
        }

        internal static string Hex(byte[] arrBytes)
        {
            return string.Concat(arrBytes.Select(b => b.ToString("X2")));
        }
    }

    public class RDOStore
    {
        public string StoreID { get; internal set; }
        public RDOFolder IPMRootFolder { get; internal set; }
    }

    public class RDOFolder
    {
        public string Name { get; }
        public string EntryID { get; }
        public string StoreID { get; }
        /// <summary>"\\store name\folder\subfolder"; the root folder's is "\\store name".</summary>
        public string FolderPath { get; }
        /// <summary>0 mail, 1 appointment, 2 contact, 3 task, 4 journal.</summary>
        public int DefaultItemType { get; }
        public RDOFolders Folders { get; }
        public RDOItems Items { get; }

        internal RDOFolder(XElement objElement, RDOStore objStore, RDOFolder objParent, string strPosition)
        {
            Name = (string)objElement.Attribute("name") ?? "";
            StoreID = objStore.StoreID;
            EntryID = objStore.StoreID + RDOSession.Hex(Encoding.UTF8.GetBytes(strPosition));
            FolderPath = objParent == null ? "\\\\" + Name : objParent.FolderPath + "\\" + Name;
            DefaultItemType = (int?)objElement.Attribute("type") ?? 0;
            Folders = new RDOFolders(objElement.Elements("folder").Select((e, i) => (RDOFolder)new RDOFolder2(e, objStore, this, strPosition + "." + i)).ToList());
            Items = new RDOItems(objElement.Elements("message").Select((e, i) => new RDOMail(e, EntryID + RDOSession.Hex(Encoding.UTF8.GetBytes("/" + i)))).ToList());
        }

        internal IEnumerable<RDOFolder> SelfAndDescendants()
        {
            return new[] { this }.Concat(Folders.m_Folders.SelectMany(f => f.SelfAndDescendants()));
        }
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(XElement objElement, RDOStore objStore, RDOFolder objParent, string strPosition) : base(objElement, objStore, objParent, strPosition)
        {
        }
    }

    public class RDOFolders : IEnumerable
    {
        internal readonly List<RDOFolder> m_Folders;
        internal RDOFolders(List<RDOFolder> lstFolders) { m_Folders = lstFolders; }
        public int Count => m_Folders.Count;
        public IEnumerator GetEnumerator() => m_Folders.GetEnumerator();
    }

    public class RDOItems : IEnumerable
    {
        internal readonly List<RDOMail> m_Mails;
        internal RDOItems(List<RDOMail> lstMails) { m_Mails = lstMails; }
        public int Count => m_Mails.Count;
        public IEnumerator GetEnumerator() => m_Mails.GetEnumerator();

        /// <summary>The items that match the filter; a filter that cannot be read throws.</summary>
        public RDOItems Restrict(string Filter)
        {
            Func<RDOMail, bool> fnMatch = new RestrictFilter(Filter).Parse();
            return new RDOItems(m_Mails.Where(fnMatch).ToList());
        }
    }

    public class RDOMail
    {
        public string EntryID { get; }
        public string MessageClass { get; }
        public string Subject { get; }
        public string SenderName { get; }
        public string SenderEmailAddress { get; }
        public string To { get; }
        public DateTime ReceivedTime { get; }
        public string HTMLBody { get; }
        public RDOAttachments Attachments { get; }

        internal RDOMail(XElement objElement, string strEntryID)
        {
            EntryID = strEntryID;
            MessageClass = (string)objElement.Attribute("class") ?? "IPM.Note";
            Subject = (string)objElement.Attribute("subject") ?? "";
            SenderName = (string)objElement.Attribute("senderName") ?? "";
            SenderEmailAddress = (string)objElement.Attribute("senderEmail") ?? "";
            To = (string)objElement.Attribute("to") ?? "";
            ReceivedTime = DateTime.Parse((string)objElement.Attribute("received") ?? "4501-01-01", CultureInfo.InvariantCulture);
            HTMLBody = (string)objElement.Element("body") ?? "";
            Attachments = new RDOAttachments(objElement.Elements("attachment").Select(e => new RDOAttachment(e)).ToList());
        }

        /// <summary>The text of the HTML body.</summary>
        public string Body => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(HTMLBody, "<(script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", " ")).Trim();

        public int Size => Encoding.UTF8.GetByteCount(Subject + HTMLBody) + Attachments.m_Attachments.Sum(a => a.FileSize);

        /// <summary>Writes the message as an Outlook .msg file; 1035 is the .msg format code the program passes.</summary>
        public void SaveAs(string Path, object Type = null)
        {
            if (Type != null && Convert.ToInt32(Type) != 1035)
            {
                throw new NotSupportedException("Only the .msg format (1035) is written.");
            }
            using (MsgKit.Email objEmail = new MsgKit.Email(new MsgKit.Sender(SenderEmailAddress, SenderName), Subject))
            {
                foreach (string strRecipient in To.Split(';').Select(r => r.Trim()).Where(r => r != ""))
                {
                    Match objMatch = Regex.Match(strRecipient, "^(.*?)\\s*<([^>]+)>$");
                    if (objMatch.Success)
                        objEmail.Recipients.AddTo(objMatch.Groups[2].Value, objMatch.Groups[1].Value.Trim('"', ' '));
                    else
                        objEmail.Recipients.AddTo(strRecipient, strRecipient);
                }
                objEmail.BodyHtml = HTMLBody;
                objEmail.BodyText = Body;
                objEmail.SentOn = ReceivedTime;
                objEmail.ReceivedOn = ReceivedTime;
                foreach (RDOAttachment objAttachment in Attachments)
                {
                    objEmail.Attachments.Add(new MemoryStream(objAttachment.m_Bytes), objAttachment.FileName, -1, objAttachment.ContentID != "", objAttachment.ContentID);
                }
                objEmail.Save(Path);
            }
        }
    }

    public class RDOAttachments : IEnumerable
    {
        internal readonly List<RDOAttachment> m_Attachments;
        internal RDOAttachments(List<RDOAttachment> lstAttachments) { m_Attachments = lstAttachments; }
        public int Count => m_Attachments.Count;
        public IEnumerator GetEnumerator() => m_Attachments.GetEnumerator();
    }

    public class RDOAttachment
    {
        internal readonly byte[] m_Bytes;

        internal RDOAttachment(XElement objElement)
        {
            FileName = (string)objElement.Attribute("name") ?? "attachment";
            ContentID = (string)objElement.Attribute("contentId") ?? "";
            m_Bytes = Convert.FromBase64String(objElement.Value.Trim());
        }

        public string DisplayName => FileName;
        public string FileName { get; }
        /// <summary>The name that a "cid:" reference in the HTML body uses; "" when it has none.</summary>
        public string ContentID { get; }
        public int FileSize => m_Bytes.Length;

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, m_Bytes);
        }
    }
}
