/*
 * A WinForms user control that shows ready fixed drives on the left and, for the chosen folder,
 * its subfolders and the files whose extension passes FilterExt on the right. Clicking either
 * list, or calling ShowDir, sets currPath from the item's Tag and raises SelectFile or
 * SelectDirectory. For anything that is not an existing file it then calls ListFiles, which
 * rebuilds the file list through the Windows shell interfaces. Each file row first gets an icon
 * index from SHGetFileInfo; a background thread then asks m_ImageList for an index per path and
 * posts the results back to the UI thread with BeginInvoke. The state these steps share is
 * currPath, the two image lists and the iconThread/isThreadWorking pair, which doClose and each
 * new listing use to stop an earlier icon thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

using EvteNex.FileBrowser.Properties;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;

using HMI;
namespace EvteNex.FileBrowser
{
    public partial class FileBrowser : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 當選擇檔案時引發的事件.
        /// </summary>
        public delegate void SelectFileEvent(object sender, FileBrowserEventArgs e);
        /// <summary>
        /// 當選擇目錄時引發的事件.
        /// </summary>
        public delegate void SelectDirEvent(object sender, FileBrowserEventArgs e);
        /// <summary>
        /// Raised with the full path held in the item's Tag; SelectFile leaves the listing
        /// unchanged, while SelectDirectory is followed by ListFiles for that folder.
        /// </summary>
        public event SelectFileEvent SelectFile;
        public event SelectDirEvent SelectDirectory;

        /// <summary>
        /// 當前瀏覽的路徑.
        /// </summary>
        public String CurrentPath
        {
            get { return currPath; }
        }
        /// <summary>
        /// Pipe-separated extensions, compared exactly against the lowercased extension with its
        /// dot, so entries must be lowercase, e.g. ".exe|.bat"; an empty entry, as in ".exe|", also
        /// admits files with no extension.
        /// </summary>
        private String strFilterExt = ".exe";
        [Category("Misc"), Browsable(true)]
        public string FilterExt
        {
            get
            {
                return strFilterExt;
            }
            set
            {
                strFilterExt = value;
                // Reapplies the filter at once when a folder is shown; the rebuild runs on the
                // caller's thread, and a path the shell cannot parse throws out of this setter.
                if (currPath != "")
                {
                    PopulateFilesByShell(currPath);
                }
            }
        }

        private bool _enableBkWorker;
        [Browsable(true),Category("Misc")]
        public bool EnableBackgroundWorker
        {
            get
            {
                return _enableBkWorker;
            }
            set
            {
                _enableBkWorker = value;
            }
        }

        /// <summary>
        /// 釋放記憶體.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Fonts and image lists are released only when disposing and the designer container
            // exists.
            if (disposing && (components != null))
            {
                // The up row's font is created by CreateGoUpFolder for each listing and is
                // reachable only through upItem.
                if (upItem != null && upItem.Font != null)
                {
                    upItem.Font.Dispose();
                    upItem.Font = null;
                }
                if (font15 != null)
                {
                    font15.Dispose();
                    font15 = null;
                }
                if (font9 != null)
                {
                    font9.Dispose();
                    font9 = null;
                }
                if (m_ImageList != null) m_ImageList.Dispose();
                if (m_ImageListDrive != null) m_ImageListDrive.Dispose();
                components.Dispose();

            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 激發 SelectFile事件.
        /// </summary>
        /// <param name="vFile"></param>
        protected virtual void FireSelectFileEvent(String vFile)
        {
            // Nothing happens when no handler is attached.
            if (SelectFile != null)
            {
                SelectFile.Invoke(this, new FileBrowserEventArgs(vFile));
            }
        }
        /// <summary>
        /// 激發 SelectDirectory事件.
        /// </summary>
        /// <param name="vDirectory"></param>
        protected virtual void FireSelectDirEvent(String vDirectory)
        {
            if (SelectDirectory != null)
            {
                SelectDirectory.Invoke(this, new FileBrowserEventArgs(vDirectory));
            }
        }

        #region 標題列的全域變數.

        /// <summary>
        /// Index of the folder icon the constructor appends to m_ImageList, used for the "..." row;
        /// -1 until then.
        /// </summary>
        int upIconIdx = -1;
        /// <summary>
        /// An empty string means nothing has been chosen yet; FilterExt and ListFiles skip
        /// repopulating in that case.
        /// </summary>
        private String currPath = "";

        private static Hashtable imageTable;
        private SystemImageList m_ImageList;
        private SystemImageList m_ImageListDrive;
        private ListViewItem upItem;
        /// <summary>
        /// Fonts built from the private font collection on each listing when
        /// Class_Component.InitFont succeeds, and disposed in Dispose.
        /// </summary>
        private Font font15;
        private Font font9;
        #endregion

        /// <summary>
        /// 建構子.
        /// </summary>
        public FileBrowser()
        {
            InitializeComponent();
            font15 = null;
            font9 = null;
            upItem = null;

            imageTable = new Hashtable();
            // Each ListView gets its own extra-large SystemImageList; every ImageIndex set later
            // refers to these lists.
            m_ImageList = new SystemImageList(SystemImageListSize.ExtraLargeIcons);
            m_ImageListDrive = new SystemImageList(SystemImageListSize.ExtraLargeIcons);

            SystemImageListHelper.SetListViewImageList(lvDrives, m_ImageListDrive, false);
            SystemImageListHelper.SetListViewImageList(lvFile, m_ImageList, false);

            // add a folder icon into the image list
            IntPtr icon = Resources.Normal_folder.GetHicon();
            // Passing -1 to ImageList_ReplaceIcon appends the icon and returns its new index; the
            // image list keeps its own copy, so the HICON from GetHicon is destroyed right after.
            upIconIdx = ShellAPI.ImageList_ReplaceIcon(m_ImageList.Handle,
                                                    -1, icon);
            ShellAPI.DestroyIcon(icon);
            // Drives are listed during construction, so lvDrives is already filled when ShowDir or
            // a click reads it.
            PopulateDrives();
        }

        /// <summary>
        /// Set true when an icon thread starts; cleared to make FetchIcon stop after the icon it is
        /// currently fetching.
        /// </summary>
        private bool isThreadWorking = false;
        private Thread iconThread;
        public void doClose()
        {
            // The flag lets FetchIcon leave its loop at its next check; Abort ends the thread
            // otherwise.
            if (iconThread != null && iconThread.IsAlive)
            {
                isThreadWorking = false;
                iconThread.Abort();
                iconThread = null;
            }
        }

        private void CreateGoUpFolder(String path)
        {
            // GetDirectoryName returns null for a root such as "C:\", so no up row appears at
            // drive level; for "C:\tools" the row's Tag is "C:\".
            String parent = Path.GetDirectoryName(path);
            if (String.IsNullOrEmpty(parent))
                return;
            // The previous up row's font is disposed before a new row replaces it.
            if (upItem != null)
                upItem.Font.Dispose();
            upItem = new ListViewItem("...");
            upItem.Font = new Font(FontFamily.GenericMonospace, 12, System.Drawing.FontStyle.Bold);
            upItem.ImageIndex = upIconIdx;
            // A click on this row reaches the Directory.Exists branch of lvFile_Click with the
            // parent path, which moves the listing one level up.
            upItem.Tag = parent;
            lvFile.Items.Add(upItem);
        }
        /// <summary>
        /// 顯示詳細的目錄結構.
        /// </summary>
        public void ShowDir()
        {
            // Selects the first drive and takes its root as the path; with no drives, the
            // SelectedItems[0] access below throws and the error only goes to the console.
            if (lvDrives.Items.Count > 0)
            {
                lvDrives.Items[0].Selected = true;
                currPath = (String)lvDrives.SelectedItems[0].Tag;
            }
            try
            {
                // A drive root is not a file but passes Directory.Exists, so this normally raises
                // SelectDirectory and lists the drive.
                if (File.Exists(lvDrives.SelectedItems[0].Tag.ToString()))
                {
                    currPath = (String)lvDrives.SelectedItems[0].Tag;
                    FireSelectFileEvent(currPath);
                }
                else if (Directory.Exists(lvDrives.SelectedItems[0].Tag.ToString()))
                {
                    currPath = (String)lvDrives.SelectedItems[0].Tag;
                    FireSelectDirEvent(currPath);
                    ListFiles();
                }
                else
                {
                    // A path that is neither an existing file nor a folder is still listed; if the
                    // shell cannot parse it, the exception is caught below.
                    currPath = (String)lvDrives.SelectedItems[0].Tag;
                    ListFiles();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private void PopulateDrives()
        {
            ListViewItem itemAdd;
            DriveInfo[] Drives = DriveInfo.GetDrives();
            lvDrives.Items.Clear();
            foreach (DriveInfo Dr in Drives)
            {
                // Removable, network and optical drives are skipped, as are drives that are not
                // ready; Tag holds the root name, e.g. "C:\".
                if (Dr.IsReady == true && Dr.DriveType == DriveType.Fixed)
                {
                    itemAdd = new ListViewItem();
                    itemAdd.Text = Dr.Name;
                    itemAdd.ImageIndex = m_ImageListDrive.IconIndex(Dr.Name);
                    itemAdd.Tag = Dr.Name;
                    lvDrives.Items.Add(itemAdd);
                }
            }
        }

        /// <summary>
        /// 取得檔案名稱.
        /// </summary>
        /// <param name="l_strPath"></param>
        /// <returns></returns>
        private String GetNameFromPath(String l_strPath)
        {
            String ReturnString = "";
            String NewString = "";
            int i;
            // Walks backwards from the end, collecting characters until the last backslash, then
            // reverses them: "C:\tools\a.exe" gives "exe.a" and then "a.exe"; a path with no
            // backslash is returned whole.
            for (i = l_strPath.Length - 1; i >= 0; i--)
            {
                if (l_strPath[i] == '\\') break;
                ReturnString = ReturnString + l_strPath[i];
            }
            for (i = ReturnString.Length - 1; i >= 0; i--)
                NewString = NewString + ReturnString[i];

            return (NewString);
        }

        /// <summary>
        /// 檢查檔名是否合法.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        private bool IsValidExtention(String ext)
        {
            // Returns true only on an exact, case-sensitive match with one entry; the caller
            // lowercases the extension first.
            String[] ExtArray = strFilterExt.Split('|');
            foreach (String val in ExtArray)
            {
                if (val == ext)
                {
                    return true;
                }
            }
            return false;
        }


        //用windows的API來實現讀取檔案,效能較C#自帶的fast
        private void PopulateFilesByShell(String sPath)
        {

            int iDirCount = 0;
            int iFileCount = 0;

            IntPtr m_pShellFolder;

            // Resolves sPath to an IShellFolder: the desktop folder parses the path into a PIDL
            // and BindToObject opens that folder, after which the PIDL and the desktop pointer are
            // released; a failing HRESULT throws here before the list is touched.
            IShellFolder ishellfolder = ShellAPI.GetDesktopFolder(out m_pShellFolder);
            IShellFolder ishellParentFolder;

            IntPtr m_pDirId = IntPtr.Zero;
            uint iEaten = 0;
            ShellAPI.SFGAO flags = new ShellAPI.SFGAO();

            Marshal.ThrowExceptionForHR(ishellfolder.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, sPath, ref iEaten, out m_pDirId, ref flags));
            Marshal.ThrowExceptionForHR(ishellfolder.BindToObject(m_pDirId, IntPtr.Zero, ref ShellAPI.IID_IShellFolder, out ishellParentFolder));
            Marshal.FreeCoTaskMem(m_pDirId);
            Marshal.Release(m_pShellFolder);

            ArrayList aryFileName = new ArrayList();
            ShellAPI.SHCONTF dirEnumFlags = ShellAPI.SHCONTF.FOLDERS;
            ShellAPI.SHCONTF fileEnumFlags = ShellAPI.SHCONTF.NONFOLDERS;

            // change the cursor to the Hourglass cursor
            Cursor.Current = Cursors.WaitCursor;
            lblStatus.Text = "Loading Info";
            // Begin updating
            lvFile.BeginUpdate();
            // clear the file list
            lvFile.Items.Clear();
            lvFile.Refresh();
            lblPath.Text = currPath;

            // Fonts are rebuilt from the private collection on every listing when it loads; if it
            // fails to load, the designer fonts stay.
            if (Class_Component.InitFont())
            {
                font15 = Class_Component.SetFont(15.75F);
                lblMsg.Font = font15;
                lblStatus.Font = font15;
                lblPath.Font = font15;

                font9 = Class_Component.SetFont(9F);
                lvFile.Font = font9;
                lvDrives.Font = font9;
            }
            // The up row, when present, is item 0, ahead of all folders and files.
            CreateGoUpFolder(sPath);
            int iStart = lvFile.Items.Count;
            IntPtr ptrEnum = IntPtr.Zero;
            // Folders come first, in enumeration order, with their display name and icon index
            // from SHGetFileInfo on the child PIDL.
            if (ishellParentFolder.EnumObjects(IntPtr.Zero, dirEnumFlags, out ptrEnum) == 0)
            {
                IEnumIDList ienumidlist = (IEnumIDList)Marshal.GetTypedObjectForIUnknown(ptrEnum,
                                                typeof(IEnumIDList));
                // The raw enumerator pointer is released once the runtime wrapper holds its own
                // reference.
                Marshal.Release(ptrEnum);
                IntPtr item;
                int iItemReturned;
                // Next returns 0 with one item per call; the loop ends on any other result or when
                // no item comes back.
                while (ienumidlist.Next(1, out item, out iItemReturned) == 0 && iItemReturned == 1)
                {
                    ShellAPI.SHFILEINFO sfi = new ShellAPI.SHFILEINFO();
                    ShellAPI.SHGetFileInfo(item, 0, ref sfi,
                                    ShellAPI.cbFileInfo, ShellAPI.SHGFI.DISPLAYNAME |
                                    ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.TYPENAME);
                    // Tag holds the full path, which the click handlers test with File.Exists and
                    // Directory.Exists.
                    String path = ShellAPI.GetFullPathByIShell(ishellParentFolder, item);

                    ListViewItem thisItem = new ListViewItem();
                    thisItem.Text = sfi.szDisplayName; // get the name
                    thisItem.ImageIndex = sfi.iIcon; // get the icon index
                    thisItem.Tag = path;
                    lvFile.Items.Add(thisItem);

                    // Each child PIDL is freed once its row is built.
                    Marshal.FreeCoTaskMem(item);
                    iDirCount++;
                }
            }

            // iStart becomes the index of the first file row, which FetchIcon adds to each path's
            // position in aryFileName.
            iStart = lvFile.Items.Count;
            // Enum all non-folder Items
            if (ishellParentFolder.EnumObjects(IntPtr.Zero,
                    fileEnumFlags, out ptrEnum) == 0)
            {
                IEnumIDList ienumidlist = (IEnumIDList)Marshal.GetTypedObjectForIUnknown(ptrEnum,
                                                typeof(IEnumIDList));
                Marshal.Release(ptrEnum);
                IntPtr item;
                int iItemReturned;
                while (ienumidlist.Next(1, out item, out iItemReturned) == 0 && iItemReturned == 1)
                {
                    ShellAPI.SHFILEINFO sfi = new ShellAPI.SHFILEINFO();
                    IntPtr realItem;
                    // The PIDL from SHGetRealIDL is used for the path and icon lookup; both it and
                    // the enumerated PIDL are freed on every path through the loop.
                    ShellAPI.SHGetRealIDL(ishellParentFolder, item, out realItem);

                    String path = ShellAPI.GetFullPathByIShell(ishellParentFolder, realItem);

                    String extName = Path.GetExtension(path);


                    // 過濾檔名
                    if (!IsValidExtention(extName.ToLower()))
                    {
                        Marshal.FreeCoTaskMem(realItem);
                        Marshal.FreeCoTaskMem(item);
                        continue;
                    }

                    ShellAPI.SHGetFileInfo(realItem, ShellAPI.FILE_ATTRIBUTE.NORMAL, ref sfi,
                                ShellAPI.cbFileInfo, ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SYSICONINDEX);

                    ListViewItem thisItem = new ListViewItem();
                    thisItem.Text = GetNameFromPath(path);
                    thisItem.ImageIndex = sfi.iIcon;                 // get the icon index
                    thisItem.Tag = path;
                    // aryFileName and the file rows grow together in the same order, so position i
                    // here matches row iStart + i.
                    aryFileName.Add(path);
                    lvFile.Items.Add(thisItem);
                    Marshal.FreeCoTaskMem(realItem);
                    Marshal.FreeCoTaskMem(item);
                    iFileCount++;
                }
            }

            // e.g. 3 folders and 5 shown files give " 3 Directories 5 Files"; the up row is not
            // counted.
            if (iDirCount > 0 || iFileCount > 0)
                lblMsg.Text = " " + iDirCount + " Directories " + iFileCount + " Files";
            else
                lblMsg.Text = " Has No Items";

            lvFile.EndUpdate();
            Marshal.ReleaseComObject(ishellParentFolder);
            // A background icon pass runs only when at least one file row was added; otherwise the
            // cursor and status are reset here.
            if (lvFile.Items.Count > iStart)
            {
                lblStatus.Text = " Fetching icon ...";
                // An icon thread from an earlier listing is stopped first so it cannot keep
                // writing into the new rows.
                if (iconThread != null && iconThread.IsAlive)
                {
                    isThreadWorking = false;
                    iconThread.Abort();
                    iconThread = null;
                }
                isThreadWorking = true;
                iconThread = new Thread(FetchIcon);
                // As a background thread it does not keep the process alive on exit.
                iconThread.IsBackground = true;
                // Arguments are passed as an object array: the index of the first file row and the
                // list of file paths.
                iconThread.Start(new Object[] { iStart, aryFileName });
            }
            else
            {
                Cursor.Current = Cursors.Default;
                lblStatus.Text = " Ready";
            }
        }

        /// <summary>
        /// Runs on the icon thread: for each listed file it gets an index from m_ImageList, posts
        /// an update to the UI thread for every nonzero index, and finally posts " Ready".
        /// </summary>
        private void FetchIcon(object o)
        {
            int iStart = (int)((Object[])o)[0];
            String[] paths = (String[])((ArrayList)((Object[])o)[1]).ToArray(typeof(String));

            for(int i=0;i<paths.Length;i++)
            {
                string path = paths[i];
                int imgidx = m_ImageList.IconIndex(path, true);
                int idx = i + iStart;
                // Checked after each lookup, so a cleared flag stops the loop before that result
                // is posted.
                if (!isThreadWorking) break;
                if (imgidx != 0)
                {
                    // ListView items may be changed only on the UI thread, hence BeginInvoke.
                    this.BeginInvoke(new MethodInvoker(() =>
                        {
                            try
                            {
                                // The Tag check keeps an icon off a row whose listing was replaced
                                // after this thread started; an index past the new list's end
                                // throws and is swallowed.
                                if ((String)lvFile.Items[idx].Tag == path)
                                    lvFile.Items[idx].ImageIndex = imgidx;
                            }
                            catch (Exception)
                            {

                            }
                        }));
                }
            }

            this.BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        lblStatus.Text = " Ready";
                    }
                    catch(Exception)
                    {

                    }
                }));
        }
        /// <summary>
        /// 單擊列出可操作檔案.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvDrives_Click(object sender, EventArgs e)
        {
            // Same branching as ShowDir but for the clicked drive; errors, including a click with
            // nothing selected, go to the console.
            try
            {
                if (File.Exists(lvDrives.SelectedItems[0].Tag.ToString()))
                {
                    currPath = (String)lvDrives.SelectedItems[0].Tag;
                    FireSelectFileEvent(currPath);
                }
                else if (Directory.Exists(lvDrives.SelectedItems[0].Tag.ToString()))
                {
                    currPath = (String)lvDrives.SelectedItems[0].Tag;
                    FireSelectDirEvent(currPath);
                    ListFiles();
                }
                else
                {
                    currPath = (String)lvDrives.SelectedItems[0].Tag;
                    ListFiles();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// 列出檔案名.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvFile_Click(object sender, EventArgs e)
        {
            // Opening a folder row or the up row reloads the list, while a file row only raises
            // SelectFile; errors are shown in a message box.
            try
            {
                if (File.Exists(lvFile.SelectedItems[0].Tag.ToString()))
                {
                    currPath = (String)lvFile.SelectedItems[0].Tag;
                    FireSelectFileEvent(currPath);
                }
                else if (Directory.Exists(lvFile.SelectedItems[0].Tag.ToString()))
                {
                    currPath = (String)lvFile.SelectedItems[0].Tag;
                    FireSelectDirEvent(currPath);
                    ListFiles();
                }
                else
                {
                    currPath = (String)lvFile.SelectedItems[0].Tag;
                    ListFiles();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 列出檔案名.
        /// </summary>
        public void ListFiles()
        {
            // Does nothing until a path has been chosen.
            if (!String.IsNullOrEmpty(currPath))
                PopulateFilesByShell(currPath);
        }

        private void FileBrowser_Paint(object sender, PaintEventArgs e)
        {
            // Draws a solid border around the control in the same light gray the labels use as
            // background.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.FromArgb(235, 235, 235), ButtonBorderStyle.Solid);
        }
    }
}
