using System;

namespace EvteNex.FileBrowser
{
    public class FileBrowserEventArgs : EventArgs
    {
        public FileBrowserEventArgs(String selectedFile)
        {
            SelectedFile = selectedFile;
        }

        /// <summary>
        /// 選擇的檔案或目錄.
        /// </summary>
        public String SelectedFile { get; private set; }
    }
}
