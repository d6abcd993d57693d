/*
 * Runs the built updater end to end under Mono as a chosen user, against a Python update server on
 * a free loopback port, and checks its windows, exit code, output and installed files. Each test
 * instance gets its own temporary folder holding copies of the updater and DotNetZip, plus a
 * config written from src/App.config with the install folder, update URL and connectivity check
 * URL swapped in. Windows are found and clicked through xdotool by exact title, polling until they
 * show. Tests call Serve before Start, and Dispose relies on both having run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Prima_Nota_Updater.Tests
{
    // Each test starts the built updater as the README does (Mono, MONO_IOMAP=all, the display of xvfb-run),
    // its settings pointed at the stand-in update server from stubs/ and a fresh install folder, and drives its windows.
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// Found once per test run by walking up from the test binaries to the first folder that
        /// contains stubs.
        /// </summary>
        private static readonly string repo = Repo(AppDomain.CurrentDomain.BaseDirectory);
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string install;
        /// <summary>
        /// The port is picked once per test instance and shared by the server's arguments and the
        /// updater's config.
        /// </summary>
        private readonly string url = "http://127.0.0.1:" + FreePort() + "/";
        private Process server;
        private Process updater;

        public UpdaterTests()
        {
            install = Path.Combine(dir, "Prima Nota");
            Directory.CreateDirectory(dir);
            // The copies run from dir, so Dispose's pkill on dir reaches the updater and anything
            // started from install.
            foreach (string name in new[] { "Prima Nota Updater.exe", "DotNetZip.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(dir, name));
            }
        }

        [Fact]
        public void UpdateInstallsTheOfferedVersionAndStartsIt()
        {
            // The last argument goes to server.py; CloseDuringUpdateAsksFirst passes 20 so the
            // update is still under way when the window is closed.
            Serve(0);
            Start(url, "root");
            Click("Aggiorna");
            Assert.NotNull(Window("Installazione"));
            // Run trims its output, so two newline-separated window ids split into 2 entries,
            // meaning exactly two visible windows titled "100%".
            Assert.Equal(2, Run("xdotool", "search --onlyvisible --name \"^100%$\"").Split('\n').Length);
            Click("OK");
            ExitsWithZero();
            Assert.True(File.Exists(Path.Combine(install, "Dati", "Leggimi.txt")));
            Assert.True(File.Exists(Path.Combine(install, "Installer", "2.0.zip")));
            Assert.Contains("Prima Nota avviato", updater.StandardOutput.ReadToEnd());
        }

        [Fact]
        public void UpdateReportsAFailedDownload()
        {
            Serve(0);
            Start(url, "root");
            Assert.NotNull(Window("Aggiorna"));
            // Killing the server only after the main window shows lets the startup checks pass and
            // makes the later download fail.
            Run("kill", server.Id.ToString());
            Click("Aggiorna");
            Assert.NotNull(Window("Errore"));
            Run("xdotool", "key Return");
            Assert.True(updater.WaitForExit(30000));
            Assert.Equal(1, updater.ExitCode);
        }

        [Theory]
        [InlineData("nobody", true)]
        [InlineData("root", false)]
        public void StartWarnsAndExitsWithoutAdministratorOrConnection(string user, bool connected)
        {
            Serve(0);
            // With "nobody" the check URL answers, so the warning comes from the user; with root
            // the check goes to a freed port where nothing listens.
            Start(connected ? url : "http://127.0.0.1:" + FreePort() + "/", user);
            Assert.NotNull(Window("Attenzione"));
            // Zero seconds means a single search with no waiting.
            Assert.Null(Window("Aggiorna", 0));
            Run("xdotool", "key Return");
            ExitsWithZero();
            Assert.False(Directory.Exists(install));
        }

        [Fact]
        public void CloseDuringUpdateAsksFirst()
        {
            Serve(20);
            Start(url, "root");
            Click("Aggiorna");
            Assert.NotNull(Window("Aggiornamento in corso"));
            Close();
            Click("No");
            // Still running after two seconds shows that No kept the update going.
            Assert.False(updater.WaitForExit(2000));
            Assert.NotNull(Window("Prima Nota Updater", 0));
            Close();
            Click("Yes");
            Assert.True(updater.WaitForExit(30000));
        }

        [Fact]
        public void CloseBeforeUpdateDoesNotAsk()
        {
            Serve(0);
            Start(url, "root");
            Assert.NotNull(Window("Aggiorna"));
            Close();
            Assert.True(updater.WaitForExit(10000));
        }

        public void Dispose()
        {
            // -f matches the whole command line, so every process whose arguments contain dir is
            // ended.
            Run("pkill", "-f " + dir);
            Run("kill", server.Id.ToString());
            Directory.Delete(dir, true);
        }

        private void Serve(int hold)
        {
            // Reading the first line blocks until the server writes it, before the updater is
            // started.
            server = Process.Start(new ProcessStartInfo("python3", $"\"{repo}/stubs/server.py\" 2.0 {new Uri(url).Port} {hold}") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
        }

        private void Start(string check, string user)
        {
            File.WriteAllText(Path.Combine(dir, "Prima Nota Updater.exe.config"), File.ReadAllText(Path.Combine(repo, "src", "App.config"))
                .Replace(@"C:\Program Files\Prima Nota", install)
                .Replace("https://updates.example/prima-nota/", url)
                .Replace("http://www.google.com/", check));
            // runuser runs Mono as the given user, so the root and nobody cases differ only in the
            // account.
            ProcessStartInfo info = new ProcessStartInfo("runuser", $"-u {user} -- mono \"{dir}/Prima Nota Updater.exe\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            updater = Process.Start(info);
        }

        private void ExitsWithZero()
        {
            Assert.True(updater.WaitForExit(30000));
            // On a nonzero code the updater's error output becomes the failure message.
            Assert.True(updater.ExitCode == 0, updater.StandardError.ReadToEnd());
        }

        private void Close()
        {
            Run("/usr/bin/python3", $"\"{repo}/tests/close.py\" {Window("Prima Nota Updater")}");
        }

        private static void Click(string name)
        {
            Run("xdotool", $"mousemove --window {Window(name)} 10 10 click 1");
        }

        private static string Window(string name, int seconds = 30)
        {
            // Polls every 250 ms; with seconds 30 that is up to 121 searches, and the first
            // matching window id is returned.
            for (int i = 0; ; i++)
            {
                string found = Run("xdotool", $"search --onlyvisible --name \"^{name}$\"");
                if (found != "")
                {
                    return found.Split('\n')[0];
                }
                if (i >= seconds * 4)
                {
                    return null;
                }
                Thread.Sleep(250);
            }
        }

        private static string Run(string file, string arguments)
        {
            // Output is read to the end before WaitForExit, so a full pipe cannot block the child.
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free port, which is released again at once for
            // another process to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string Repo(string path)
        {
            // The trailing slash is trimmed because BaseDirectory ends with one and
            // GetDirectoryName would otherwise just drop it instead of moving up.
            return Directory.Exists(Path.Combine(path, "stubs")) ? path : Repo(Path.GetDirectoryName(path.TrimEnd('/')));
        }
    }
}
