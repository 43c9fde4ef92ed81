using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvteNex.FileBrowser;
using Xunit;

namespace GLToolbar.Tests
{
    public class FileBrowserTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // Adds an item for the path to one of the browser's lists, selects it and clicks it.
        internal static void Click(Control browser, string list, string path)
        {
            // The lists and their click handlers are private, so both are reached by reflection.
            ListView view = (ListView)typeof(FileBrowser).GetField(list, Private).GetValue(browser);
            // The item is added directly, so the path never needs to appear in the browser's own
            // listing.
            ListViewItem item = view.Items.Add(Path.GetFileName(path));
            item.Tag = path;
            item.Selected = true;
            typeof(FileBrowser).GetMethod(list + "_Click", Private).Invoke(browser, new object[] { view, EventArgs.Empty });
        }

        /// <summary>
        /// Returns null when the subscribed event was never raised.
        /// </summary>
        static string Selected(Action<FileBrowser, Action<FileBrowserEventArgs>> subscribe, string list, string path)
        {
            string selected = null;
            using (FileBrowser browser = new FileBrowser())
            {
                subscribe(browser, e => selected = e.SelectedFile);
                Click(browser, list, path);
            }
            return selected;
        }

        [Fact]
        public void ListsTheFixedDrives()
        {
            using (FileBrowser browser = new FileBrowser())
            {
                ListView drives = (ListView)typeof(FileBrowser).GetField("lvDrives", Private).GetValue(browser);
                // The drive tag is compared as a path. On this host the only fixed drive is the
                // root "/".
                Assert.Contains(drives.Items.Cast<ListViewItem>(), item => (string)item.Tag == "/");
            }
        }

        [Fact]
        public void FileClickRaisesSelectFile()
        {
            string file = Path.GetTempFileName();
            Assert.Equal(file, Selected((b, h) => b.SelectFile += (s, e) => h(e), "lvFile", file));
        }

        [Fact]
        public void FolderClickRaisesSelectDirectory()
        {
            string folder = Path.GetTempPath();
            Assert.Equal(folder, Selected((b, h) => b.SelectDirectory += (s, e) => h(e), "lvDrives", folder));
            // A folder click raises SelectDirectory only, never SelectFile.
            Assert.Null(Selected((b, h) => b.SelectFile += (s, e) => h(e), "lvDrives", folder));
        }

        static Type Component
        {
            get { return typeof(FileBrowser).Assembly.GetType("HMI.Class_Component"); }
        }

        [Fact]
        public void ScaleByPercentScalesTheImage()
        {
            Bitmap image = new Bitmap(40, 20);
            image.SetResolution(96, 96);
            Image scaled = (Image)Component.GetMethod("ScaleByPercent").Invoke(null, new object[] { image, 50f });
            // At 50%, a 40×20 image becomes 20×10.
            Assert.Equal(new Size(20, 10), scaled.Size);
        }

        [Fact]
        public void InitFontLoadsTheFontBesideTheProgram()
        {
            string font = Application.StartupPath + "\\font\\Segoe UI Semibold.ttf";
            // With the font file removed first, InitFont has to report false.
            File.Delete(font);
            Assert.False((bool)Component.GetMethod("InitFont").Invoke(null, null));
            // A different font is copied under the expected file name. The family reported is
            // therefore the one stored inside the file.
            File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", font);
            try
            {
                Assert.True((bool)Component.GetMethod("InitFont").Invoke(null, null));
                Font set = (Font)Component.GetMethod("SetFont").Invoke(null, new object[] { 9f });
                Assert.Equal("DejaVu Sans", set.FontFamily.Name);
                Assert.Equal(9f, set.Size);

                ((IDisposable)Activator.CreateInstance(Component, true)).Dispose();
                // Disposing an instance clears the static UseFont flag.
                Assert.False((bool)Component.GetField("UseFont").GetValue(null));
            }
            finally
            {
                // Deleting the font again leaves later runs without it.
                File.Delete(font);
            }
        }
    }
}
