/*
 * Holds the main window's state and its control references. Plain fields keep product details, the
 * selected RDOMail message, a sort column and a cancel flag. Internal properties wrap the control
 * fields. The properties for the folder tree, the email list, the open and save buttons and the
 * two check boxes move the form's event handlers whenever a control is assigned: they detach from
 * the old instance first, then attach to the new one. The other properties only store and return
 * the control. Every setter is synchronized on the form instance, so concurrent assignments run
 * one after another.
 */
using System.Windows.Forms;
using Redemption;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.PstToMsg
{
    [DesignerGenerated()]
    public partial class fMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for components owned by the form; as a field it starts null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Product and licensing values kept as text; _trialDays below is the only numeric one and,
        /// like any int field, starts at 0.
        /// </summary>
        private string _version;
        private string _productCode;
        private string _productName;
        private string _webSite;
        private string _formCaption;
        private string _companyName;
        private int _trialDays;

        /// <summary>
        /// Backing fields for the controls. Those tied to events must be assigned through their
        /// properties below, because writing the field directly skips the handler subscription and
        /// leaves the control silent.
        /// </summary>
        private System.Windows.Forms.TreeView _tvFolders;
        private System.Windows.Forms.ListView _lvEmails;
        private System.Windows.Forms.ToolStripButton _cmdOpen;
        private System.Windows.Forms.Button _cmdSaveAsMsgEmail;
        private System.Windows.Forms.Button _cmdSaveAsMsgEmails;
        private System.Windows.Forms.Button _cmdSaveAsMsgFolders;
        private System.Windows.Forms.CheckBox _lblFoldersList;
        private System.Windows.Forms.CheckBox _lblFolderName;
        private System.Windows.Forms.ToolStripMenuItem _HelpManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _ProductWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _FAQsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _LicenseInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _CheckSupportValidityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AboutToolStripMenuItem;
        private System.Windows.Forms.RadioButton _cbHorizontal;
        private System.Windows.Forms.RadioButton _cbVertical;
        private System.Windows.Forms.ToolStripButton _cmdClosePst;
        private System.Windows.Forms.ToolStripSplitButton _cbCancelLoading;
        private System.Windows.Forms.Button _cbFilterPst;
        private System.Windows.Forms.Button _cbRemoveFilter;
        private System.Windows.Forms.Button _cmdPrint;

        /// <summary>
        /// The message chosen in the list as a Redemption RDOMail object; null until a selection is
        /// stored.
        /// </summary>
        private RDOMail objSelectedEmail;
        private string strTempSubFolder;
        /// <summary>
        /// Remembers a list column header; it starts null, so code comparing against it has to
        /// allow for no column chosen yet.
        /// </summary>
        private ColumnHeader m_SortingColumn;
        /// <summary>
        /// Cancel flag, explicitly false at construction so nothing counts as cancelled before
        /// loading starts.
        /// </summary>
        private bool blnCancelLoading = false;
        /// <summary>
        /// Query text kept as a string; null until assigned.
        /// </summary>
        private string Sql;

        /// <summary>
        /// Controls with no event wiring; their properties below simply store and return them.
        /// </summary>
        private System.Windows.Forms.WebBrowser _wbPreview;
        private System.Windows.Forms.StatusStrip _sbBar;
        private System.Windows.Forms.ToolStrip _tb;
        private System.Windows.Forms.SplitContainer _tblMain;
        private System.Windows.Forms.SplitContainer _tblRight;
        private System.Windows.Forms.ImageList _il16;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;
        private System.Windows.Forms.Panel _wbPreviewPanel;
        private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;
        private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;
        private System.Windows.Forms.TableLayoutPanel _tlpMessageDetail;
        private System.Windows.Forms.TextBox _tbAttachments;
        private System.Windows.Forms.TextBox _tbTo;
        private System.Windows.Forms.TextBox _tbSubject;
        private System.Windows.Forms.TextBox _tbFrom;
        private System.Windows.Forms.TableLayoutPanel _tlpSubject;
        private System.Windows.Forms.TableLayoutPanel _tlpFolder;
        private System.Windows.Forms.TableLayoutPanel _tlpFolderTop;
        private System.Windows.Forms.TableLayoutPanel _tlpPST;
        private System.Windows.Forms.TableLayoutPanel _tlpPSTTop;
        private System.Windows.Forms.ToolStripDropDownButton _cmdHelp;
        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem8;
        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem7;
        private System.Windows.Forms.ImageList _il;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel _lblPSTsOpened;
        private System.Windows.Forms.ToolStripStatusLabel _lblActiveFolder;
        private System.Windows.Forms.ToolStripStatusLabel _lblLoadingFolder;
        private System.Windows.Forms.ToolStripProgressBar _pbLoadingFolder;
        private System.Windows.Forms.ToolStripStatusLabel _lblVersion;
        private System.Windows.Forms.ToolStripStatusLabel _lblFilter;
        private System.Windows.Forms.FolderBrowserDialog _FBD;

        /// <summary>
        /// Exposes the folder tree and keeps tvFolders_AfterSelect attached to whichever tree is
        /// currently assigned.
        /// </summary>
        internal System.Windows.Forms.TreeView tvFolders
        {
            get
            {
                return _tvFolders;
            }
            // Synchronized makes the setter lock the form instance for its whole body, so the
            // detach, assign and attach steps cannot interleave with another synchronized setter
            // on the same form.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Each set builds a fresh delegate, yet -= still removes the earlier subscription
                // because delegates compare equal by target and method.
                System.Windows.Forms.TreeViewEventHandler value1 = tvFolders_AfterSelect;
                // On the first assignment the field is still null, so this step is skipped and the
                // setter only subscribes.
                if (_tvFolders != null)
                {
                    _tvFolders.AfterSelect -= value1;
                }
                _tvFolders = value;
                // Assigning null leaves the handler detached and the field null, and a later get
                // then returns null.
                if (_tvFolders != null)
                {
                    _tvFolders.AfterSelect += value1;
                }
            }
        }

        /// <summary>
        /// Wires three handlers to the list. One click that changes the selection can raise both
        /// ItemSelectionChanged and SelectedIndexChanged, so two handlers may run for it.
        /// </summary>
        internal System.Windows.Forms.ListView lvEmails
        {
            get
            {
                return _lvEmails;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.ListViewItemSelectionChangedEventHandler value1 = lvEmails_ItemSelectionChanged;
                System.Windows.Forms.ColumnClickEventHandler value2 = lvEmails_ColumnClick;
                System.EventHandler value3 = lvEmails_SelectedIndexChanged;
                if (_lvEmails != null)
                {
                    // All three handlers come off before the field changes, so the replaced list
                    // raises nothing into this form afterwards.
                    _lvEmails.ItemSelectionChanged -= value1;
                    _lvEmails.ColumnClick -= value2;
                    _lvEmails.SelectedIndexChanged -= value3;
                }
                _lvEmails = value;
                if (_lvEmails != null)
                {
                    _lvEmails.ItemSelectionChanged += value1;
                    _lvEmails.ColumnClick += value2;
                    _lvEmails.SelectedIndexChanged += value3;
                }
            }
        }

        /// <summary>
        /// A ToolStripButton rather than a Button, but its Click event uses the same EventHandler
        /// type, so the wiring pattern is identical.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton cmdOpen
        {
            get
            {
                return _cmdOpen;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdOpen_Click;
                if (_cmdOpen != null)
                {
                    _cmdOpen.Click -= value1;
                }
                _cmdOpen = value;
                if (_cmdOpen != null)
                {
                    _cmdOpen.Click += value1;
                }
            }
        }

        /// <summary>
        /// Each of the three save buttons has its own Click handler, and reassigning one of them
        /// leaves the other two wired as they were.
        /// </summary>
        internal System.Windows.Forms.Button cmdSaveAsMsgEmail
        {
            get
            {
                return _cmdSaveAsMsgEmail;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdSaveAsMsgEmail_Click;
                if (_cmdSaveAsMsgEmail != null)
                {
                    // Order matters here: the unsubscribe reads the old field value, so it must
                    // run before the overwrite. Reversed, the old button would stay subscribed and
                    // keep calling into the form.
                    _cmdSaveAsMsgEmail.Click -= value1;
                }
                _cmdSaveAsMsgEmail = value;
                if (_cmdSaveAsMsgEmail != null)
                {
                    _cmdSaveAsMsgEmail.Click += value1;
                }
            }
        }

        /// <summary>
        /// Same detach-then-attach pattern, bound to cmdSaveAsMsgEmails_Click.
        /// </summary>
        internal System.Windows.Forms.Button cmdSaveAsMsgEmails
        {
            get
            {
                return _cmdSaveAsMsgEmails;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdSaveAsMsgEmails_Click;
                if (_cmdSaveAsMsgEmails != null)
                {
                    _cmdSaveAsMsgEmails.Click -= value1;
                }
                _cmdSaveAsMsgEmails = value;
                if (_cmdSaveAsMsgEmails != null)
                {
                    _cmdSaveAsMsgEmails.Click += value1;
                }
            }
        }

        /// <summary>
        /// Same pattern again, bound to cmdSaveAsMsgFolders_Click.
        /// </summary>
        internal System.Windows.Forms.Button cmdSaveAsMsgFolders
        {
            get
            {
                return _cmdSaveAsMsgFolders;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = cmdSaveAsMsgFolders_Click;
                if (_cmdSaveAsMsgFolders != null)
                {
                    _cmdSaveAsMsgFolders.Click -= value1;
                }
                _cmdSaveAsMsgFolders = value;
                if (_cmdSaveAsMsgFolders != null)
                {
                    _cmdSaveAsMsgFolders.Click += value1;
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires whenever Checked changes, including changes made from code, so
        /// setting Checked programmatically also runs lblFoldersList_CheckedChanged.
        /// </summary>
        internal System.Windows.Forms.CheckBox lblFoldersList
        {
            get
            {
                return _lblFoldersList;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = lblFoldersList_CheckedChanged;
                if (_lblFoldersList != null)
                {
                    _lblFoldersList.CheckedChanged -= value1;
                }
                _lblFoldersList = value;
                if (_lblFoldersList != null)
                {
                    _lblFoldersList.CheckedChanged += value1;
                }
            }
        }

        /// <summary>
        /// Same wiring as the previous check box, with lblFolderName_CheckedChanged following the
        /// control through reassignment.
        /// </summary>
        internal System.Windows.Forms.CheckBox lblFolderName
        {
            get
            {
                return _lblFolderName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value1 = lblFolderName_CheckedChanged;
                if (_lblFolderName != null)
                {
                    _lblFolderName.CheckedChanged -= value1;
                }
                _lblFolderName = value;
                if (_lblFolderName != null)
                {
                    _lblFolderName.CheckedChanged += value1;
                }
            }
        }

        /// <summary>
        /// Pass-through accessor. The get and set are expression-bodied with no subscriptions, yet
        /// the setter still takes the Synchronized lock.
        /// </summary>
        internal System.Windows.Forms.WebBrowser wbPreview
        {
            get => _wbPreview;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _wbPreview = value;
        }

        internal System.Windows.Forms.StatusStrip sbBar
        {
            get => _sbBar;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _sbBar = value;
        }

        /// <summary>
        /// The toolstrip is stored only. Its cmdOpen button gets its handler through its own
        /// property, not through this one.
        /// </summary>
        internal System.Windows.Forms.ToolStrip tb
        {
            get => _tb;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tb = value;
        }

        /// <summary>
        /// Both split containers are stored only, so replacing one changes no event wiring.
        /// </summary>
        internal System.Windows.Forms.SplitContainer tblMain
        {
            get => _tblMain;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tblMain = value;
        }

        internal System.Windows.Forms.SplitContainer tblRight
        {
            get => _tblRight;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tblRight = value;
        }

        internal System.Windows.Forms.ImageList il16
        {
            get => _il16;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _il16 = value;
        }

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1
        {
            get => _ToolStripSeparator1;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _ToolStripSeparator1 = value;
        }

        internal System.Windows.Forms.Panel wbPreviewPanel
        {
            get => _wbPreviewPanel;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _wbPreviewPanel = value;
        }

        /// <summary>
        /// The file dialogs are stored only; these properties subscribe to none of their events.
        /// </summary>
        internal System.Windows.Forms.SaveFileDialog SaveFileDialog1
        {
            get => _SaveFileDialog1;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _SaveFileDialog1 = value;
        }

        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1
        {
            get => _OpenFileDialog1;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _OpenFileDialog1 = value;
        }

        internal System.Windows.Forms.TableLayoutPanel tlpMessageDetail
        {
            get => _tlpMessageDetail;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tlpMessageDetail = value;
        }

        /// <summary>
        /// The four message-detail text boxes are simple stores. Replacing one affects no handler,
        /// because none is managed for them here.
        /// </summary>
        internal System.Windows.Forms.TextBox tbAttachments
        {
            get => _tbAttachments;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tbAttachments = value;
        }

        internal System.Windows.Forms.TextBox tbTo
        {
            get => _tbTo;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tbTo = value;
        }

        internal System.Windows.Forms.TextBox tbSubject
        {
            get => _tbSubject;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tbSubject = value;
        }

        internal System.Windows.Forms.TextBox tbFrom
        {
            get => _tbFrom;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tbFrom = value;
        }

        /// <summary>
        /// Layout panels for the subject, folder and PST areas are plain stores, like the text
        /// boxes above.
        /// </summary>
        internal System.Windows.Forms.TableLayoutPanel tlpSubject
        {
            get => _tlpSubject;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tlpSubject = value;
        }

        internal System.Windows.Forms.TableLayoutPanel tlpFolder
        {
            get => _tlpFolder;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tlpFolder = value;
        }

        internal System.Windows.Forms.TableLayoutPanel tlpFolderTop
        {
            get => _tlpFolderTop;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tlpFolderTop = value;
        }

        internal System.Windows.Forms.TableLayoutPanel tlpPST
        {
            get => _tlpPST;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tlpPST = value;
        }

        /// <summary>
        /// Last of the pass-through properties; as with the others, a null value is stored as given
        /// and returned by the getter.
        /// </summary>
        internal System.Windows.Forms.TableLayoutPanel tlpPSTTop
        {
            get => _tlpPSTTop;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set => _tlpPSTTop = value;
        }
    }
}
