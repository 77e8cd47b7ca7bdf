/*
 * Tests that the update check compares the served version with Options.DBVersion, and that a
 * download stores the served catalogue with its version and date. Unless InProgram.Inside is set,
 * the constructor fills a temporary folder, starts update_server.py over it and records its port
 * in env; Dispose kills that process and deletes both folders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Rainbow_Configurator.Tests
{
    /// <summary>
    /// The camera database update check and download, against the stand-in update server.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private readonly string served = Path.Combine(Path.GetTempPath(), "rc-served-" + Guid.NewGuid().ToString("N"));
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rc-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, string> env = new Dictionary<string, string>();
        private Process server;

        public UpdateTests()
        {
            Directory.CreateDirectory(dir);
            if (InProgram.Inside)
                return;
            Directory.CreateDirectory(served);
            File.WriteAllText(Path.Combine(served, "dbv"), "cameras\n1.1.0\n2026-12-01\n");
            File.WriteAllText(Path.Combine(served, "cameras.mdb"), "served catalogue");
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(InProgram.Folder, "update_server.py") + "\" \"" + served + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Takes the text between the first and second colon of the server's first output line,
            // so "x:5000" gives "5000".
            string port = server.StandardOutput.ReadLine().Split(':')[1];
            env["http_proxy"] = "http://127.0.0.1:" + port + "/";
            env["SERVED"] = served;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            // Server stays null when InProgram.Inside skipped the setup, so only dir exists to
            // delete.
            if (server == null)
                return;
            server.Kill();
            Directory.Delete(served, true);
        }

        [Fact]
        public void NewerVersionIsOfferedAndDownloaded()
        {
            // The test body runs only when InProgram.Run returns false.
            if (InProgram.Run(this, env)) return;
            var files = new Files(dir);
            Options.DefaultOptions();
            Assert.True(files.CheckForUpdateDB());
            Options.DBVersion = "1.1.0";
            Assert.False(files.CheckForUpdateDB());

            // Without the date line the version is not taken either.
            string dbv = Path.Combine(Environment.GetEnvironmentVariable("SERVED"), "dbv");
            File.WriteAllText(dbv, "cameras\n1.1.0");
            Options.DBVersion = "1.0.0";
            // A dbv lacking the date line makes the download fail and leaves DBVersion untouched.
            Assert.False(files.DownloadDBFile());
            Assert.Equal("1.0.0", Options.DBVersion);

            File.WriteAllText(dbv, "cameras\n1.1.0\n2026-12-01\n");
            Assert.True(files.DownloadDBFile());
            Assert.Equal("served catalogue", File.ReadAllText(Path.Combine(dir, "cameras.mdb")));
            // Resetting options before LoadOptions proves the new version and date were saved
            // under dir, not merely held in memory.
            Options.DefaultOptions();
            files.LoadOptions();
            Assert.Equal("1.1.0", Options.DBVersion);
            Assert.Equal("2026-12-01", Options.DBDate);
        }

        [Fact]
        public void NoUpdateWithoutServer()
        {
            // No env is passed, so neither http_proxy nor SERVED is supplied.
            if (InProgram.Run(this)) return;
            Options.DefaultOptions();
            Assert.False(new Files(dir).CheckForUpdateDB());
        }
    }
}
