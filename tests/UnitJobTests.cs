using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Rainbow_Configurator.Tests
{
    /// <summary>
    /// The main window's jobs against the stand-in units on 127.0.0.2 and 127.0.0.3.
    /// </summary>
    public class UnitJobTests
    {
        [Fact]
        public void SearchListsBothUnits()
        {
            if (InProgram.Run(this, units: true)) return;
            var list = InProgram.Search(InProgram.Start());

            // Unit k appears as 127.0.0.(k+1), with a MAC of twelve hex digits without separators
            // and a name padded with NULs.
            Assert.Equal(2, list.Items.Count);
            for (int k = 1; k <= 2; k++)
            {
                ListViewItem row = list.Items[k - 1];
                Assert.Equal("127.0.0." + (k + 1), row.Text);
                Assert.Equal("CCC8D700000" + k, row.SubItems[1].Text);
                Assert.Equal("Rainbow Field " + k, row.SubItems[2].Text.TrimEnd('\0'));
                Assert.Equal("1.23", row.SubItems[3].Text);
            }
        }

        [Fact]
        public void ResetDefaultFalseWhereNoneAnswersThenTrueAgainstTheUnitSelected()
        {
            if (InProgram.Run(this, units: true)) return;
            // The thread reads one byte at a time until it receives byte 13 or the peer closes,
            // then stops listening, so the one login line is taken and the connection is dropped.
            frmMain fm = InProgram.Start();
            // 127.0.0.4 answers the search, takes no frames, and drops its console after a login.
            var console = new TcpListener(IPAddress.Parse("127.0.0.4"), 65529);
            console.Start();
            new Thread(() =>
            {
                var b = new byte[1];
                using (Socket c = console.AcceptSocket())
                    while (c.Receive(b) == 1 && b[0] != 13) { }
                console.Stop();
            }) { IsBackground = true }.Start();
            Answer(Reply(0x34, "Offline", 4));
            ListView list = InProgram.Search(fm);
            ListViewItem offline = list.Items.Cast<ListViewItem>().Single(i => i.Text == "127.0.0.4");
            ListViewItem unit = list.Items.Cast<ListViewItem>().Single(i => i.Text == "127.0.0.3");
            // Four answers are queued, one for each box in the order the calls below open them.
            // Seen records each box's text as it is answered.
            var boxes = new Dialogs(Dialogs.Press(DialogResult.OK), Dialogs.Type("txtPassword", "rainbow"), Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.OK));

            offline.Selected = true;
            // The address with no unit behind it gives false, and the unit gives true.
            Assert.False((bool)Ui.Call(fm, "SendResetDefault"));
            offline.Selected = false;
            unit.Selected = true;
            Assert.True((bool)Ui.Call(fm, "SendResetDefault"));

            unit.Selected = false;
            offline.Selected = true;
            Ui.Call(fm, "btnReset_Click");
            offline.Selected = false;
            unit.Selected = true;
            // The unit still accepts a reset after the failed attempt against the other address.
            Assert.True((bool)Ui.Call(fm, "SendResetDefault"));
            Assert.Equal(new[] { "Impossible to connecto to the RainbowField", "Password", "Invalid Password!" }, boxes.Seen);
        }

        [Fact]
        public void CameraSettingsComeBackFromTheUnitUnchanged()
        {
            if (InProgram.Run(this, units: true)) return;
            frmMain fm = InProgram.Start();
            InProgram.Search(fm, select: 0);
            // The values differ for each camera, include an empty user name and the sensor values
            // 65535 and 0, and use brand 2, so any mix-up or truncation shows after the round
            // trip.
            for (byte n = 0; n < 4; n++)
            {
                CameraParam c = fm.cameraParameter[n];
                c.Url = "/snap" + n + ".jpg";
                c.IPAddress = "10.0.0." + (n + 10);
                c.Username = n == 2 ? "" : "user" + n;
                c.Password = "pw" + n;
                c.IPPort = 8080 + n;
                c.FrameDimension = n;
                c.Sensors = new ushort[] { n, 80, 65535, (ushort)(n + 1) };
                c.CameraBrand = 2;
                c.CameraModel = (ushort)(3 + n);
            }
            Assert.True((bool)Ui.Call(fm, "SetCameras"));

            for (byte n = 0; n < 4; n++)
                fm.cameraParameter[n] = new CameraParam(n);
            Assert.True((bool)Ui.Call(fm, "RequestCameras"));
            for (byte n = 0; n < 4; n++)
            {
                CameraParam c = fm.cameraParameter[n];
                Assert.Equal("/snap" + n + ".jpg", c.Url);
                Assert.Equal("10.0.0." + (n + 10), c.IPAddress);
                Assert.Equal(n == 2 ? "" : "user" + n, c.Username);
                Assert.Equal("pw" + n, c.Password);
                Assert.Equal(8080 + n, c.IPPort);
                Assert.Equal(n, c.FrameDimension);
                Assert.Equal(new ushort[] { n, 80, 65535, (ushort)(n + 1) }, c.Sensors);
                Assert.Equal(2, c.CameraBrand);
                Assert.Equal(3 + n, c.CameraModel);
            }
        }

        [Fact]
        public void TestImageAsksThePickedCamera()
        {
            string output;
            if (InProgram.Run(this, out output, units: true))
            {
                // CameraNum is zero-based, so the 2 set below reaches unit 2 as camera 3.
                Assert.Contains("unit 2: image requested from camera 3", output);
                return;
            }
            frmMain fm = InProgram.Start();
            InProgram.Search(fm, select: 1);
            fm.CameraNum = 2;
            Assert.True((bool)Ui.Call(fm, "SendImageRequest"));
        }

        [Fact]
        public void InitializeSetsTheMACWritesTheRowAndAdvancesTheMAC()
        {
            if (InProgram.Run(this, units: true)) return;
            string csv = Path.Combine(InProgram.Folder, "list.csv");
            string macList = Path.Combine(InProgram.Folder, "MACList");
            // The csv is deleted first, so its last line is the row this job writes.
            File.Delete(csv);
            // MACList ends in 0xFF, so advancing the MAC must carry: 00:10:FF becomes 00:11:00.
            File.WriteAllBytes(macList, new byte[] { 0xCC, 0xC8, 0xD7, 0x00, 0x10, 0xFF });
            frmMain fm = InProgram.Start();
            InProgram.Search(fm, select: 0);

            // The first box confirms that the MAC was set, and the second takes the note for the
            // csv row.
            var boxes = new Dialogs(Dialogs.Press(DialogResult.OK), Dialogs.Type("txtNota", "bench 7"));
            Ui.Call(fm, "btnInit_Click");

            Assert.Equal("MAC Address Set!", boxes.Seen[0]);
            Assert.EndsWith(";CC:C8:D7:00:10:FF;bench 7;", File.ReadAllLines(csv).Last());
            // MACList and the first line of opt.inf both hold the next MAC, while the unit keeps
            // the one it was given.
            Assert.Equal(new byte[] { 0xCC, 0xC8, 0xD7, 0x00, 0x11, 0x00 }, File.ReadAllBytes(macList));
            Assert.StartsWith("CC:C8:D7:00:11:00", File.ReadAllText(Path.Combine(InProgram.Folder, "opt.inf")));
            // The new search lists the unit under the MAC it took.
            Assert.Equal("CCC8D70010FF", Ui.Control<ListView>(fm, "lstElements").Items[0].SubItems[1].Text);
        }

        [Fact]
        public void TestReadsTheUnitsMACOnItsSerialLine()
        {
            // Only unit 1 is selected; the search marks row 0 as a click would.
            if (InProgram.Run(this, units: true)) return;
            frmMain fm = InProgram.Start();
            ListView list = InProgram.Search(fm, select: 0);
            Assert.True((bool)Ui.Call(fm, "SendTest"));

            // Unit 2 writes on its own line, COM2, so COM1 stays silent.
            list.Items[0].Selected = false;
            list.Items[1].Selected = true;
            Assert.False((bool)Ui.Call(fm, "SendTest"));
        }

        [Fact]
        public void RebootLogsInWithThePasswordOrSaysItIsInvalid()
        {
            string output;
            if (InProgram.Run(this, out output, units: true))
            {
                Assert.Contains("unit 2: wrong login", output);
                // Unit 1 logs in and then reboots, with no line in between; unit 2 refused the
                // wrong password.
                Assert.Contains("unit 1: login\nunit 1: $reboot", output);
                return;
            }
            frmMain fm = InProgram.Start();
            ListView list = InProgram.Search(fm, select: 1);
            var boxes = new Dialogs(Dialogs.Type("txtPassword", "nope"), Dialogs.Press(DialogResult.OK));
            Ui.Call(fm, "btnReset_Click");
            // The wrong password leads to the invalid-password box after the password box.
            Assert.Equal(new[] { "Password", "Invalid Password!" }, boxes.Seen);

            // Row 1 stays selected as well; the output check expects unit 1 to log in and reboot.
            list.Items[0].Selected = true;
            boxes = new Dialogs(Dialogs.Type("txtPassword", "rainbow"));
            Ui.Call(fm, "btnReset_Click");
            Assert.Equal(new[] { "Password" }, boxes.Seen);
        }

        [Fact]
        public void FirmwareUpdateStartsEflashWithTheUnitsAddressMACAndFile()
        {
            string output;
            // The name holds a space and the file is nine bytes, so the output line checks both
            // the whole path and its size.
            string fw = Path.Combine(InProgram.Folder, "fw 123.bin");
            string wrong = Path.Combine(InProgram.Folder, "fw215.bin");
            if (InProgram.Run(this, out output, units: true))
            {
                Assert.Contains("unit 1: login\nunit 1: $fwupgrd", output);
                // There must be exactly one flash of unit 1 among three attempts: the wrong file
                // and the cancelled password flash nothing.
                Assert.Single(output.Split('\n'), l => l.StartsWith("eflash: 127.0.0.2 CC.C8.D7.00.00.01 " + fw + " 9 bytes"));
                Assert.Contains("eflash: 127.0.0.3 CC.C8.D7.00.00.02 " + fw + " 9 bytes", output);
                Assert.DoesNotContain(wrong, output);
                return;
            }
            File.WriteAllText(fw, "fwv:123..");
            // The tag 215 starts with 2, while the units report 1.23, so this file is refused.
            File.WriteAllText(wrong, "fwv:215..");
            frmMain fm = InProgram.Start();
            ListView list = InProgram.Search(fm);

            // None selected: the address and MAC are typed in.
            var boxes = new Dialogs(Dialogs.Type("txtIPAddress", "127.0.0.3", "txtMAC", "CC.C8.D7.00.00.02"), Dialogs.Open(fw));
            Ui.Call(fm, "btnUpdateFW_Click");
            Assert.Equal(new[] { "Manual Upgrade", "Open" }, boxes.Seen);

            list.Items[0].Selected = true;
            boxes = new Dialogs(Dialogs.Open(wrong), Dialogs.Press(DialogResult.OK));
            Ui.Call(fm, "btnUpdateFW_Click");
            // The incompatibility message is the second box, after the file box.
            Assert.Equal("The selected firmware is not compatible with the hardware!", boxes.Seen[1]);

            // The password box cancelled: nothing is flashed.
            boxes = new Dialogs(Dialogs.Open(fw), Dialogs.Press(DialogResult.Cancel));
            Ui.Call(fm, "btnUpdateFW_Click");
            Assert.Equal(new[] { "Open", "Password" }, boxes.Seen);

            boxes = new Dialogs(Dialogs.Open(fw), Dialogs.Type("txtPassword", "rainbow"));
            Ui.Call(fm, "btnUpdateFW_Click");
            Assert.Equal(new[] { "Open", "Password" }, boxes.Seen);
        }

        /// <summary>
        /// Answers the search from 127.0.0.4 to 127.0.0.8 with the replies given, in turn.
        /// </summary>
        private static void Answer(params byte[][] replies)
        {
            // The socket shares the broadcast address and port 23 with other sockets on this
            // machine, so it also receives the program's search.
            var ears = new UdpClient();
            ears.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            ears.Client.Bind(new IPEndPoint(IPAddress.Parse("127.255.255.255"), 23));
            new Thread(() =>
            {
                IPEndPoint asker = null;
                // The search's sender is recorded as the address every reply goes back to.
                ears.Receive(ref asker);
                // After the program has read back its own broadcast, as the units do.
                Thread.Sleep(50);
                foreach (byte[] reply in replies)
                {
                    // Each reply goes out from the address named by its last byte, with a port the
                    // system picks, and that byte is not sent.
                    using (var from = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0." + reply[reply.Length - 1]), 0)))
                        from.Send(reply, reply.Length - 1, asker);
                }
                ears.Close();
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A discovery reply of the given length, checksum last, then the sender's last address byte.
        /// </summary>
        private static byte[] Reply(int length, string title, byte sender, byte first = 0xFE, int sent = 0, int checksumError = 0)
        {
            // The array holds at least 21 bytes, so even a short frame has room up to byte 19 and
            // for the sender byte after it.
            var r = new byte[Math.Max(length, 20) + 1];
            r[0] = first;
            r[1] = (byte)length;
            r[2] = 0x02;
            r[3] = 1;
            r[4] = sender;
            new byte[] { 0xCC, 0xC8, 0xD7, 0, 0, sender }.CopyTo(r, 9);
            r[15] = 0x7B;
            if (title != null)
                System.Text.Encoding.ASCII.GetBytes(title).CopyTo(r, 19);
            // The checksum makes the bytes of the frame sum to 0 modulo 256: if the first length−1
            // bytes sum to 0x1234, it is 0xCC, since 0x34 + 0xCC = 0x100. A checksumError of 1
            // breaks this.
            r[length - 1] = (byte)(-r.Take(length - 1).Sum(b => b) + checksumError);
            if (sent > 0)
                Array.Resize(ref r, sent + 1);
            r[r.Length - 1] = sender;
            return r;
        }

        [Fact]
        public void SearchNeedsAnInterfaceRefusesBadRepliesAndKeepsOneRowPerAddress()
        {
            if (InProgram.Run(this)) return;
            // With the interface set to "none", the search opens one box and lists nothing.
            frmMain fm = InProgram.Start(iface: "none");
            var boxes = new Dialogs(Dialogs.Press(DialogResult.OK));
            Assert.Empty(InProgram.Search(fm).Items);
            Assert.StartsWith("Network interface not set!", Assert.Single(boxes.Seen));

            Options.sInterface = "lo";
            // Reading the interface again picks up "lo" without restarting the window.
            Ui.Call(fm, "GetIpFromInterface");
            Answer(Reply(0x34, "Good", 4),
                   Reply(0x34, "Second reply", 4),
                   Reply(0x34, "Bad checksum", 5, checksumError: 1),
                   Reply(0x34, "Wrong tag", 6, first: 0xFD),
                   Reply(0x34, "Cut short", 7, sent: 20),
                   Reply(0x0A, null, 8));
            ListView list = InProgram.Search(fm);

            // Only .4 and .8 are listed, .4 once with its first reply, "Good".
            Assert.Equal(new[] { "127.0.0.4", "127.0.0.8" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(new[] { "127.0.0.4", "CCC8D7000004", "Good", "1.23" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text.TrimEnd('\0')));
            // A frame that ends after the client address leaves MAC, name and version empty.
            Assert.Equal(new[] { "127.0.0.8", "", "", "" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }
    }
}
