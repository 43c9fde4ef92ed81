using System;
using System.Windows.Forms;

namespace HMI
{
    static class Program
    {
        /// <summary>
        /// GLToolbar: the Self-Diagnosis dialog; with a file-type filter (".exe", ".exe|.bat") the file dialog.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ECHelper helper = new ECHelper();
            bool IAG = helper.IsLmsensorReady();   // IAG driver, else SUSI EAPI
            if (args.Length > 0)
            {
                FileDialog dialog = new FileDialog(args[0]);
                if (dialog.ShowDialog() == DialogResult.OK)
                    Console.WriteLine(dialog.path);
            }
            else
            {
                new HWMData(IAG ? helper : null);
                Application.Run(new SelfDiagDialog(IAG));
            }
            helper.CloseECDevice();
        }
    }
}
