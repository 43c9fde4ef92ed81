using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvteNex.FileBrowser
{
    public enum SystemImageListSize
    {
        ExtraLargeIcons = 2     // SHIL_EXTRALARGE
    }

    /// <summary>
    /// 系統圖示清單 (shell 的 IImageList).
    /// </summary>
    public class SystemImageList : IDisposable
    {
        private static Guid IID_IImageList = new Guid("46EB5926-582E-4017-9FDF-E8998DAA0950");
        private IntPtr hImageList;

        [DllImport("shell32.dll")]
        private static extern int SHGetImageList(int iImageList, ref Guid riid, out IntPtr ppv);

        public SystemImageList(SystemImageListSize size)
        {
            Marshal.ThrowExceptionForHR(SHGetImageList((int)size, ref IID_IImageList, out hImageList));
        }

        public IntPtr Handle
        {
            get { return hImageList; }
        }

        public int IconIndex(String path)
        {
            return IconIndex(path, false);
        }

        /// <summary>
        /// 取得檔案在系統圖示清單的索引; forceLoadFromDisk 為 false 時只依檔名與屬性.
        /// </summary>
        public int IconIndex(String path, bool forceLoadFromDisk)
        {
            ShellAPI.SHGFI flags = ShellAPI.SHGFI.SYSICONINDEX;
            if (!forceLoadFromDisk)
                flags |= ShellAPI.SHGFI.USEFILEATTRIBUTES;
            ShellAPI.FILE_ATTRIBUTE attributes = Directory.Exists(path) ? ShellAPI.FILE_ATTRIBUTE.DIRECTORY : ShellAPI.FILE_ATTRIBUTE.NORMAL;
            ShellAPI.SHFILEINFO sfi = new ShellAPI.SHFILEINFO();
            ShellAPI.SHGetFileInfo(path, attributes, ref sfi, ShellAPI.cbFileInfo, flags);
            return sfi.iIcon;
        }

        public void Dispose()
        {
            if (hImageList != IntPtr.Zero)
            {
                Marshal.Release(hImageList);
                hImageList = IntPtr.Zero;
            }
        }
    }

    public static class SystemImageListHelper
    {
        private const int LVM_SETIMAGELIST = 0x1003;
        private const int LVSIL_NORMAL = 0;
        private const int LVSIL_STATE = 2;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        public static void SetListViewImageList(ListView listView, SystemImageList imageList, bool forStateImages)
        {
            SendMessage(listView.Handle, LVM_SETIMAGELIST, (IntPtr)(forStateImages ? LVSIL_STATE : LVSIL_NORMAL), imageList.Handle);
        }
    }
}
