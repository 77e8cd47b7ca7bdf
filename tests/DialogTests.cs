/*
 * Drives three small dialogs through their private handlers and checks what they leave in Options,
 * in the files and in the main window. The options and camera-number dialogs are never shown;
 * their handlers are called by reflection. The info test opens the main window, so it runs in a
 * process of its own and reads the box's labels before closing it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rainbow_Configurator.Tests
{
    public class DialogTests
    {
        [Fact]
        public void OptionsDialogSavesWhatWasTyped()
        {
            // A fresh folder holding a six-byte MACList, because the MAC is written to MACList
            // only when that file already exists.
            string dir = Path.Combine(Path.GetTempPath(), "rc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "MACList"), new byte[6]);
            var files = new Files(dir);
            // Options is static and shared by all tests, so it is reset before the dialog loads
            // its values.
            Options.DefaultOptions();

            var f = new frmOpzioni();
            f.FileManager = files;
            Ui.Call(f, "frmOpzioni_Load");
            Ui.Control<TextBox>(f, "txtMAC").Text = "CC:C8:D7:00:00:20";
            Ui.Control<TextBox>(f, "txtBroadcast").Text = "127.255.255.255";
            Ui.Control<NumericUpDown>(f, "numPort").Value = 3;
            var interfaces = Ui.Control<ComboBox>(f, "cbInterface");
            // The loopback interface is chosen by its name, so the test does not depend on its
            // position in the list.
            interfaces.SelectedIndex = interfaces.Items.IndexOf("lo");
            Ui.Call(f, "btnOK_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            // Options is reset and then reloaded from disk, so the checks below read what was
            // saved and not what is still held in memory.
            Options.DefaultOptions();
            files.LoadOptions();
            Assert.Equal("CC:C8:D7:00:00:20", Options.MACValue);
            Assert.Equal("127.255.255.255", Options.BroadcastValue);
            Assert.Equal(3, Options.PortNumber);
            Assert.Equal("lo", Options.sInterface);
            // The typed text becomes six bytes in MACList, one byte per hex pair.
            Assert.Equal(new byte[] { 0xCC, 0xC8, 0xD7, 0, 0, 0x20 }, files.ReadLastMACFile());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CameraNumDialogSetsTheCameraLessOne()
        {
            var fm = new frmMain();
            var f = new frmCameraNum();
            f.FM = fm;
            Ui.Control<NumericUpDown>(f, "numCameraNum").Value = 3;
            Ui.Call(f, "btnOK_Click");
            // The dialog's value is one-based and CameraNum is zero-based: 3 becomes 2.
            Assert.Equal(2, fm.CameraNum);
        }

        [Fact]
        public void InfoShowsTheProductNameAndVersion()
        {
            if (InProgram.Run(this)) return;
            string[] shown = null;
            // This step copies every label's text from the info box, then closes it with OK.
            var boxes = new Dialogs(f =>
            {
                shown = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                f.DialogResult = DialogResult.OK;
            });
            Ui.Call(InProgram.Start(), "btnInfo_Click");
            Assert.Contains(Application.ProductName, shown);
            Assert.Contains("Version " + Application.ProductVersion, shown);
        }
    }
}
