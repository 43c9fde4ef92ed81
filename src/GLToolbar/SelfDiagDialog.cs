/*
 * Shows a live diagnostics list of board temperatures and voltages from HWMData, disk temperatures
 * read from WMI SMART data, Ethernet link state, attached USB devices and the board boot count.
 * Every row is keyed by its ListViewItem.Name, so SearchItemToUpdate and UpdateItmeToList either
 * add a row or overwrite the value column of the row with that name. Load lays out the controls,
 * reads the boot count and builds the list with InitialList. Once the dialog's top edge reaches 0,
 * a timer re-reads the hardware values and refreshes them in place each tick. A WM_DEVICECHANGE
 * message marks the list for a full rebuild on the next tick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using EvteNex;
using System.Net.NetworkInformation;
using EvteNex.ListViewNF;
using HMI.SMARTData;
using HMI.USBLib;

namespace HMI
{
    public partial class SelfDiagDialog : DialogContainer
    {
        /// <summary>
        /// Item id passed to EApiBoardGetValue to read the board boot counter.
        /// </summary>
        private const uint BootCounterItemId = 1;   // board boot counter item
        /// <summary>
        /// Boot count from either the board library or the registry; the constructor resets it to
        /// 0.
        /// </summary>
        private uint dwBoardBootCounter;
        private bool bResized = false;
        /// <summary>
        /// Stays null unless a count was read; InitialList adds the "Boot Count" row only when it
        /// is non-null.
        /// </summary>
        private object powerOnCount;
        /// <summary>
        /// Static, so it is shared by every instance of the dialog; GetHDDDriveTemp resets it for
        /// each WMI device before deriving that device's model name.
        /// </summary>
        static string sHDDModel = null;   // HDD Model name
        /// <summary>
        /// Lower-case "vid_...&amp;pid_..." fragments built from settings when the type is
        /// initialised. A USB device whose lower-cased InstanceID contains any of them is not
        /// listed.
        /// </summary>
        static string[] usbOnboardList =        // mask built-in touch controller,firmware name can not check in USB name
            { 
                "vid_0000&pid_0000",
                "vid_" + HMI.Properties.Settings.Default.EETI_Touch_VID.ToLower() + "&pid_" + HMI.Properties.Settings.Default.EETI_Touch_PID_1840.ToLower(),
                "vid_" + HMI.Properties.Settings.Default.EETI_Touch_VID.ToLower() + "&pid_" + HMI.Properties.Settings.Default.EETI_Touch_PID_2140.ToLower(),
                "vid_" + HMI.Properties.Settings.Default.PenMount_Touch_VID.ToLower() + "&pid_" + HMI.Properties.Settings.Default.PenMount_Touch_PID.ToLower()
            }; 

        /// <summary>
        /// Current depth of the ProcessHub recursion: 0 for ports of a root hub. It sets the
        /// indentation of nested rows, 4 spaces per level.
        /// </summary>
        private int USBDeviceLayer;
        /// <summary>
        /// Number of hubs and listed devices found directly on root hubs; reset at the start of
        /// each USB scan.
        /// </summary>
        private int idetectExternalUSBPortCnt;
        /// <summary>
        /// Set when any hub or non-masked device is found; if it stays false, a "USB port" row
        /// reads "NoDeviceConnected".
        /// </summary>
        private bool USBDetect;
        /// <summary>
        /// Counts WM_DEVICECHANGE messages since the last rebuild; RefreshList rebuilds the whole
        /// list when it is non-zero, then clears it.
        /// </summary>
        private int USBDeviceInterruptCnt;
        /// <summary>
        /// Reads the boot count from the board library or, in driver mode, from the PowerOnCount
        /// value of the first registry key found. Any exception is swallowed, so the count may stay
        /// unread.
        /// </summary>
        private void GetBootCounterVal()
        {
            try
            {
                if (!mbUsingIAGDriver)
                {
                    // A return of 0 is treated as success; any other result leaves powerOnCount
                    // null.
                    if (iManager.Library.SUSI_EC_BOARD.EApiBoardGetValue(BootCounterItemId, ref dwBoardBootCounter) == 0)
                    {
                        powerOnCount = dwBoardBootCounter;   // the board's boot counter
                    }
                }
                else
                {
                    // Opened read-only; the second service key is tried only when the first is
                    // absent.
                    Microsoft.Win32.RegistryKey REGkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\AdsEC", false);
                    if (REGkey == null)
                        REGkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\AdvCOMMON", false);

                    if (REGkey != null)
                    {
                        powerOnCount = REGkey.GetValue("PowerOnCount");

                        // If PowerOnCount is missing, GetValue returns null, Convert gives 0 and
                        // powerOnCount stays null, so no row is shown.
                        dwBoardBootCounter = Convert.ToUInt32(powerOnCount);

                        REGkey.Close();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Overwritten by the constructor argument before Load runs.
        /// </summary>
        private bool mbUsingIAGDriver = true;

        /// <summary>
        /// The argument picks the boot-count source: true reads the registry, false calls the board
        /// library.
        /// </summary>
        public SelfDiagDialog(bool bUsingIAGDriver)
        {
            InitializeComponent();

            // close button setting
            if (this.btnClose.Width != this.btnClose.Image.Width)
            {
                // Computed in integer arithmetic before conversion, so the percentage is
                // truncated. For example, a 29 px button with a 40 px image gives 2900/40 = 72,
                // not 72.5.
                float per = this.btnClose.Width * 100 / this.btnClose.Image.Width;
                this.btnClose.Image = Class_Component.ScaleByPercent(this.btnClose.Image, per);
                // Marks the button image as a scaled copy owned by this dialog, so Dispose frees
                // it.
                bResized = true;
            }

            dwBoardBootCounter = 0;
            mbUsingIAGDriver = bUsingIAGDriver;

        }

        #region CloseButton
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Stopped before closing so no tick runs against a closing form.
            SelfDiagnosisTimer.Stop();
            Close();
        }
        #endregion

        private void lVSelfDiagnosis_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Fills the header with black and draws no text, which hides the column captions.
            e.Graphics.FillRectangle(System.Drawing.Brushes.Black, e.Bounds);
        }

        private void lVSelfDiagnosis_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Default drawing, which uses the sub-item BackColor set when rows are created.
            e.DrawBackground();
            e.DrawText();
        }
        /// <summary>
        /// Sizes controls relative to the form. With the designer's 591x623 client size, the title
        /// top is 623/12 = 51, the list is 472 px wide (591*8/10) and 467 px high (623*9/12), its
        /// left edge is (591-472)/2 = 59, and the columns are 157 and 314 px wide.
        /// </summary>
        private void SelfDiagDialog_Load(object sender, EventArgs e)
        {
            int nBtnCloseGap = HMI.Properties.Settings.Default.CloseBtnGap;

            this.lblTitle.Top = this.Height / 12;
            this.lblTitle.AutoSize = false;
            this.lblTitle.Width = this.Width;
            this.lblTitle.Left = 0;
            if (Class_Component.InitFont())
            {
                this.lblTitle.Font = Class_Component.SetFont(18.25f);
            }

            //List view
            lVSelfDiagnosis.Width = this.Width * 8 / 10;
            lVSelfDiagnosis.Height = this.Height * 9 / 12;
            lVSelfDiagnosis.Location = new System.Drawing.Point((this.Width - lVSelfDiagnosis.Width) / 2, lblTitle.Location.Y + lblTitle.Height + nBtnCloseGap);

            //adjust column width
            columnHeaderName.Width = lVSelfDiagnosis.Width / 3;
            columnHeaderValue.Width = lVSelfDiagnosis.Width * 2 / 3;

            // Position the Close button
            this.btnClose.Anchor = AnchorStyles.None;
            // Right-aligns the close button with the list's right edge, level with the title.
            this.btnClose.Location = new System.Drawing.Point(lVSelfDiagnosis.Location.X + lVSelfDiagnosis.Width - this.btnClose.Width, this.lblTitle.Location.Y);

            // Must run before InitialList, which reads powerOnCount to decide on the boot-count
            // row.
            GetBootCounterVal();
            //Initial list
            InitialList();

        }

        /// <summary>
        /// Rows are only appended, so the call order sets the display order: temperatures, disk
        /// temperatures, voltages, LAN, USB, Other. Group headers are one-column rows named after
        /// their group, and no header is added twice.
        /// </summary>
        private void InitialList()
        {
            lVSelfDiagnosis.Items.Clear();

            // The header depends on the valid count, but the loop still runs and adds only enabled
            // items; disk rows follow even when no header was added.
            if (HWMData.VaildTempCount > 0)
                AddItmeAsVirtualGroupHeader("Temperature");
            for (int i = 0; i < HWMData.TemperatureItems.Length; i++)
            {
                UpdateItmeToList(HWMData.TemperatureItems[i]);
            }
            GetHDDDriveTemp();


            if (HWMData.VaildVoltCount > 0)
                AddItmeAsVirtualGroupHeader("Voltage");

            for (int i = 0; i < HWMData.VoltageItems.Length; i++)
            {
                UpdateItmeToList(HWMData.VoltageItems[i]);
            }

            AddItmeAsVirtualGroupHeader("LAN");
            LANStatus();

            AddItmeAsVirtualGroupHeader("USB");
            SearchUSBDevice();

            //-----------------------------------------------------------------

            AddItmeAsVirtualGroupHeader("Other");
            // The count is not re-read on later rebuilds, so the Load value is shown again.
            if (powerOnCount != null)
                SearchItemToUpdate("Boot Count", dwBoardBootCounter.ToString() + " times");
        }

        /// <summary>
        /// For each WMI SMART record, parses the VendorSpecific bytes and writes one row per
        /// temperature attribute, named after the disk model taken from InstanceName. Only
        /// ManagementException is handled; it is written to the console.
        /// </summary>
        public void GetHDDDriveTemp()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                                "root\\WMI",
                                "SELECT * FROM MSStorageDriver_ATAPISmartData");

                foreach (ManagementObject wmiDevice in searcher.Get())
                {
                    // Cleared so each device derives its model from its own InstanceName.
                    sHDDModel = null;
                    Byte[] SmartData = (Byte[])wmiDevice.GetPropertyValue("VendorSpecific");

                    if (SmartData.Length != 0)
                    {
                        SmartData oSmartData = new SmartData(SmartData);

                        foreach (SmartAttribute att in oSmartData.Attributes)
                        {
                            if (att.AttributeType == SmartAttributeType.Temperature
                                || att.AttributeType == SmartAttributeType.AirflowTemperatureWDC)
                            {
                                // The first vendor byte is used directly as degrees Celsius.
                                int temp = att.VendorData[0];

                                if (sHDDModel == null)
                                {
                                    string instanceName = wmiDevice["InstanceName"].ToString(); // InstanceName:IDE\DiskWDCWD3200AAJS-00L7A0_____________________19.06A19____________\0&325ce58f&0&0_0

                                    // The model ends at the first "__"; without one, at the last
                                    // backslash. With the sample above, 8 characters of "IDE\Disk"
                                    // are skipped and the text up to "__" gives "Disk:
                                    // WDCWD3200AAJS-00L7A0".
                                    int modelEnd = instanceName.IndexOf("__");
                                    if (modelEnd < 0) modelEnd = instanceName.LastIndexOf('\\');
                                    // Any name without "SCSI" is parsed as an IDE name.
                                    bool isIDE = instanceName.IndexOf("SCSI") < 0;

                                    string IDEDiskPrefix = "IDE\\Disk";
                                    if (isIDE)
                                    {
                                        sHDDModel = "Disk: " + instanceName.Substring(IDEDiskPrefix.Length, modelEnd - IDEDiskPrefix.Length);
                                    }
                                    else
                                    {
                                        if (instanceName.Contains("SSD"))
                                        {
                                            //InstanceName: SCSI\Disk Ven_PLDS&Prod_DG-48D1H____________2.A\_0&049353b6&0&000300_0                                           

                                            // Ex:PLDS&Prod_DG-48D1H
                                            //  or iSSD&Prod_SATA_SSD 
                                            string start = "Ven_";
                                            string end = "Prod_";

                                            // Vendor is the text between "Ven_" and "&Prod";
                                            // Product runs from after "Prod_" up to the next
                                            // backslash. The sample gives "SSD: PLDS" +
                                            // "DG-48D1H____________2.A", joined with no separator.
                                            int firstidx = instanceName.IndexOf(start) + start.Length;
                                            int secondidx = instanceName.IndexOf(end) + end.Length;
                                            string Vendor = instanceName.Substring(firstidx);
                                            string Product = instanceName.Substring(secondidx);

                                            Vendor = Vendor.Substring(0, Vendor.IndexOf("&Prod"));
                                            Product = Product.Substring(0, Product.IndexOf(@"\"));
                                            sHDDModel = "SSD: " + Vendor + Product;
                                        }
                                        else
                                        {
                                            // Ex:Ven_WD&Prod_WD20EFRX-68AX9N0
                                            string start = "Ven_";
                                            string end = "Prod_";

                                            // Same parsing as the SSD branch; only the "Disk: "
                                            // prefix differs.
                                            int firstidx = instanceName.IndexOf(start) + start.Length;
                                            int secondidx = instanceName.IndexOf(end) + end.Length;
                                            string Vendor = instanceName.Substring(firstidx);
                                            string Product = instanceName.Substring(secondidx);

                                            Vendor = Vendor.Substring(0, Vendor.IndexOf("&Prod"));
                                            Product = Product.Substring(0, Product.IndexOf(@"\"));
                                            sHDDModel = "Disk: " + Vendor + Product;
                                        }
                                    }
                                }
                                // A disk reporting both temperature attributes hits the same row
                                // name, so the later attribute's value wins.
                                SearchItemToUpdate(sHDDModel, temp.ToString() + " °C");

                            }
                        }
                    }
                }
            }

            catch (ManagementException e)
            {
                Console.WriteLine("An error occurred while querying for WMI data: " + e.Message);
            }
        }

        /// <summary>
        /// Only Ethernet-type interfaces are listed, keyed by interface name. Up shows "On" and
        /// Down shows "Off"; any other status leaves the row unchanged, or absent if it is new.
        /// </summary>
        private void LANStatus()
        {
            //
            // Arrange to get network information.
            //
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var intface in interfaces)
            {
                if (intface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)    //NetworkInterfaceType.Ethernet means Physical LAN
                {
                    if (intface.OperationalStatus == OperationalStatus.Down)
                    {
                        SearchItemToUpdate(intface.Name, "Off");
                    }
                    else if (intface.OperationalStatus == OperationalStatus.Up)
                    {
                        SearchItemToUpdate(intface.Name, "On");
                    }
                }
            }
        }

        /// <summary>
        /// Resets the detection flags, then walks each host controller's root hub through
        /// ProcessHub, which adds the rows.
        /// </summary>
        private void SearchUSBDevice()
        {
            USBDetect = false;
            idetectExternalUSBPortCnt = 0;
            // USB Devices
            foreach (USB.USBController USBIterator in USB.GetHostControllers())
            {
                // Ex: Intel(R) 6 Series/C200 Series Chipset Family USB Enhanced Host Controller - 1C2D
                
                // "NumberOfPorts" in controller are not the real plugged-in device in usb port
                // get USB device info by root hub
                USB.USBHub RootHub = USBIterator.GetRootHub();

                ProcessHub(RootHub);
            }

            //generate "USB port" in Window View
            if (!USBDetect)
            {
                SearchItemToUpdate("USB port", "NoDeviceConnected");

            }
        }

        /// <summary>
        /// processing device in the usb tree (not real device plug in), recursive method
        /// </summary>
        /// <param name="Hub">hub containing port want to check</param>
        private void ProcessHub(USB.USBHub Hub)
        {
            // Flag for whether the device on the current port matches usbOnboardList; reset for
            // every port.
            bool bInDeviceList;
            // Always empty, so PadLeft produces only the indentation spaces.
            string layer = "";
            foreach (USB.USBPort port in Hub.GetPorts())
            {
                // if usb hub is built in or not
                bInDeviceList = false;

                if (port.IsHub)
                {
                    USBDetect = true;
                    USB.USBHub ChildHub = port.GetHub();

                    // Display on ListView
                    string Device;
                    // Depth 0 means this hub sits on a root-hub port.
                    if (USBDeviceLayer == 0)   //generate "USB Port"
                    {
                        idetectExternalUSBPortCnt++;
                        Device = "External Hub: " + ChildHub.Product;
                    }
                    else
                    {
                        // For example, at depth 1 a hub on port 2 becomes 4 spaces + "[Port2] " +
                        // its product name.
                        Device = layer.PadLeft(USBDeviceLayer * 4) + "[Port" + port.PortNumber.ToString() + "] " + ChildHub.Product;
                    }
                    SearchItemToUpdate(Device, "DeviceConnected");

                    // Increased before recursing; the child call decreases it again when it
                    // finishes.
                    USBDeviceLayer++;
                    ProcessHub(ChildHub);
                }

                else if (port.IsDeviceConnected)
                {
                    USB.USBDevice Device = port.GetDevice();

                    // check if usb device is built in or not
                    foreach (string usbListitem in usbOnboardList)
                    {
                        if (Device.InstanceID.ToLower().Contains(usbListitem))
                            bInDeviceList = true;
                    }
                    if (!bInDeviceList)
                    {
                        USBDetect = true;

                        // Display on ListView
                        string Device_Name;
                        // A device on a root hub is listed by product name alone. Two identical
                        // products there share one row name, so only one row appears.
                        if (Hub.IsRootHub)       //generate "USB Port"
                        {
                            idetectExternalUSBPortCnt++;                          
                            Device_Name = Device.Product;                         //append on "USB port"
                        }
                        else {
                            Device_Name = layer.PadLeft(USBDeviceLayer * 4) + "[Port" + port.PortNumber.ToString() + "] " + Device.Product;
                        }
                        SearchItemToUpdate(Device_Name, "DeviceConnected");
                    }
                    
                }
              
            }
            // Undoes the caller's increment; the top-level call ends at 0 and leaves it there.
            if (USBDeviceLayer != 0) USBDeviceLayer--;
        }

        /// <summary>
        /// Header rows have only one column and no background colour, so SearchItemToUpdate cannot
        /// write a value into them.
        /// </summary>
        private void AddItmeAsVirtualGroupHeader(string VirtualGroupName)
        {
            // only can add not exsited items
            if (lVSelfDiagnosis.Items.Find(VirtualGroupName, true).Length == 0)
            {
                ListViewItem NewItem = new ListViewItem(new string[] { VirtualGroupName });
                NewItem.ForeColor = System.Drawing.Color.White;
                NewItem.Name = VirtualGroupName;
                lVSelfDiagnosis.Items.Add(NewItem);
            }
        }

        /// <summary>
        /// Adds a two-column row named ItemName, or sets the value column of the first row with
        /// that name. Exceptions are swallowed; for example, a name matching a group header fails
        /// on SubItems[1] and changes nothing.
        /// </summary>
        private void SearchItemToUpdate(string ItemName, string Status)
        {
            ListViewItem[] FoundItems = lVSelfDiagnosis.Items.Find(ItemName, true);
            try
            {
                if (FoundItems.Length == 0)
                {
                    //New one
                    ListViewItem NewItem = new ListViewItem(new string[] { ItemName, Status });
                    NewItem.SubItems[0].BackColor = System.Drawing.Color.FromArgb(0, 67, 121);
                    NewItem.SubItems[1].BackColor = System.Drawing.Color.FromArgb(0, 107, 161);
                    NewItem.Name = ItemName;
                    lVSelfDiagnosis.Items.Add(NewItem);
                }
                else
                {
                    // Update values
                    FoundItems[0].SubItems[1].Text = Status;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disabled items are skipped; the value is shown as "value unit".
        /// </summary>
        private void AddHWMItmeToList(HWMItemParameter Item)
        {
            // only display enable items
            if (Item.Enable)
            {
                ListViewItem NewItem = new ListViewItem(new string[] { Item.Name, Item.Value.ToString() + " " + Item.Unit.ToString() });                
                NewItem.Name = Item.Name;
                NewItem.SubItems[0].BackColor = System.Drawing.Color.FromArgb(0, 67, 121);  //(0, 67, 121)blue
                NewItem.SubItems[1].BackColor = System.Drawing.Color.FromArgb(0, 107, 161);
                lVSelfDiagnosis.Items.Add(NewItem);
            }
        }

        /// <summary>
        /// Zero matches adds the item, exactly one match updates its value, and more than one shows
        /// a message box and changes nothing. Disabled items are never added or updated.
        /// </summary>
        private void UpdateItmeToList(HWMItemParameter Item)
        {
            // only display enable items
            if (Item.Enable)
            {
                ListViewItem[] FoundItems = lVSelfDiagnosis.Items.Find(Item.Name, true);

                if (FoundItems.Length == 0)
                {
                    // Do a new item
                    AddHWMItmeToList(Item);
                    return;
                }
                else if (FoundItems.Length > 1)
                {
                    // Only with one item -> Generate error if not found..
                    MessageBox.Show("Found one more Item in listview, please check rule.");
                    return;
                }
                else
                {
                    // Update values
                    FoundItems[0].SubItems[1].Text = Item.Value.ToString() + " " + Item.Unit.ToString();
                }
            }
        }

        /// <summary>
        /// Updates values in place in the same order as InitialList. USB rows are not rescanned
        /// unless a device change arrived since the last tick.
        /// </summary>
        private void RefreshList()
        {

            // Temperature
            for (int i = 0; i < HWMData.TemperatureItems.Length; i++)
            {
                UpdateItmeToList(HWMData.TemperatureItems[i]);
            }

            GetHDDDriveTemp();

            // Voltage
            for (int i = 0; i < HWMData.VoltageItems.Length; i++)
            {
                UpdateItmeToList(HWMData.VoltageItems[i]);
            }

            //---------------------------------------------------------------------
            LANStatus();

            // BeginUpdate/EndUpdate suppress repainting during the rebuild. Several device-change
            // messages within one tick cause only one rebuild.
            if (USBDeviceInterruptCnt != 0)   // only trigger when USB event come
            {
                lVSelfDiagnosis.BeginUpdate();
                InitialList();
                lVSelfDiagnosis.EndUpdate();
                USBDeviceInterruptCnt = 0;
            }
                    
        }

        /// <summary>
        /// Fetches fresh readings into HWMData first, so the refresh shows current values; the
        /// designer sets the interval to 1000 ms.
        /// </summary>
        private void SelfDiagnosisTimer_Tick(object sender, EventArgs e)
        {
            HWMData.GetTemperatureValue();
            HWMData.GetVoltageValue();
            RefreshList();
        }

        /// <summary>
        /// The timer runs only after the dialog's top edge reaches 0; until then the list shows
        /// only the values from Load.
        /// </summary>
        private void SelfDiagDialog_Move(object sender, EventArgs e)
        {
            if (this.Top == 0)
            {
                SelfDiagnosisTimer.Enabled = true;
                SelfDiagnosisTimer.Start();
            }
        }

        #region HID_DEVICE_PROCESS
        /// <summary>
        /// Only counts the message; the list is rebuilt on the next timer tick. Every message still
        /// goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //WM_DEVICECHANGE = 0x0219
            if (m.Msg == 0x0219)
            {
                USBDeviceInterruptCnt++;
            }

            base.WndProc(ref m);
        }
        #endregion

        // for real-time system to dispose unused items
        protected override void Dispose(bool disposing)
        {
            // Frees the button image only when the constructor made a scaled copy, and frees the
            // title font, before the designer container is disposed.
            if (disposing && (components != null))
            {
                if (this.bResized)
                {
                    if (this.btnClose != null)
                    {
                        if (this.btnClose.Image != null)
                        {
                            this.btnClose.Image.Dispose();
                            this.btnClose.Image = null;
                        }
                    }
                }
                if (lblTitle != null)
                {
                    if (lblTitle.Font != null)
                    {
                        lblTitle.Font.Dispose();
                        lblTitle.Font = null;
                    }
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
