using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EvteNex.FileBrowser
{
    public static class ShellAPI
    {
        public const int MAX_PATH = 260;
        private const uint SHGDN_FORPARSING = 0x8000;
        private const int STRRET_SIZE = 272;

        public static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
        public static int cbFileInfo = Marshal.SizeOf(typeof(SHFILEINFO));

        [Flags]
        public enum SFGAO : uint
        {
            FOLDER = 0x20000000,
            FILESYSTEM = 0x40000000
        }

        [Flags]
        public enum SHCONTF : uint
        {
            FOLDERS = 0x0020,
            NONFOLDERS = 0x0040
        }

        [Flags]
        public enum SHGFI : uint
        {
            PIDL = 0x000000008,
            USEFILEATTRIBUTES = 0x000000010,
            DISPLAYNAME = 0x000000200,
            TYPENAME = 0x000000400,
            SYSICONINDEX = 0x000004000
        }

        [Flags]
        public enum FILE_ATTRIBUTE : uint
        {
            DIRECTORY = 0x00000010,
            NORMAL = 0x00000080
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll")]
        private static extern int SHGetDesktopFolder(out IntPtr ppshf);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(IntPtr pidl, FILE_ATTRIBUTE dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, FILE_ATTRIBUTE dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

        [DllImport("shell32.dll")]
        public static extern int SHGetRealIDL(IShellFolder psf, IntPtr pidlSimple, out IntPtr ppidlReal);

        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        private static extern int StrRetToBuf(IntPtr pstr, IntPtr pidl, StringBuilder pszBuf, int cchBuf);

        [DllImport("comctl32.dll")]
        public static extern int ImageList_ReplaceIcon(IntPtr himl, int i, IntPtr hicon);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// 取得桌面的 IShellFolder.
        /// </summary>
        public static IShellFolder GetDesktopFolder(out IntPtr ppshf)
        {
            int hr = SHGetDesktopFolder(out ppshf);
            if (hr != 0)
                throw new COMException("SHGetDesktopFolder failed", hr);
            return (IShellFolder)Marshal.GetTypedObjectForIUnknown(ppshf, typeof(IShellFolder));
        }

        /// <summary>
        /// 取得項目的完整路徑.
        /// </summary>
        public static String GetFullPathByIShell(IShellFolder folder, IntPtr pidl)
        {
            IntPtr strret = Marshal.AllocCoTaskMem(STRRET_SIZE);
            try
            {
                if (folder.GetDisplayNameOf(pidl, SHGDN_FORPARSING, strret) != 0)
                    return null;
                StringBuilder path = new StringBuilder(MAX_PATH);
                StrRetToBuf(strret, pidl, path, MAX_PATH);
                return path.ToString();
            }
            finally
            {
                Marshal.FreeCoTaskMem(strret);
            }
        }
    }
}
