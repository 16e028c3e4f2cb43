using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LorsaRix.PstToMsg;

public partial class fMain : Form
{
    /// <summary>
    /// This store trial availability for PstToMsg.
    /// </summary>
    private bool _trialMode = true;

    #region WindowsFormsDesigner

    internal ToolStripDropDownButton cmdHelp
    {
        get
        {
            return _cmdHelp;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cmdHelp = value;
        }
    }

    internal ToolStripMenuItem HelpManualToolStripMenuItem
    {
        [CompilerGenerated]
        get
        {
            return _HelpManualToolStripMenuItem;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = HelpManualToolStripMenuItem_Click;
            ToolStripMenuItem helpManualToolStripMenuItem = _HelpManualToolStripMenuItem;
            if (helpManualToolStripMenuItem != null)
            {
                helpManualToolStripMenuItem.Click -= value2;
            }
            _HelpManualToolStripMenuItem = value;
            helpManualToolStripMenuItem = _HelpManualToolStripMenuItem;
            if (helpManualToolStripMenuItem != null)
            {
                helpManualToolStripMenuItem.Click += value2;
            }
        }
    }

    internal ToolStripMenuItem ProductWebsiteToolStripMenuItem
    {
        [CompilerGenerated]
        get
        {
            return _ProductWebsiteToolStripMenuItem;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = ProductWebsiteToolStripMenuItem_Click;
            ToolStripMenuItem productWebsiteToolStripMenuItem = _ProductWebsiteToolStripMenuItem;
            if (productWebsiteToolStripMenuItem != null)
            {
                productWebsiteToolStripMenuItem.Click -= value2;
            }
            _ProductWebsiteToolStripMenuItem = value;
            productWebsiteToolStripMenuItem = _ProductWebsiteToolStripMenuItem;
            if (productWebsiteToolStripMenuItem != null)
            {
                productWebsiteToolStripMenuItem.Click += value2;
            }
        }
    }

    internal ToolStripMenuItem FAQsToolStripMenuItem
    {
        [CompilerGenerated]
        get
        {
            return _FAQsToolStripMenuItem;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = FAQsToolStripMenuItem_Click;
            ToolStripMenuItem fAQsToolStripMenuItem = _FAQsToolStripMenuItem;
            if (fAQsToolStripMenuItem != null)
            {
                fAQsToolStripMenuItem.Click -= value2;
            }
            _FAQsToolStripMenuItem = value;
            fAQsToolStripMenuItem = _FAQsToolStripMenuItem;
            if (fAQsToolStripMenuItem != null)
            {
                fAQsToolStripMenuItem.Click += value2;
            }
        }
    }

    internal ToolStripSeparator ToolStripMenuItem8
    {
        get
        {
            return _ToolStripMenuItem8;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _ToolStripMenuItem8 = value;
        }
    }

    internal ToolStripMenuItem LicenseInformationToolStripMenuItem
    {
        [CompilerGenerated]
        get
        {
            return _LicenseInformationToolStripMenuItem;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = LicenseInformationToolStripMenuItem_Click;
            ToolStripMenuItem licenseInformationToolStripMenuItem = _LicenseInformationToolStripMenuItem;
            if (licenseInformationToolStripMenuItem != null)
            {
                licenseInformationToolStripMenuItem.Click -= value2;
            }
            _LicenseInformationToolStripMenuItem = value;
            licenseInformationToolStripMenuItem = _LicenseInformationToolStripMenuItem;
            if (licenseInformationToolStripMenuItem != null)
            {
                licenseInformationToolStripMenuItem.Click += value2;
            }
        }
    }

    internal ToolStripMenuItem CheckSupportValidityToolStripMenuItem
    {
        [CompilerGenerated]
        get
        {
            return _CheckSupportValidityToolStripMenuItem;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = CheckSupportValidityToolStripMenuItem_Click;
            ToolStripMenuItem checkSupportValidityToolStripMenuItem = _CheckSupportValidityToolStripMenuItem;
            if (checkSupportValidityToolStripMenuItem != null)
            {
                checkSupportValidityToolStripMenuItem.Click -= value2;
            }
            _CheckSupportValidityToolStripMenuItem = value;
            checkSupportValidityToolStripMenuItem = _CheckSupportValidityToolStripMenuItem;
            if (checkSupportValidityToolStripMenuItem != null)
            {
                checkSupportValidityToolStripMenuItem.Click += value2;
            }
        }
    }

    internal ToolStripSeparator ToolStripMenuItem7
    {
        get
        {
            return _ToolStripMenuItem7;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _ToolStripMenuItem7 = value;
        }
    }

    internal ToolStripMenuItem AboutToolStripMenuItem
    {
        [CompilerGenerated]
        get
        {
            return _AboutToolStripMenuItem;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = AboutToolStripMenuItem_Click;
            ToolStripMenuItem aboutToolStripMenuItem = _AboutToolStripMenuItem;
            if (aboutToolStripMenuItem != null)
            {
                aboutToolStripMenuItem.Click -= value2;
            }
            _AboutToolStripMenuItem = value;
            aboutToolStripMenuItem = _AboutToolStripMenuItem;
            if (aboutToolStripMenuItem != null)
            {
                aboutToolStripMenuItem.Click += value2;
            }
        }
    }

    internal RadioButton cbHorizontal
    {
        [CompilerGenerated]
        get
        {
            return _cbHorizontal;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cbHorizontal_CheckedChanged;
            RadioButton radioButton = _cbHorizontal;
            if (radioButton != null)
            {
                radioButton.CheckedChanged -= value2;
            }
            _cbHorizontal = value;
            radioButton = _cbHorizontal;
            if (radioButton != null)
            {
                radioButton.CheckedChanged += value2;
            }
        }
    }

    internal ImageList il
    {
        get
        {
            return _il;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _il = value;
        }
    }

    internal RadioButton cbVertical
    {
        [CompilerGenerated]
        get
        {
            return _cbVertical;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cbVertical_CheckedChanged;
            RadioButton radioButton = _cbVertical;
            if (radioButton != null)
            {
                radioButton.CheckedChanged -= value2;
            }
            _cbVertical = value;
            radioButton = _cbVertical;
            if (radioButton != null)
            {
                radioButton.CheckedChanged += value2;
            }
        }
    }

    internal ToolStripButton cmdClosePst
    {
        [CompilerGenerated]
        get
        {
            return _cmdClosePst;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cmdClosePst_Click;
            ToolStripButton toolStripButton = _cmdClosePst;
            if (toolStripButton != null)
            {
                toolStripButton.Click -= value2;
            }
            _cmdClosePst = value;
            toolStripButton = _cmdClosePst;
            if (toolStripButton != null)
            {
                toolStripButton.Click += value2;
            }
        }
    }

    internal ToolStripSeparator ToolStripSeparator2
    {
        get
        {
            return _ToolStripSeparator2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _ToolStripSeparator2 = value;
        }
    }

    internal ToolStripStatusLabel lblPSTsOpened
    {
        get
        {
            return _lblPSTsOpened;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblPSTsOpened = value;
        }
    }

    internal ToolStripStatusLabel lblActiveFolder
    {
        get
        {
            return _lblActiveFolder;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblActiveFolder = value;
        }
    }

    internal ToolStripStatusLabel lblLoadingFolder
    {
        get
        {
            return _lblLoadingFolder;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblLoadingFolder = value;
        }
    }

    internal ToolStripProgressBar pbLoadingFolder
    {
        get
        {
            return _pbLoadingFolder;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _pbLoadingFolder = value;
        }
    }

    internal ToolStripSplitButton cbCancelLoading
    {
        [CompilerGenerated]
        get
        {
            return _cbCancelLoading;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cbCancelLoading_ButtonClick;
            ToolStripSplitButton toolStripSplitButton = _cbCancelLoading;
            if (toolStripSplitButton != null)
            {
                toolStripSplitButton.ButtonClick -= value2;
            }
            _cbCancelLoading = value;
            toolStripSplitButton = _cbCancelLoading;
            if (toolStripSplitButton != null)
            {
                toolStripSplitButton.ButtonClick += value2;
            }
        }
    }

    internal ToolStripStatusLabel lblVersion
    {
        get
        {
            return _lblVersion;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblVersion = value;
        }
    }

    internal Button cbFilterPst
    {
        [CompilerGenerated]
        get
        {
            return _cbFilterPst;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cbFilterPst_Click;
            Button button = _cbFilterPst;
            if (button != null)
            {
                button.Click -= value2;
            }
            _cbFilterPst = value;
            button = _cbFilterPst;
            if (button != null)
            {
                button.Click += value2;
            }
        }
    }

    internal Button cbRemoveFilter
    {
        [CompilerGenerated]
        get
        {
            return _cbRemoveFilter;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cbRemoveFilter_Click;
            Button button = _cbRemoveFilter;
            if (button != null)
            {
                button.Click -= value2;
            }
            _cbRemoveFilter = value;
            button = _cbRemoveFilter;
            if (button != null)
            {
                button.Click += value2;
            }
        }
    }

    internal ToolStripStatusLabel lblFilter
    {
        get
        {
            return _lblFilter;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblFilter = value;
        }
    }

    internal Button cmdPrint
    {
        [CompilerGenerated]
        get
        {
            return _cmdPrint;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [CompilerGenerated]
        set
        {
            EventHandler value2 = cmdPrint_Click;
            Button button = _cmdPrint;
            if (button != null)
            {
                button.Click -= value2;
            }
            _cmdPrint = value;
            button = _cmdPrint;
            if (button != null)
            {
                button.Click += value2;
            }
        }
    }

    internal FolderBrowserDialog FBD
    {
        get
        {
            return _FBD;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _FBD = value;
        }
    }
    #endregion
    #region Methods
    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
    #endregion
    #region Constructors

    public fMain()
    {
        Load += fMain_Load;
        FormClosing += fMain_FormClosing;
        objSelectedEmail = null;
        strTempSubFolder = "";
        m_SortingColumn = null;
        blnCancelLoading = false;
        Sql = "";

        InitializeComponent();

        //Please always check version number!
        _version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
        _productCode = "PstToMsg-V" + _version;
        _productName = "lorsaRix PstToMsg";
        _webSite = "http://lorsarix.com/";
        _formCaption = _productName + " " + _version + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
        _companyName = "LorsaRix";
        _trialDays = 14;

        //Specifies the custom error message title, 
        //please consult documentation for additional info on LorsaRix.Common.Gui.GuiException class
        LorsaRix.Common.Gui.GuiException.ProgramName = _productName;
    }
    #endregion
}
