/*
 * Checks Files against a fresh temporary folder for each test, created in the constructor and
 * deleted with its contents in Dispose. Options is static, so each test sets or resets the values
 * it checks before using them. Parallel test runs are turned off for the assembly, so no other
 * test changes Options in the meantime.
 */
using System;
using System.IO;
using Xunit;

namespace Rainbow_Configurator.Tests
{
    public class FilesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rc-" + Guid.NewGuid().ToString("N"));
        private readonly Files files;

        public FilesTests()
        {
            Directory.CreateDirectory(dir);
            files = new Files(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void OptionsRoundTripAndDefaultsWithoutFile()
        {
            // With no opt.inf yet, LoadOptions replaces "X" with the default MAC and the broadcast
            // address 255.255.255.255.
            Options.MACValue = "X";
            files.LoadOptions();
            Assert.Equal("CC:C8:D7:02:02:00", Options.MACValue);
            Assert.Equal("255.255.255.255", Options.BroadcastValue);

            Options.MACValue = "CC:C8:D7:00:00:10";
            Options.BroadcastValue = "127.255.255.255";
            Options.PortNumber = 7;
            Options.DBVersion = "1.2.0";
            Options.DBDate = "2026-12-01";
            Options.sInterface = "lo";
            Options.FWRuleCreated = true;
            // The values are saved, the defaults are restored, and the file is read back, so each
            // field must survive the round trip through the file.
            files.SaveOptions();
            Options.DefaultOptions();
            files.LoadOptions();

            Assert.Equal("CC:C8:D7:00:00:10", Options.MACValue);
            Assert.Equal("127.255.255.255", Options.BroadcastValue);
            Assert.Equal(7, Options.PortNumber);
            Assert.Equal("1.2.0", Options.DBVersion);
            Assert.Equal("2026-12-01", Options.DBDate);
            Assert.Equal("lo", Options.sInterface);
            Assert.True(Options.FWRuleCreated);
        }

        [Fact]
        public void ResetMACWritesTheMACListOnlyWhenItExists()
        {
            // Without a MACList, ResetMAC creates no file, and reading it returns null.
            files.ResetMAC("CC:C8:D7:02:02:00");
            Assert.Null(files.ReadLastMACFile());

            File.WriteAllBytes(Path.Combine(dir, "MACList"), new byte[6]);
            // Dash separators are accepted as well, and each pair is read as hex: "5F" becomes
            // 0x5F.
            files.ResetMAC("CC-C8-D7-12-34-5F");
            Assert.Equal(new byte[] { 0xCC, 0xC8, 0xD7, 0x12, 0x34, 0x5F }, files.ReadLastMACFile());
        }

        [Fact]
        public void UpdateMACOptionFormatsAndSaves()
        {
            Options.DefaultOptions();
            // The bytes become two-digit uppercase hex joined by colons, so 0x0A becomes "0A". The
            // value is also saved, since it returns after MACValue is cleared and reloaded.
            files.UpdateMACOption(new byte[] { 0xCC, 0xC8, 0xD7, 0x00, 0x01, 0x0A });
            Options.MACValue = null;
            files.LoadOptions();
            Assert.Equal("CC:C8:D7:00:01:0A", Options.MACValue);

            files.UpdateMACOption(new byte[] { 0x02, 0xC8, 0xD7, 0x00, 0x01, 0x0B });
            // The in-memory value changes too, and the first byte is written as it is, 0x02
            // becoming "02".
            Assert.Equal("02:C8:D7:00:01:0B", Options.MACValue);
        }

        [Fact]
        public void CsvGetsItsHeaderOnceThenOneRowPerCall()
        {
            // The first call writes the header line and then the row; the second call writes only
            // its row, giving three lines in all.
            Assert.True(files.AddRowToCsv(new byte[] { 0xCC, 0xC8, 0xD7, 0, 0, 1 }, "first"));
            Assert.True(files.AddRowToCsv(new byte[] { 0x02, 0xC8, 0xD7, 0, 0, 2 }, "second"));

            string[] lines = File.ReadAllLines(Path.Combine(dir, "list.csv"));
            Assert.Equal(3, lines.Length);
            Assert.Equal("DATE TIME;MAC ADDRESS;NOTE", lines[0]);
            // Rows begin with the date and time, so only their end is compared: the MAC, the note
            // and a trailing separator.
            Assert.EndsWith(";CC:C8:D7:00:00:01;first;", lines[1]);
            Assert.EndsWith(";02:C8:D7:00:00:02;second;", lines[2]);
        }

        [Fact]
        public void VersionCheckComparesTheFirstDigitOfTheTag()
        {
            string tagged = Path.Combine(dir, "tagged.bin");
            // The tag "fwv:" and its three digits may sit anywhere in the file, after other bytes.
            File.WriteAllText(tagged, "\x01\x02header fwv:215 rest");
            string plain = Path.Combine(dir, "plain.bin");
            File.WriteAllText(plain, "no tag here");

            Assert.Equal("215", files.GetVersionFromFile(tagged));
            // Only the first digit counts: the tag 215 starts with 2, so "2.03" matches and "1.23"
            // does not.
            Assert.True(files.VersionCheck(tagged, "2.03"));
            Assert.False(files.VersionCheck(tagged, "1.23"));
            // Without a tag the file counts as version 100.
            Assert.True(files.VersionCheck(plain, "1.23"));
            // The untagged file counts as 100, whose first digit 1 does not match "2.03".
            Assert.False(files.VersionCheck(plain, "2.03"));
        }
    }
}
