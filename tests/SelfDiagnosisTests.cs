/*
 * Shows SelfDiagDialog against emulated panel PC descriptions and reads its list back as text
 * rows. The private timer handler, WndProc and fields are driven through reflection. ShowAsProgram
 * builds HWMData and the dialog in program order, choosing the IAG or SUSI path from whether the
 * sensor device opens. Other tests call the touch-device lookup type by reflection, parse a SMART
 * data block and check disk temperature rows. A changed description must be written before the
 * dialog, or before the tick that is to read it.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using HMI;
using HMI.SMARTData;
using Microsoft.Win32;
using Xunit;

namespace GLToolbar.Tests
{
    public class SelfDiagnosisTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A disk id whose model is padded with underscores.
        /// </summary>
        const string Disk = @"IDE\DiskWDCWD3200AAJS-00L7A0_____________________19.06A19____________\0&325ce58f&0&0_0";

        /// <summary>
        /// The type is looked up by name and called only through reflection.
        /// </summary>
        static readonly Type TouchDevice = typeof(ECHelper).Assembly.GetType("HMI.GetTouchDeviceType");

        // As Program joins them: the ECHelper, the IAG driver when its sensor device opened, else SUSI EAPI.
        static SelfDiagDialog ShowAsProgram()
        {
            // HWMData holds its helper and counts statically, so they are cleared before each
            // dialog.
            HardwareMonitorTests.ResetHWMData();
            ECHelper helper = new ECHelper();
            bool IAG = helper.IsLmsensorReady();
            new HWMData(IAG ? helper : null);
            SelfDiagDialog dialog = new SelfDiagDialog(IAG);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        static string[] Items(SelfDiagDialog dialog)
        {
            ListView list = (ListView)typeof(SelfDiagDialog).GetField("lVSelfDiagnosis", Private).GetValue(dialog);
            // SubItems begins with the item's own text, so each row reads as its texts joined by
            // '|'; group header rows such as "USB" have only that one text.
            return list.Items.Cast<ListViewItem>()
                       .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)))
                       .ToArray();
        }

        static void Tick(SelfDiagDialog dialog)
        {
            // Calls the timer handler directly with a null sender, so refreshes happen on demand
            // instead of waiting for the interval.
            typeof(SelfDiagDialog).GetMethod("SelfDiagnosisTimer_Tick", Private).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        static bool PortFound(string vid, string pid)
        {
            return (bool)TouchDevice.GetMethod("GetPortNameFormVidPid").Invoke(null, new object[] { vid, pid, "USB" });
        }

        static int PenMountModel()
        {
            // Passing true lets Activator use the type's non-public constructor.
            return (int)TouchDevice.GetMethod("GetPMOUNTDeviceType").Invoke(Activator.CreateInstance(TouchDevice, true), null);
        }

        [Fact]
        public void TouchDevicesAreFoundByVidAndPid()
        {
            PanelPc.Use(PanelPc.Default);
            Assert.True(PortFound("0EEF", "C002"));   // EETI: the VID alone
            Assert.True(PortFound("14E1", "6000"));
            // The same VID with another PID is not found.
            Assert.False(PortFound("14E1", "6001"));
            Assert.False(PortFound("04D8", ""));
            PanelPc.Use(PanelPc.Default.Replace("|USB Keyboard (VID_046D&PID_C31C)|", "||"));
            // With the keyboard description blanked, the unknown PID still does not match.
            Assert.False(PortFound("14E1", "6001"));
        }

        [Fact]
        public void PenMountModelIsTheDeviceDescription()
        {
            PanelPc.Use(PanelPc.Default);
            Assert.Equal((int)HMI.Enums.PMOUNT_TYPE.PMOUNT_6000_USB, PenMountModel());
            PanelPc.Use(PanelPc.Default.Replace("|USB Keyboard|", "||"));
            // Blanking a keyboard description leaves the result unchanged.
            Assert.Equal((int)HMI.Enums.PMOUNT_TYPE.PMOUNT_6000_USB, PenMountModel());
            PanelPc.Use(PanelPc.Default.Replace("usb|USB\\VID_14E1", "#"));
            // With the 14E1 line turned into a "#" line, no PenMount device is found and the
            // lookup returns -1.
            Assert.Equal(-1, PenMountModel());
        }

        [Fact]
        public void UsbGroupListsTheTreeWithoutTheBuiltInTouchControllers()
        {
            PanelPc.Use(PanelPc.Default);
            using (SelfDiagDialog dialog = ShowAsProgram())
            {
                string[] items = Items(dialog);
                int usb = Array.IndexOf(items, "USB");
                // After the "USB" header come the keyboard, then the external hub with its port 4
                // device indented beneath it, then the next header; the touch controllers in the
                // description are absent.
                Assert.Equal(new[] { "USB Keyboard|DeviceConnected", "External Hub: Generic USB Hub|DeviceConnected",
                                     "    [Port4] USB Mass Storage Device|DeviceConnected", "Other" },
                             items.Skip(usb + 1).Take(4));
            }
        }

        [Fact]
        public void UsbGroupSaysWhenNoDeviceIsConnected()
        {
            // Drops every USB device line except the 0EEF controller's, so only a built-in touch
            // controller remains.
            PanelPc.Use(string.Join("\n", PanelPc.Default.Split('\n').Where(line => !line.StartsWith("usb|USB\\VID_") || line.Contains("0EEF"))));
            using (SelfDiagDialog dialog = ShowAsProgram())
                Assert.Contains("USB port|NoDeviceConnected", Items(dialog));
        }

        [Fact]
        public void DeviceChangeRebuildsTheUsbListOnTheNextTick()
        {
            PanelPc.Use(PanelPc.Default);
            using (SelfDiagDialog dialog = ShowAsProgram())
            {
                PanelPc.Use(PanelPc.Default.Replace("usb|USB\\VID_046D", "#"));
                // A tick alone still lists the removed keyboard, so the USB list is not rebuilt on
                // every tick.
                Tick(dialog);
                Assert.Contains("USB Keyboard|DeviceConnected", Items(dialog));

                // 0x0219 is the Windows WM_DEVICECHANGE message; once it passes through WndProc,
                // the next tick rebuilds the list.
                object[] message = { Message.Create(dialog.Handle, 0x0219, IntPtr.Zero, IntPtr.Zero) };
                typeof(SelfDiagDialog).GetMethod("WndProc", Private).Invoke(dialog, message);
                Tick(dialog);
                Assert.DoesNotContain("USB Keyboard|DeviceConnected", Items(dialog));
            }
        }

        [Fact]
        public void SmartDataSkipsEmptyEntriesAndKeepsTheRawBytes()
        {
            byte[] data = new byte[512];
            // SMART data begins with a two-byte header followed by twelve-byte entries; the first
            // entry stays zero, and the second gets id 9 with its first raw byte set to 200.
            data[2 + 12] = 9;
            data[2 + 12 + 5] = 200;
            // The third entry gets id 190 and raw byte 37.
            data[2 + 24] = 190;
            data[2 + 24 + 5] = 37;
            SmartData smart = new SmartData(data);
            // The all-zero first entry is skipped, leaving two attributes.
            Assert.Equal(new byte[] { 9, (byte)SmartAttributeType.AirflowTemperatureWDC }, smart.Attributes.Select(a => (byte)a.AttributeType));
            // VendorData holds the six raw bytes that start at offset 5 of the entry.
            Assert.Equal(new byte[] { 37, 0, 0, 0, 0, 0 }, smart.Attributes[1].VendorData);
        }

        [Fact]
        public void HddTemperatureIsShownUnderTheDiskModel()
        {
            // Pairs of disk id and expected row: the model drops trailing underscores, SCSI ids
            // join vendor and product, and the iSSD one is labelled SSD.
            string[][] disks =
            {
                new[] { Disk, "Disk: WDCWD3200AAJS-00L7A0|41 °C" },
                new[] { @"SCSI\Disk&Ven_WD&Prod_WD20EFRX-68AX9N0\4&1c8d0a4&0&000000_0", "Disk: WDWD20EFRX-68AX9N0|41 °C" },
                new[] { @"SCSI\Disk&Ven_iSSD&Prod_SATA_SSD\4&1c8d0a4&0&000100_0", "SSD: iSSDSATA_SSD|41 °C" },
                new[] { @"IDE\DiskST500LM012\4&2a1b3c&0&1_0", "Disk: ST500LM012|41 °C" }
            };
            foreach (string[] disk in disks)
            {
                PanelPc.Use("disk|" + disk[0] + "|41\n");
                // The dialog is never shown, so its list holds only what GetHDDDriveTemp adds.
                using (SelfDiagDialog dialog = new SelfDiagDialog(true))
                {
                    dialog.GetHDDDriveTemp();
                    Assert.Equal(new[] { disk[1] }, Items(dialog));
                }
            }
            PanelPc.Use("disk|" + Disk + "|41\ndisk|" + disks[1][0] + "|39\n");
            using (SelfDiagDialog dialog = new SelfDiagDialog(true))
            {
                dialog.GetHDDDriveTemp();
                // Two disks give two rows in description order, each with its own temperature.
                Assert.Equal(new[] { disks[0][1], "Disk: WDWD20EFRX-68AX9N0|39 °C" }, Items(dialog));
            }
        }

        [Fact]
        public void SusiPathShowsEachBoardValueAndTheBootCount()
        {
            // Disabling the sensor device line forces the SUSI path; the line with id 0x21008 is
            // disabled too, leaving the six voltage rows expected below.
            PanelPc.Use(PanelPc.Default.Replace("device|\\\\.\\AdvLmDev", "#").Replace("eapi|0x21008", "#"));
            using (SelfDiagDialog dialog = ShowAsProgram())
            {
                Tick(dialog);
                string[] items = Items(dialog);
                Assert.Equal(new[] { "Voltage", "CPU Core|1.12 V", "3.3V|3.312 V", "CMOS Battery|0.305 V", "5V|5.02 V", "5VSB|5.04 V", "12V|12.08 V" },
                             items.SkipWhile(item => item != "Voltage").Take(7));
                // Boot Count is the last row, under the Other header.
                Assert.Equal(new[] { "Other", "Boot Count|1234 times" }, items.Skip(items.Length - 2));
            }
        }

        [Fact]
        public void DialogShowsEveryGroupRefreshesAndCloses()
        {
            // Writing under HKEY_LOCAL_MACHINE needs administrator rights; the finally block
            // removes the key again.
            const string service = @"SYSTEM\CurrentControlSet\Services\AdsEC";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(service))
                key.SetValue("PowerOnCount", 321);
            PanelPc.Use(PanelPc.Default);
            try
            {
                SelfDiagDialog dialog = ShowAsProgram();
                Assert.Equal(0, dialog.Top);
                Timer timer = (Timer)typeof(SelfDiagDialog).GetField("SelfDiagnosisTimer", Private).GetValue(dialog);
                Assert.True(timer.Enabled);

                string[] items = Items(dialog);
                string[] lan = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    .Select(n => n.Name + "|" + (n.OperationalStatus == OperationalStatus.Up ? "On" : "Off")).ToArray();
                Assert.NotEmpty(lan);
                // On the IAG path, the first eleven rows are the temperature group with the disk
                // row, the voltage group scaled from sensor readings, and the LAN header.
                Assert.Equal(new[] { "Temperature", "CPU|45.2 °C", "System|38.1 °C", "Disk: WDCWD3200AAJS-00L7A0|41 °C",
                                     "Voltage", "VCORE|1.12 V", "+3.3V|3.31 V", "+5V|5.02 V", "+12V|12.08 V", "VBAT|3.05 V", "LAN" },
                             items.Take(11));
                // There is one LAN row per Ethernet interface, shown as On when its status is Up.
                Assert.Equal(lan, items.Skip(11).Take(lan.Length));
                // This dialog shows the 321 written to the registry, not a board value.
                Assert.Equal(new[] { "Other", "Boot Count|321 times" }, items.Skip(items.Length - 2));

                PanelPc.Use(PanelPc.Default.Replace("|CPU|452", "|CPU|468"));
                Tick(dialog);
                // 468 hundredths shows as 46.8 after the tick.
                Assert.Contains("CPU|46.8 °C", Items(dialog));

                ((Button)typeof(SelfDiagDialog).GetField("btnClose", Private).GetValue(dialog)).PerformClick();
                // Closing also stops the refresh timer.
                Assert.False(timer.Enabled);
                Assert.True(dialog.IsDisposed);
            }
            finally
            {
                // Runs even when an assertion fails, so the key does not outlive a failing test.
                Registry.LocalMachine.DeleteSubKeyTree(service);
            }
        }
    }
}
