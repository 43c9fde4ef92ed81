/*
 * Provides a modal file picker, device lookups through the Windows SetupAPI, and hardware-monitor
 * readings. FileDialog hosts an embedded file browser; picking a file closes the form with OK and
 * exposes the full path and a trimmed lowercase name. GetTouchDeviceType walks device information
 * sets to find a touch device by VID/PID or to map a device description to a device-type number.
 * ECHelper opens static brightness and lm-sensor driver objects. HWMData fills static
 * HWMItemParameter arrays from either ECHelper or the iManager library, and its static Get*Value
 * methods later refresh them, with SetItem tracking running minimum and maximum.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using HMI.CWin32;
using HMI.CWin32.File;
using HMI.Properties;

namespace HMI
{
  /// <summary>
  /// Callers read path and fileName after the dialog returns OK; on any other close both stay
  /// empty.
  /// </summary>
  public class FileDialog : DialogContainer
  {
    #region Variables

    /// <summary>
    /// True only when the constructor replaced the close button image with a scaled copy, so
    /// Dispose knows the current image belongs to this form.
    /// </summary>
    bool bResized;
    System.ComponentModel.IContainer components;
    EvteNex.FileBrowser.FileBrowser fbMain;
    System.Windows.Forms.Label lblTitle;
    EvteNex.ButtonEx.ButtonEx btnClose;
    public string path = "";
    /// <summary>
    /// Set from the picked file: lowercased, with its last four characters removed.
    /// </summary>
    public string fileName = "";
    /// <summary>
    /// Copied into fbMain.FilterExt during Load, so it must be set before the form is shown.
    /// </summary>
    string extFilter = ".exe"; // File tpye filter

    #endregion Variables

    #region Constructors

    public FileDialog()
    {
      InitializeComponent();
      bResized = false;

      // The percentage uses integer arithmetic because both widths are int. For example, a
      // 29-pixel button with a 32-pixel image gives 2900 / 32 = 90, truncated from 90.625, so the
      // image is scaled to 90%.
      if (btnClose.Width != btnClose.Image.Width)
      {
        float w = btnClose.Width * 100 / btnClose.Image.Width;
        btnClose.Image = Class_Component.ScaleByPercent(btnClose.Image, w);
        bResized = true;
      }
    }

    /// <summary>
    /// Same setup as the default constructor, but it also replaces the extension filter before Load
    /// hands it to the browser.
    /// </summary>
    public FileDialog(string _extFilters)
    {
      InitializeComponent();

      bResized = false;

      if (btnClose.Width != btnClose.Image.Width)
      {
        float w = btnClose.Width * 100 / btnClose.Image.Width;
        btnClose.Image = Class_Component.ScaleByPercent(btnClose.Image, w);
        bResized = true;
      }

      extFilter = _extFilters;
    }

    #endregion Constructors

    #region Functions

    /// <summary>
    /// Collects characters backwards from the end up to the first backslash, then reverses them.
    /// For example, "C:\Tools\app.exe" becomes "exe.ppa" and then "app.exe". A path with no
    /// backslash comes back whole, and a path ending in a backslash gives an empty string. Forward
    /// slashes are not treated as separators.
    /// </summary>
    private string GetNameFromPath(string l_strPath)
    {
      string m_ReverseStr = "";
      string m_Str = "";

      int i = l_strPath.Length;

      i--;
      for (; i >= 0; i--)
      {
        if (l_strPath[i] == '\\')
          break;

        m_ReverseStr += l_strPath[i];
      }

      i = m_ReverseStr.Length;
      i--;
      for (; i >= 0; i--)
      {
        m_Str += m_ReverseStr[i];
      }
      return m_Str;
    }

    #endregion Functions

    #region Events

    private void fbMain_SelectDirectory(object sender, EvteNex.FileBrowser.FileBrowserEventArgs e)
    {
    }

    /// <summary>
    /// DialogResult is set to OK before Close, so FormClosing sees OK and does not change it to
    /// Cancel.
    /// </summary>
    private void fbMain_SelectFile(object sender, EvteNex.FileBrowser.FileBrowserEventArgs e)
    {
      DialogResult = DialogResult.OK;
      path = e.SelectedFile;
      fileName = GetNameFromPath(path).ToLower();
      // Drops the last four characters, which matches a dot plus a three-letter extension:
      // "app.exe" becomes "app". The name must be at least four characters long for Substring to
      // succeed.
      fileName = fileName.Substring(0, fileName.Length - 4); // skip .exe
      fbMain.doClose();
      this.Close();
    }

    /// <summary>
    /// Lays out the controls relative to the form's current size rather than the designer
    /// coordinates. The title sits at one twelfth of the height (a height of 600 gives 50) and
    /// spans the full width. The browser is centred below it, and the close button is aligned with
    /// the browser's right edge.
    /// </summary>
    private void FileDialog_Load(object sender, EventArgs e)
    {
      int CloseBtnGap = Properties.Settings.Default.CloseBtnGap;
      lblTitle.Top = this.Height / 12;
      lblTitle.AutoSize = false;
      lblTitle.Width = this.Width;
      lblTitle.Left = 0;

      //Loading font
      if (Class_Component.InitFont())
        lblTitle.Font = Class_Component.SetFont(18.25F);

      // Centres the browser horizontally: a width of 870 and a browser width of 738 give X = 66.
      // It sits CloseBtnGap pixels below the title.
      fbMain.Location = new System.Drawing.Point((this.Width - fbMain.Width) / 2, lblTitle.Location.Y + lblTitle.Height + CloseBtnGap);
      fbMain.BackColor = Color.FromArgb(198, 198, 198);
      fbMain.FilterExt = extFilter;// File tpye filter

      btnClose.Anchor = AnchorStyles.None;
      btnClose.Location = new Point(fbMain.Location.X + fbMain.Width - btnClose.Width, lblTitle.Location.Y);
    }

    /// <summary>
    /// Any close that did not come through a file selection, such as the close button or the system
    /// menu, reports Cancel.
    /// </summary>
    private void FileDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (DialogResult != DialogResult.OK) DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// The browser is closed and disposed before the form closes, and fbMain is null from here on.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
      fbMain.doClose();
      fbMain.Dispose();
      fbMain = null;
      Close();
    }

    /// <summary>
    /// The browser is asked to show its directory listing only when the form's top edge is at
    /// screen coordinate 0.
    /// </summary>
    private void FileDialog_Move(object sender, EventArgs e)
    {
      if (this.Top == 0)
        fbMain.ShowDir();
    }

    /// <summary>
    /// Disposes the button image only if the constructor created a scaled copy. The guard on
    /// components always passes after InitializeComponent, because it always creates the container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        if (bResized == true)
        {
          if (btnClose.Image != null)
          {
            btnClose.Image.Dispose();
            btnClose.Image = null;
          }
        }
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the browser, title and close button, and wires SelectFile and the form's Load, Move
    /// and FormClosing handlers. The form opacity comes from the application settings.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.fbMain = new EvteNex.FileBrowser.FileBrowser();
      this.lblTitle = new System.Windows.Forms.Label();
      this.btnClose = new EvteNex.ButtonEx.ButtonEx();
      this.SuspendLayout();
      //
      this.fbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left) | AnchorStyles.Right)));
      this.fbMain.BackColor = Color.Black;
      this.fbMain.EnableBackgroundWorker = false;
      this.fbMain.ForeColor = Color.White;
      this.fbMain.Location = new System.Drawing.Point(59, 65);
      this.fbMain.Name = "fbMain";
      this.fbMain.Padding = new Padding(3);
      this.fbMain.Size = new System.Drawing.Size(738, 435);
      this.fbMain.TabIndex = 1;
      this.fbMain.SelectDirectory += new EvteNex.FileBrowser.FileBrowser.SelectDirEvent(this.fbMain_SelectDirectory);
      this.fbMain.SelectFile += new EvteNex.FileBrowser.FileBrowser.SelectFileEvent(this.fbMain_SelectFile);
      //
      this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(6, 34);
      this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(856, 41);
      this.lblTitle.TabIndex = 9;
      this.lblTitle.Text = "Please select a execute file";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      this.btnClose.BackColor = System.Drawing.Color.Transparent;
      this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
      this.btnClose.FlatAppearance.BorderSize = 0;
      this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnClose.Image = global::HMI.Properties.Resources.quick_start_delete;
      this.btnClose.Location = new System.Drawing.Point(769, 35);
      this.btnClose.Margin = new System.Windows.Forms.Padding(0);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(29, 29);
      this.btnClose.TabIndex = 10;
      this.btnClose.UseVisualStyleBackColor = false;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.ClientSize = new System.Drawing.Size(870, 551);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.fbMain);
      this.Name = "FileDialog";
      this.Opacity = (Double)Properties.Settings.Default.Opacity;
      this.Load += new System.EventHandler(this.FileDialog_Load);
      this.Move += new System.EventHandler(this.FileDialog_Move);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileDialog_FormClosing);
      this.ResumeLayout(false);
    }

    #endregion Events
  }

  class GetTouchDeviceType
  {
    #region Variables



    #endregion

    #region Constructors

    #endregion

    #region Functions

    /// <summary>
    /// Returns true as soon as one present device under the given enumerator has a friendly name
    /// that matches, compared case-insensitively. Any exception, including the invalid-handle case,
    /// is shown in a message box and turned into false.
    /// </summary>
    public static bool GetPortNameFormVidPid(string vid, string pid, string deviceType)
    {
      IntPtr h;
      bool IsExist = false;
      // 0x6 combines the SetupAPI flags DIGCF_PRESENT (0x2) and DIGCF_ALLCLASSES (0x4).
      // SPDRP_FRIENDLYNAME is property 1.
      uint DIGCF_PRESENT_AND_ALLCLASSES = 0x00000006;
      uint SPDRP_FRIENDLYNAME = 0x00000001;

      try
      {
        h = Native.SetupDiGetClassDevs(0, Enumerator: deviceType, hwndParent: IntPtr.Zero, Flags: DIGCF_PRESENT_AND_ALLCLASSES);

        // -1 is INVALID_HANDLE_VALUE. The throw lands in the catch below, which shows the message
        // and returns false.
        if (h.ToInt32() == -1)
          throw new System.Exception("No HID Device");

        // One 2048-byte buffer is reused for every device's property and freed once, after the
        // loop.
        IntPtr ptrBuf = Marshal.AllocHGlobal(2048);

        Native.SP_DEVINFO_DATA did;
        // SetupDiEnumDeviceInfo requires cbSize to be set to the structure size before the first
        // call.
        did.cbSize = Marshal.SizeOf(typeof(Native.SP_DEVINFO_DATA));
        did.DevInst = 0;
        did.ClassGuid = System.Guid.Empty;
        did.Reserved = IntPtr.Zero;

        // SetupDiEnumDeviceInfo returns false once the index passes the last device, which ends
        // the loop.
        for (int i = 0; Native.SetupDiEnumDeviceInfo(h, i, ref did); i++)
        {
          int Size = 0;
          int PropertyRegDataType = 0;

          if (Native.SetupDiGetDeviceRegistryProperty(h, ref did, SPDRP_FRIENDLYNAME, ref PropertyRegDataType, ptrBuf, 2048, ref Size))
          {
            string sFriendlyName = Marshal.PtrToStringAuto(ptrBuf);
            // When vid equals the configured touch VID, or pid is empty, only the VID must appear
            // in the name; otherwise both must. For example, vid "abc" with pid empty matches a
            // name "ABC Touch".
            if (vid == Properties.Settings.Default.EETI_Touch_VID || string.IsNullOrEmpty(pid))
            {
              if (!sFriendlyName.ToLower().Contains(vid.ToLower()))
                continue;
            }
            else
            {
              if (!(sFriendlyName.ToLower().Contains(vid.ToLower()) && sFriendlyName.ToLower().Contains(pid.ToLower())))
                continue;
            }
          }
          else
            continue;

          // Reached only after a match, so enumeration stops at the first matching device.
          IsExist = true;
          break;
        }

        Marshal.FreeHGlobal(ptrBuf);
        Native.SetupDiDestroyDeviceInfoList(h);

        if (IsExist)
          return true;
        else
          return false;
      }
      catch (System.Exception error)
      {
        MessageBox.Show(error.Message);
        return false;
      }
    }

    /// <summary>
    /// Scans devices under the "USB" enumerator and returns the first device description that
    /// SwitchPMount recognises. It returns -2 if the device list cannot be opened and -1 if nothing
    /// matches. Exceptions are rethrown wrapped in a new exception rather than shown.
    /// </summary>
    public int GetPMOUNTDeviceType()
    {
      try
      {
        IntPtr h;
        int MemberIndex;
        int PMountType = -1;
        uint DIGCF_PRESENT_AND_ALLCLASSES = 0x00000006;
        uint SPDRP_DEVICEDESC = 0x00000000;
        h = Native.SetupDiGetClassDevs(0, Enumerator: "USB", hwndParent: IntPtr.Zero, Flags: DIGCF_PRESENT_AND_ALLCLASSES);

        if (h.ToInt32() == -1)
          return -2;

        Native.SP_DEVINFO_DATA did;
        did = default(Native.SP_DEVINFO_DATA);
        // cbSize is a fixed 28 here, not Marshal.SizeOf as in GetPortNameFormVidPid.
        did.cbSize = 28;

        for (MemberIndex = 0; Native.SetupDiEnumDeviceInfo(h, MemberIndex, ref did); MemberIndex++)
        {
          // Unlike GetPortNameFormVidPid, a fresh buffer is allocated per device and freed on both
          // the failure and success paths.
          IntPtr ptrBuf = Marshal.AllocHGlobal(2048);
          int Size = 0;
          int PropertyRegDataType = 0;

          if (!Native.SetupDiGetDeviceRegistryProperty(h, ref did, SPDRP_DEVICEDESC, ref PropertyRegDataType, ptrBuf, 2048, ref Size))
          {
            Marshal.FreeHGlobal(ptrBuf);
            continue;
          }
          string sDeviceDesc = Marshal.PtrToStringAuto(ptrBuf);
          Marshal.FreeHGlobal(ptrBuf);
          PMountType = SwitchPMount(sDeviceDesc);

          // The first recognised description wins, and the list is destroyed before returning.
          if (PMountType != -1)
          {
            Native.SetupDiDestroyDeviceInfoList(h);
            return PMountType;
          }
        }
        Native.SetupDiDestroyDeviceInfoList(h);
      }
      catch (System.Exception er)
      {
        throw new System.Exception("Failed to enumerate device tree!", er);
      }

      return -1;
    }

    /// <summary>
    /// Only exact, case-sensitive matches of these descriptions count. Anything else gives -1,
    /// which the caller treats as "keep scanning".
    /// </summary>
    private int SwitchPMount(string DeviceType)
    {
      switch (DeviceType)
      {
        case "PenMount 9000 Serial":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_9000_SERIAL;

        case "PenMount 6000 Serial":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_6000_SERIAL;

        case "PenMount M1 Serial":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_M1_SERIAL;

        case "PenMount 5000 USB":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_5000_USB;

        case "PenMount 6000 USB":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_6000_USB;

        case "PenMount M1 USB":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_M1_USB;

        case "PenMount P1 USB":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_P1_USB;

        case "PenMount P2 USB":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_P2_USB;

        case "PenMount P2 Serial":
          return (int)Enums.PMOUNT_TYPE.PMOUNT_P2_SERIAL;

        default:
          return -1;
      }
    }

    #endregion Functions

    #region Events

    #endregion Events
  }

  /// <summary>
  /// The driver objects and label arrays are static, so every instance shares them, and each
  /// constructor call opens the devices again.
  /// </summary>
  public class ECHelper
  {
    public ECHelper()
    {
      Initialize_Brightness();
      Initialize_Lmsensor();
    }

    #region Variables

    /// <summary>
    /// A handle equal to -1 means the device is not open, and both readiness checks compare against
    /// it.
    /// </summary>
    const int INVALID_HANDLE_VALUE = -1;

    static Advantech.Win32.Driver.Brightness m_Brightness = new Advantech.Win32.Driver.Brightness();
    static Advantech.Win32.Driver.Lmsensor m_Lmsensor = new Advantech.Win32.Driver.Lmsensor();
    /// <summary>
    /// These stay null until an Initialize_Lmsensor call finds the sensor device open.
    /// </summary>
    static string[] m_VlotNameArray;
    static string[] m_TptrNameArray;

    #endregion Variables

    #region Functions

    /// <summary>
    /// Closes only the devices whose handle is valid.
    /// </summary>
    public void CloseECDevice()
    {
      if (IsBrightnessReady() == true)
        m_Brightness.CloseDevice();

      if (IsLmsensorReady() == true)
        m_Lmsensor.CloseDevice();
    }

    public string[] GetVoltageNameArrary()
    {
      return m_VlotNameArray;
    }

    public string[] GetTemperatureNameArrary()
    {
      return m_TptrNameArray;
    }

    public bool IsBrightnessReady()
    {
      return m_Brightness.handle == (IntPtr)INVALID_HANDLE_VALUE ? false : true;
    }

    public bool IsLmsensorReady()
    {
      return m_Lmsensor.handle == (IntPtr)INVALID_HANDLE_VALUE ? false : true;
    }

    /// <summary>
    /// Returns false and leaves bd unchanged when the device is not open.
    /// </summary>
    public bool GetBrightnessData(ref Advantech.Win32.Driver.Brightness.BRIGHTNESS_VALUES bd)
    {
      if (IsBrightnessReady() == false)
        return false;

      return m_Brightness.GetBrightnessValue(ref bd);
    }

    /// <summary>
    /// Copies the driver's Int32 readings into a uint array. In an unchecked context, -1 becomes
    /// 4294967295. lstVolt is left unchanged when the sensor is not open.
    /// </summary>
    public bool GetVoltageData(ref Advantech.Win32.Driver.Lmsensor.VOLT_LIST lstVolt)
    {
      List<uint> xsVolt = new List<uint>();
      if (IsLmsensorReady() == true)
      {
        Int32[] iVolt = m_Lmsensor.GetValues((uint)Advantech.Win32.Driver.Lmsensor.ResourceType.ResourceTypeVoltage);

        for (int i = 0; i < iVolt.Length; i++)
          xsVolt.Add((uint)iVolt[i]);

        lstVolt.Volts = xsVolt.ToArray();
        return true;
      }

      return false;
    }

    public bool GetTemperatureData(ref Advantech.Win32.Driver.Lmsensor.TEMP_LIST lstTemp)
    {
      List<uint> xsTemp = new List<uint>();
      if (IsLmsensorReady() == true)
      {
        Int32[] iTemp = m_Lmsensor.GetValues((uint)Advantech.Win32.Driver.Lmsensor.ResourceType.ResourceTypeTemperature);

        for (int i = 0; i < iTemp.Length; i++)
          xsTemp.Add((uint)iTemp[i]);

        lstTemp.Temps = xsTemp.ToArray();
        return true;
      }

      return false;
    }

    public bool SetBrightnessValue(uint value)
    {
      if (IsBrightnessReady() == false)
        return false;

      return m_Brightness.SetBrightnessValue(value);
    }

    /// <summary>
    /// Tries the first device path and falls back to the second only if the handle is still invalid
    /// afterwards.
    /// </summary>
    public void Initialize_Brightness()
    {
      m_Brightness.OpenDevice(@"\\.\AdvBrightnessDev");
      if (!IsBrightnessReady())
        m_Brightness.OpenDevice(@"\\.\AdvECBrightnessDev");
    }

    /// <summary>
    /// Labels are read once at open time; later reads reuse these arrays.
    /// </summary>
    public void Initialize_Lmsensor()
    {
      m_Lmsensor.OpenDevice(@"\\.\AdvLmDev");
      if (IsLmsensorReady())
      {
        m_VlotNameArray = m_Lmsensor.GetLabels((uint)Advantech.Win32.Driver.Lmsensor.ResourceType.ResourceTypeVoltage);
        m_TptrNameArray = m_Lmsensor.GetLabels((uint)Advantech.Win32.Driver.Lmsensor.ResourceType.ResourceTypeTemperature);
      }
    }
    #endregion Functions
  }

  /// <summary>
  /// Holds one monitored reading. Initialed records whether ValueMax and ValueMin have been seeded.
  /// ID is the board value code on the iManager path; it is 0 for the computed power item.
  /// </summary>
  public class HWMItemParameter
  {
    public HWMItemParameter()
    {
      Enable = false;
      Initialed = false;
    }

    public bool Enable;
    public bool Initialed;
    public string Name;
    public double Value;
    public double ValueMax;
    public double ValueMin;
    public string Unit;
    public uint ID;
  }

  /// <summary>
  /// The data source is chosen by whether an ECHelper is given. All item arrays and counts are
  /// static, so constructing an instance overwrites them for every reader.
  /// </summary>
  public class HWMData
  {
    public HWMData(ECHelper ech)
    {
      // On the ECHelper path, Fan and Other arrays are not allocated, so GetFanSpeedValue and
      // GetOtherValue need a prior construction with null. The 5- and 2-element arrays are
      // replaced in the Initialize_* methods when the sensor is open.
      if (ech != null)
      {
        // p_ECHelper is static and assigned only here, never cleared. Once set, it stays set for
        // later instances, and the methods below pick their branch by it rather than by the
        // constructor argument.
        p_ECHelper = ech;
        VoltageItems = new HWMItemParameter[MAX_VOLTAGE_COUNT];
        TemperatureItems = new HWMItemParameter[MAX_TEMP_COUNT];
      }
      else
      {
        VoltageItems = new HWMItemParameter[(int)iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VCount];
        TemperatureItems = new HWMItemParameter[(int)iManager.Library.SUSI_EC_HW_MONITOR.TempList.TCount];
        FanItems = new HWMItemParameter[(int)iManager.Library.SUSI_EC_HW_MONITOR.FanList.FCount];
        OtherItems = new HWMItemParameter[(int)iManager.Library.SUSI_EC_HW_MONITOR.OtherList.OCount];
      }
      LoadInitValue();
    }
    #region Variables

    const int MAX_VOLTAGE_COUNT = 5;
    const int MAX_TEMP_COUNT = 2;
    string[] VoltageNameArray;
    string[] TemperatureNameArrary;
    static ECHelper p_ECHelper;

    /// <summary>
    /// On the ECHelper path these counts are assigned; on the iManager path they are incremented
    /// per supported item, and nothing here resets them to zero.
    /// </summary>
    public static int VaildVoltCount;
    public static HWMItemParameter[] VoltageItems;
    public static int VaildTempCount;
    public static HWMItemParameter[] TemperatureItems;
    public static int VaildFanCount;
    public static HWMItemParameter[] FanItems;
    public static int VaildOtherCount;
    public static HWMItemParameter[] OtherItems;

    #endregion Variables

    #region Constructors

    #endregion Constructors

    #region Functions

    private void LoadInitValue()
    {
      Initialize_Voltage();
      Initialize_Temperature();
      if (p_ECHelper == null)
      {
        Initialize_Fan();
        Initialize_Other();
      }
    }

    /// <summary>
    /// The one-element char array holds '\0', so only NUL characters are trimmed from both ends:
    /// "VCORE\0\0" becomes "VCORE".
    /// </summary>
    private string TrimString(string inputStr)
    {
      char[] chTrimChar = new char[1];
      return inputStr.Trim(chTrimChar);
    }

    /// <summary>
    /// The ECHelper branch builds one item per driver label, but only when the read succeeds.
    /// Otherwise the new array's entries stay null.
    /// </summary>
    public void Initialize_Voltage()
    {
      if (p_ECHelper != null)
      {
        Advantech.Win32.Driver.Lmsensor.VOLT_LIST VT = new Advantech.Win32.Driver.Lmsensor.VOLT_LIST();
        if (p_ECHelper.IsLmsensorReady())
        {
          VoltageNameArray = p_ECHelper.GetVoltageNameArrary();
          VaildVoltCount = VoltageNameArray.Length;
          VoltageItems = new HWMItemParameter[VaildVoltCount];

          if (VaildVoltCount > 0 && p_ECHelper.GetVoltageData(ref VT) == true)
          {
            for (int i = 0; i < VaildVoltCount; i++)
            {
              VoltageItems[i] = new HWMItemParameter();
              VoltageItems[i].Enable = true;
              VoltageItems[i].Name = TrimString(VoltageNameArray[i]);
              VoltageItems[i].Unit = "V";

              // Raw values are hundredths of a volt: 330 becomes 3.30.
              double d = (double)VT.Volts[i] / 100;
              SetItem(VoltageItems[i], d);
            }
          }
        }
      }
      else
      {
        try
        {
          uint m_uiCode = 0;
          uint m_uiCaps = 0;

          // Every slot gets an object, so the refresh loops can read Enable on each one. Only
          // items whose capability equals 1 are enabled. A nonzero status shows a message but does
          // not stop the loop.
          for (uint i = 0; i < (uint)iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VCount; i++)
          {
            VoltageItems[i] = new HWMItemParameter();
            // Codes step by 4: i = 0, 1, 2 give 0x21004, 0x21008 and 0x2100C.
            m_uiCode = 0x21004u + i * 4;
            m_uiCaps = 0;
            uint status = iManager.Library.SUSI_EC_HW_MONITOR.EApiHWMGetCaps(m_uiCode, ref m_uiCaps);

            if (status != 0)
            {
              Trace.WriteLine("Initialize_Voltage() fail!");
              MessageBox.Show("Initialize_Voltage() fail! Error Code=0x" + Convert.ToString(status, 16));
            }

            if (m_uiCaps == 1)
            {
              VoltageItems[i].Enable = true;
              VoltageItems[i].Name = GetVoltageName((iManager.Library.SUSI_EC_HW_MONITOR.VoltList)i);
              VoltageItems[i].Unit = "V";
              VoltageItems[i].ID = m_uiCode;
              VaildVoltCount++;
            }
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show("Initialize_Voltage() error\r\n" + ex.ToString() + "\r\n");
        }
      }
    }

    /// <summary>
    /// Same structure as Initialize_Voltage, but with TEMP_LIST and the temperature labels.
    /// </summary>
    public void Initialize_Temperature()
    {
      if (p_ECHelper != null)
      {
        Advantech.Win32.Driver.Lmsensor.TEMP_LIST TL = new Advantech.Win32.Driver.Lmsensor.TEMP_LIST();
        if (p_ECHelper.IsLmsensorReady())
        {
          TemperatureNameArrary = p_ECHelper.GetTemperatureNameArrary();
          VaildTempCount = TemperatureNameArrary.Length;
          TemperatureItems = new HWMItemParameter[VaildTempCount];
          if (p_ECHelper.GetTemperatureData(ref TL) == true)
          {
            for (int i = 0; i < TemperatureNameArrary.Length; i++)
            {
              TemperatureItems[i] = new HWMItemParameter();
              TemperatureItems[i].Enable = true;
              TemperatureItems[i].Name = TrimString(TemperatureNameArrary[i]);
              TemperatureItems[i].Unit = "°C";
              // Zero readings are skipped, so that item keeps Value 0 with Initialed false until a
              // nonzero reading arrives.
              if (TL.Temps[i] > 0)//Filter 0
              {
                // Raw values are tenths of a degree: 455 becomes 45.5.
                double d = (double)TL.Temps[i] / 10;
                SetItem(TemperatureItems[i], d);
              }
            }
          }
        }
      }
      else
      {
        try
        {
          uint m_uiCode = 0;
          uint m_uiCaps = 0;

          for (uint i = 0; i < (uint)iManager.Library.SUSI_EC_HW_MONITOR.TempList.TCount; i++)
          {
            TemperatureItems[i] = new HWMItemParameter();
            // Codes step by 1 here: i = 0, 1, 2 give 0x20000, 0x20001 and 0x20002.
            m_uiCode = 0x20000u + i;
            m_uiCaps = 0;
            uint status = iManager.Library.SUSI_EC_HW_MONITOR.EApiHWMGetCaps(m_uiCode, ref m_uiCaps);

            if (status != 0)
            {
              Trace.WriteLine("Initialize_Temperature() fail!");
              MessageBox.Show("Initialize_Temperature() fail! Error Code=0x" + Convert.ToString(status, 16));
            }

            if (m_uiCaps == 1)
            {
              TemperatureItems[i].Enable = true;
              TemperatureItems[i].Name = GetTemperatureName((iManager.Library.SUSI_EC_HW_MONITOR.TempList)i);
              TemperatureItems[i].Unit = "C";
              TemperatureItems[i].ID = m_uiCode;
              VaildTempCount++;
            }
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show("Initialize_Temperature() error\r\n" + ex.ToString() + "\r\n");
        }
      }
    }

    /// <summary>
    /// The raw board value is stored unchanged. A failed read leaves the previous Value in place.
    /// </summary>
    public static void GetFanSpeedValue()
    {
      uint uiValue = 0;
      double dValue = 0;

      for (int i = 0; i < (int)iManager.Library.SUSI_EC_HW_MONITOR.FanList.FCount; i++)
      {
        if (FanItems[i].Enable == true)
        {
          if (iManager.Library.SUSI_EC_BOARD.EApiBoardGetValue(FanItems[i].ID, ref uiValue) == 0)
          {
            dValue = Convert.ToDouble(uiValue);
            SetItem(FanItems[i], dValue);
          }
        }
      }
    }

    /// <summary>
    /// Current arrives in thousandths: 1234 becomes 1.234 A. Power uses the stored 12V item's
    /// latest Value, so GetVoltageValue should run first; a 12V item that was never read gives 0 W.
    /// </summary>
    public static void GetOtherValue()
    {
      uint uiValue = 0;
      double dCurrent = 0;
      double dPower = 0;
      double dVolt = 0;

      if (OtherItems[0].Enable == true)
      {
        uiValue = 0;
        dCurrent = 0;

        if (iManager.Library.SUSI_EC_BOARD.EApiBoardGetValue(OtherItems[0].ID, ref uiValue) == 0)
        {
          dCurrent = uiValue;
          dCurrent = dCurrent / 1000;
          GetItem(VoltageItems[(int)iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V120], ref dVolt);
          // Power is truncated, not rounded, to two decimals: 1.234 × 12.05 = 14.8697, then ×100 =
          // 1486.97, cast to uint gives 1486, which becomes 14.86.
          dPower = (uint)(dCurrent * dVolt * 100) / 100.0;

          SetItem(OtherItems[0], dCurrent);
          SetItem(OtherItems[1], dPower);
        }
      }
    }

    /// <summary>
    /// Both branches update items in place through SetItem; neither reallocates the arrays.
    /// </summary>
    public static void GetVoltageValue()
    {
      if (p_ECHelper != null)
      {
        if (p_ECHelper.IsLmsensorReady())
        {
          Advantech.Win32.Driver.Lmsensor.VOLT_LIST VT = new Advantech.Win32.Driver.Lmsensor.VOLT_LIST();
          if (p_ECHelper.GetVoltageData(ref VT) == true)
          {
            for (int i = 0; i < VT.Volts.Length; i++)
              if (VT.Volts[i] > 0)//filter 0
              {
                double d = (double)VT.Volts[i] / 100;
                SetItem(VoltageItems[i], d);
              }
          }
        }
      }
      else
      {
        uint uiValue = 0;
        string strValue = "";
        double dValue = 0;

        try
        {
          for (int i = 0; i < (int)iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VCount; i++)
          {
            if (VoltageItems[i].Enable == true)
            {
              if (iManager.Library.SUSI_EC_BOARD.EApiBoardGetValue(VoltageItems[i].ID, ref uiValue) == 0)
              {
                string strTemp = uiValue.ToString();
                // Inserts a decimal point three places from the right, which is the same as
                // dividing by 1000: 12050 gives "12.050" (12.05), 850 gives "0.850", and 5 gives
                // "0.005".
                if (strTemp.Length <= 3)
                  strValue = "0." + strTemp.PadLeft(3, '0');
                else
                  strValue = strTemp.Insert(strTemp.Length - 3, ".");
                // InvariantCulture makes '.' parse as the decimal separator whatever the system
                // locale.
                dValue = Convert.ToDouble(strValue, CultureInfo.InvariantCulture);
                SetItem(VoltageItems[i], dValue);
              }
            }
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show("GetVoltageValue() error\r\n" + ex.ToString() + "\r\n");
        }
      }
    }

    public static void GetTemperatureValue()
    {
      if (p_ECHelper != null)
      {
        if (p_ECHelper.IsLmsensorReady())
        {
          Advantech.Win32.Driver.Lmsensor.TEMP_LIST TL = new Advantech.Win32.Driver.Lmsensor.TEMP_LIST();
          if (p_ECHelper.GetTemperatureData(ref TL) == true)
          {
            for (int i = 0; i < TL.Temps.Length; i++)
              if (TL.Temps[i] > 0)//filter 0
              {
                double d = (double)TL.Temps[i] / 10;
                SetItem(TemperatureItems[i], d);
              }
          }
        }
      }
      else
      {
        uint uiValue = 0;
        double dValue = 0;
        try
        {
          for (int i = 0; i < (int)iManager.Library.SUSI_EC_HW_MONITOR.TempList.TCount; i++)
          {
            if (TemperatureItems[i].Enable == true)
            {
              // Unlike the ECHelper branch, the raw board value is stored without scaling.
              if (iManager.Library.SUSI_EC_BOARD.EApiBoardGetValue(TemperatureItems[i].ID, ref uiValue) == 0)
              {
                dValue = Convert.ToDouble(uiValue);
                SetItem(TemperatureItems[i], dValue);
              }
            }
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show("GetTemperatureValue() error\r\n" + ex.ToString() + "\r\n");
        }
      }
    }

    /// <summary>
    /// Codes are 0x22000 + i, stepping by 1. Items with capability 1 become RPM readings.
    /// </summary>
    void Initialize_Fan()
    {
      try
      {
        uint m_uiCode = 0;
        uint m_uiCaps = 0;

        for (uint i = 0; i < (uint)iManager.Library.SUSI_EC_HW_MONITOR.FanList.FCount; i++)
        {
          FanItems[i] = new HWMItemParameter();
          m_uiCode = 0x22000u + i;
          m_uiCaps = 0;
          uint status = iManager.Library.SUSI_EC_HW_MONITOR.EApiHWMGetCaps(m_uiCode, ref m_uiCaps);

          if (status != 0)
          {
            Trace.WriteLine("Initialize_Fan() fail!");
            MessageBox.Show("Initialize_Fan() fail! Error Code=0x" + Convert.ToString(status, 16));
          }

          if (m_uiCaps == 1)
          {
            FanItems[i].Enable = true;
            FanItems[i].Name = GetFanName((iManager.Library.SUSI_EC_HW_MONITOR.FanList)i);
            FanItems[i].Unit = "RPM";
            FanItems[i].ID = m_uiCode;
            VaildFanCount++;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Initialize_Fan() error\r\n" + ex.ToString() + "\r\n");
      }
    }

    /// <summary>
    /// A single capability check at 0x23000 enables both the measured current item and the derived
    /// power item.
    /// </summary>
    void Initialize_Other()
    {
      try
      {
        uint m_uiCode = 0;
        uint m_uiCaps = 0;

        OtherItems[0] = new HWMItemParameter();
        OtherItems[1] = new HWMItemParameter();
        m_uiCode = 0x23000u;
        m_uiCaps = 0;
        uint status = iManager.Library.SUSI_EC_HW_MONITOR.EApiHWMGetCaps(m_uiCode, ref m_uiCaps);

        if (status != 0)
        {
          Trace.WriteLine("Initialize_Other() fail!");
          MessageBox.Show("Initialize_Other() fail! Error Code=0x" + Convert.ToString(status, 16));
        }

        if (m_uiCaps == 1)
        {
          OtherItems[0].Enable = true;
          OtherItems[0].Name = GetOtherName(iManager.Library.SUSI_EC_HW_MONITOR.OtherList.OCURRENT);
          OtherItems[0].Unit = "A";
          OtherItems[0].ID = m_uiCode;
          VaildOtherCount++;

          OtherItems[1].Enable = true;
          OtherItems[1].Name = GetOtherName(iManager.Library.SUSI_EC_HW_MONITOR.OtherList.OPOWER);
          OtherItems[1].Unit = "W";
          // With ID 0, GetOtherValue never reads power from the board; it computes it from current
          // and voltage.
          OtherItems[1].ID = 0;// 0 = calculated from current and voltage
          VaildOtherCount++;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Initialize_Other() error\r\n" + ex.ToString() + "\r\n");
      }
    }

    /// <summary>
    /// Enum values not listed here fall back to "Unknow", as in the other name lookups below.
    /// </summary>
    string GetVoltageName(iManager.Library.SUSI_EC_HW_MONITOR.VoltList item)
    {
      switch (item)
      {
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VCORE:
          return "CPU Core";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V25:
          return "2.5V";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V33:
          return "3.3V";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VBAT:
          return "CMOS Battery";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V50:
          return "5V";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V5SB:
          return "5VSB";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V120:
          return "12V";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VDC:
          return "DC";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VDCSTBY:
          return "DCSTBY";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.BAT:
          return "BAT";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.V33S5:
          return "3.3VS5";
        case iManager.Library.SUSI_EC_HW_MONITOR.VoltList.VCOREB:
          return "CPU Core B";
        default:
          return "Unknow";
      }
    }

    string GetTemperatureName(iManager.Library.SUSI_EC_HW_MONITOR.TempList item)
    {
      switch (item)
      {
        case iManager.Library.SUSI_EC_HW_MONITOR.TempList.TCPU:
          return "CPU";
        case iManager.Library.SUSI_EC_HW_MONITOR.TempList.TAUX:
          return "Chipset" ;
        case iManager.Library.SUSI_EC_HW_MONITOR.TempList.TSYS:
          return "System";
        default:
          return "Unknow";
      }
    }

    string GetFanName(iManager.Library.SUSI_EC_HW_MONITOR.FanList item)
    {
      switch (item)
      {
        case iManager.Library.SUSI_EC_HW_MONITOR.FanList.FCPU:
          return "CPU";
        case iManager.Library.SUSI_EC_HW_MONITOR.FanList.FSYS:
          return "System";
        case iManager.Library.SUSI_EC_HW_MONITOR.FanList.F3RD:
          return "Other";
        default:
          return "Unknow";
      }
    }

    string GetOtherName(iManager.Library.SUSI_EC_HW_MONITOR.OtherList item)
    {
      switch (item)
      {
        case iManager.Library.SUSI_EC_HW_MONITOR.OtherList.OCURRENT:
          return "Input current";
        case iManager.Library.SUSI_EC_HW_MONITOR.OtherList.OPOWER:
          return "Power consumption";
        default:
          return "Unknow";
      }
    }

    /// <summary>
    /// The first call seeds both limits with the value, and later calls only widen them. Values 5,
    /// 3, 7 give min = max = 5, then min 3, then max 7.
    /// </summary>
    static void SetItem(HWMItemParameter Item, double value)
    {
      Item.Value = value;
      if (!Item.Initialed)
      {
        Item.ValueMax = value;
        Item.ValueMin = value;
        Item.Initialed = true;
      }
      else
      {
        if (Item.Value > Item.ValueMax)
          Item.ValueMax = Item.Value;

        if (Item.Value < Item.ValueMin)
          Item.ValueMin = Item.Value;
      }
    }

    /// <summary>
    /// Copies the stored Value without a hardware read; GetOtherValue uses it for the 12V reading.
    /// </summary>
    static void GetItem(HWMItemParameter Item, ref double value)
    {
      value = Item.Value;
    }

    #endregion Functions

    #region Events


    #endregion Events
  }
}
