using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HMI.CWin32.File;

namespace HMI.USBLib
{
    /// <summary>
    /// The USB tree of this PC, from the device manager: the devices of the "USB" enumerator and their parents.
    /// </summary>
    public static class USB
    {
        /// <summary>
        /// This is DIGCF_PRESENT | DIGCF_ALLCLASSES, so only devices now attached are listed, and
        /// all setup classes are included.
        /// </summary>
        const uint DIGCF_PRESENT_AND_ALLCLASSES = 0x00000006;
        const uint SPDRP_DEVICEDESC = 0x00000000;
        const uint SPDRP_COMPATIBLEIDS = 0x00000002;
        const uint SPDRP_ADDRESS = 0x0000001C;
        /// <summary>
        /// This is a byte count shared by every property read. The instance ID call takes half of
        /// it because that call measures its size in 2-byte characters.
        /// </summary>
        const int BUFFER_SIZE = 2048;

        internal class Node
        {
            public uint DevInst;
            public uint Parent;
            public string InstanceID;
            public string Product;
            public string CompatibleIDs;
            public int Address;
        }

        /// <summary>
        /// Returns "" when the property is missing or the call fails. The buffer is reused by the
        /// caller, so its contents are valid only until the next read.
        /// </summary>
        static string ReadProperty(IntPtr h, ref Native.SP_DEVINFO_DATA did, uint property, IntPtr buffer)
        {
            int type = 0, size = 0;
            // Zeroing the first four bytes makes a failed read leave 0 behind. ReadTree relies on
            // this, because it reads the address from the buffer without checking the result.
            Marshal.WriteInt32(buffer, 0);
            if (!Native.SetupDiGetDeviceRegistryProperty(h, ref did, property, ref type, buffer, BUFFER_SIZE, ref size))
                return "";
            // A REG_MULTI_SZ value such as the compatible IDs is cut at its first terminator, so
            // only the first string is kept.
            return Marshal.PtrToStringAuto(buffer);
        }

        /// <summary>
        /// Takes a single snapshot of the tree. The hubs and ports built from it never see later
        /// plug or unplug events until ReadTree is called again.
        /// </summary>
        static List<Node> ReadTree()
        {
            List<Node> tree = new List<Node>();
            IntPtr h = Native.SetupDiGetClassDevs(0, Enumerator: "USB", hwndParent: IntPtr.Zero, Flags: DIGCF_PRESENT_AND_ALLCLASSES);
            // INVALID_HANDLE_VALUE gives an empty tree rather than an exception.
            if (h == (IntPtr)(-1))
                return tree;

            IntPtr buffer = Marshal.AllocHGlobal(BUFFER_SIZE);
            Native.SP_DEVINFO_DATA did = new Native.SP_DEVINFO_DATA();
            did.cbSize = Marshal.SizeOf(typeof(Native.SP_DEVINFO_DATA));
            // The loop ends when SetupDiEnumDeviceInfo returns false at index i, which happens
            // past the last device.
            for (int i = 0; Native.SetupDiEnumDeviceInfo(h, i, ref did); i++)
            {
                Node node = new Node();
                int size = 0;
                node.DevInst = did.DevInst;
                // The parent links the nodes into a tree, and USBHub.GetPorts matches child nodes
                // by comparing their Parent to the hub's DevInst.
                Native.CM_Get_Parent(out node.Parent, did.DevInst, 0);
                Native.SetupDiGetDeviceInstanceId(h, ref did, buffer, BUFFER_SIZE / 2, ref size);
                node.InstanceID = Marshal.PtrToStringAuto(buffer);
                node.Product = ReadProperty(h, ref did, SPDRP_DEVICEDESC, buffer);
                node.CompatibleIDs = ReadProperty(h, ref did, SPDRP_COMPATIBLEIDS, buffer);
                // The address is binary, not a string, so the text result is discarded and the
                // first four bytes are read instead.
                ReadProperty(h, ref did, SPDRP_ADDRESS, buffer);
                node.Address = Marshal.ReadInt32(buffer);
                tree.Add(node);
            }
            Marshal.FreeHGlobal(buffer);
            Native.SetupDiDestroyDeviceInfoList(h);
            return tree;
        }

        /// <summary>
        /// A root hub is recognised only by its instance ID prefix, matched without regard to case.
        /// Each root hub becomes one controller, and all of them share the same snapshot.
        /// </summary>
        public static List<USBController> GetHostControllers()
        {
            List<Node> tree = ReadTree();
            return tree.FindAll(n => n.InstanceID.StartsWith(@"USB\ROOT_HUB", StringComparison.OrdinalIgnoreCase))
                       .ConvertAll(n => new USBController(new USBHub(tree, n, true)));
        }

        public class USBController
        {
            readonly USBHub rootHub;

            internal USBController(USBHub hub)
            {
                rootHub = hub;
            }

            public USBHub GetRootHub()
            {
                return rootHub;
            }
        }

        public class USBHub
        {
            readonly List<Node> tree;
            readonly Node node;

            internal USBHub(List<Node> tree, Node node, bool isRootHub)
            {
                this.tree = tree;
                this.node = node;
                IsRootHub = isRootHub;
            }

            public bool IsRootHub { get; private set; }

            public string Product
            {
                get { return node.Product; }
            }

            /// <summary>
            /// Every node whose parent is this hub counts as a port. Because only present devices
            /// were enumerated, empty ports are never listed.
            /// </summary>
            public List<USBPort> GetPorts()
            {
                return tree.FindAll(n => n.Parent == node.DevInst).ConvertAll(n => new USBPort(tree, n));
            }
        }

        /// <summary>
        /// A port of a hub with a device connected to it.
        /// </summary>
        public class USBPort
        {
            readonly List<Node> tree;
            readonly Node node;

            internal USBPort(List<Node> tree, Node node)
            {
                this.tree = tree;
                this.node = node;
            }

            /// <summary>
            /// This is the SPDRP_ADDRESS of the child node, or 0 when that property could not be
            /// read.
            /// </summary>
            public int PortNumber
            {
                get { return node.Address; }
            }

            public bool IsHub
            {
                get { return node.CompatibleIDs.IndexOf(@"USB\Class_09", StringComparison.OrdinalIgnoreCase) >= 0; }
            }

            public bool IsDeviceConnected
            {
                // This is always true, because ports exist only for enumerated, present devices.
                get { return true; }
            }

            /// <summary>
            /// This wraps the same node as a non-root hub. It is meaningful only when IsHub is
            /// true.
            /// </summary>
            public USBHub GetHub()
            {
                return new USBHub(tree, node, false);
            }

            public USBDevice GetDevice()
            {
                return new USBDevice(node.InstanceID, node.Product);
            }
        }

        public class USBDevice
        {
            internal USBDevice(string instanceID, string product)
            {
                InstanceID = instanceID;
                Product = product;
            }

            public string InstanceID { get; private set; }

            public string Product { get; private set; }
        }
    }
}
