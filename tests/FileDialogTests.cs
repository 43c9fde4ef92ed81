/*
 * Drives HMI.FileDialog as a shown form, reaching its private controls through reflection. It
 * checks that picking a file closes the dialog with OK and fills path and fileName, and that the
 * close button cancels and disposes it.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FileDialog = HMI.FileDialog;
using Xunit;

namespace GLToolbar.Tests
{
    public class FileDialogTests
    {
        static FileDialog Show()
        {
            FileDialog dialog = new FileDialog(".exe|.bat");
            dialog.Show();
            // Pumps pending window messages so the form finishes showing before its position is
            // checked.
            Application.DoEvents();
            Assert.Equal(0, dialog.Top);
            return dialog;
        }

        static object Field(object owner, string name)
        {
            // When no private instance field has that name, GetField returns null and the call
            // throws, failing the test.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void ChoosingAFileClosesWithItsPathAndName()
        {
            string file = Path.GetTempPath() + "Tools\\Setup.EXE";   // a Windows path's last part, one file name here
            File.WriteAllText(file, "");
            FileDialog dialog = Show();
            FileBrowserTests.Click((Control)Field(dialog, "fbMain"), "lvFile", file);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(file, dialog.path);
            // The expected name is lower case, with the extension dropped.
            Assert.Equal("setup", dialog.fileName);
            Assert.False(dialog.Visible);
        }

        [Fact]
        public void CloseButtonCancels()
        {
            FileDialog dialog = Show();
            ((Button)Field(dialog, "btnClose")).PerformClick();
            Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
            Assert.True(dialog.IsDisposed);
        }
    }
}
