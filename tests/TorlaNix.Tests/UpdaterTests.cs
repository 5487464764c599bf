/*
 * Tests the updater window fMainForm against a real FTP server run by pyftpdlib, and tests the
 * main program's update check that launches it. FtpFixture is shared by every test in the class.
 * It starts the server on a free port, compiles two small executables that append "old" or "new"
 * to a shared log, and waits until the port accepts connections. Each test builds local and remote
 * folders under the fixture root with Folder, then fills the updater's static settings and opens
 * its window through Update. It then compares the local files, the dialogs and the progress bars.
 * The constructor clears the log and the dialogs so tests do not see each other's runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Tests.Harness;
using ValriTro;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>pyftpdlib serving Root/ftp; App.exe in an old version that keeps running and a new one, both logging their start to Log.</summary>
    public sealed class FtpFixture : IDisposable
    {
        /// <summary>
        /// Root is a new temp folder for each fixture, and Log is set in the constructor because it
        /// is built from Root.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N")), Log;
        public readonly int Port = WmsServer.Server.FreePort();
        private readonly Process server;

        public FtpFixture()
        {
            Log = Path.Combine(Root, "runs.log");
            Directory.CreateDirectory(Path.Combine(Root, "ftp"));
            // The FTP server serves Root/ftp on loopback with user u and password p. Its stderr is
            // read asynchronously on the next line so a full pipe cannot block the server.
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -u u -P p -p " + Port + " -d \"" + Root + "/ftp\"") { UseShellExecute = false, RedirectStandardError = true });
            server.BeginErrorReadLine();
            // Builds old.exe and new.exe. After logging, old sleeps 60 s so it is still running
            // when an update begins, and new exits at once. Any compiler error fails the fixture.
            foreach (var version in new[] { "old", "new" })
                Assert.False(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(Root, version + ".exe") },
                    "class App { static void Main() { System.IO.File.AppendAllText(@\"" + Log + "\", \"" + version + "\\n\"); System.Threading.Thread.Sleep(" + (version == "old" ? 60000 : 0) + "); } }").Errors.HasErrors);
            // Polls until a TCP connect succeeds, so no test starts before the server listens.
            UpdaterTests.WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } });
        }

        public void Dispose()
        {
            // Kills the server, then deletes every folder the tests made under Root.
            server.Kill();
            Directory.Delete(Root, true);
        }
    }

    public class UpdaterTests : IClassFixture<FtpFixture>
    {
        /// <summary>
        /// This is the folder of the assembly holding fMainForm, where the test app is copied and
        /// where ValriTro.exe is expected.
        /// </summary>
        private static readonly string Program = Path.GetDirectoryName(new Uri(typeof(fMainForm).Assembly.CodeBase).LocalPath);
        private readonly FtpFixture ftp;

        public UpdaterTests(FtpFixture ftp)
        {
            this.ftp = ftp;
            // Runs before every test, because the log and the captured dialogs are shared.
            File.Delete(ftp.Log);
            Ui.Run(Dialogs.Clear);
        }


        [Fact]
        public void AnUpdateEndsTheProgramReplacesItsFilesDropsTheBackupsAndStartsItAgain()
        {
            // The local folder holds the old notes and old.exe as App.exe, and the remote folder
            // holds the new ones.
            string local = Folder("local-job", "notes.txt=old"), remote = Folder("ftp/job", "notes.txt=new");
            File.Copy(Path.Combine(ftp.Root, "old.exe"), Path.Combine(local, "App.exe"));
            File.Copy(Path.Combine(ftp.Root, "new.exe"), Path.Combine(remote, "App.exe"));
            // The old App runs under mono, logs "old" and keeps running, so the updater must end
            // it.
            var running = Process.Start(new ProcessStartInfo("mono", "App.exe") { WorkingDirectory = local, UseShellExecute = false });
            WaitFor(() => File.Exists(ftp.Log));

            var form = Update(local, "/job", "p");

            // The updater must have ended the old process within 5 s.
            Assert.True(running.WaitForExit(5000));
            // The log reading "old\nnew\n" shows the new App.exe was started after the files were
            // replaced.
            WaitFor(() => File.ReadAllText(ftp.Log) == "old\nnew\n");
            Assert.Equal("new", File.ReadAllText(Path.Combine(local, "notes.txt")));
            Assert.Empty(Directory.GetFiles(local, "*_bak"));
            Assert.Equal(new[] { "Новата версия бе успешно свалена!" }, Dialogs.Seen);
            // The overall bar counts the 2 remote files and the current-file bar finished at 100.
            Assert.Equal(new[] { 2, 100 }, new[] { "pbOveralFiles", "pbCurrnetFile" }.Select(name => Field<ProgressBar>(form, name).Value));
        }

        [Fact]
        public void AWrongPasswordSaysSoAndLeavesEveryLocalFileAsItWas()
        {
            string local = Folder("local-password", "notes.txt=old", "App.exe=program");
            Folder("ftp/password", "notes.txt=new", "App.exe=new program");

            var form = Update(local, "/password", "wrong");

            // The single dialog carries the FTP refusal code 530.
            Assert.Contains("530", Dialogs.Seen.Single());
            Assert.Equal("Възникна грешка по време на обновяването!", Field<Label>(form, "lblTop").Text);
            Assert.Equal(new[] { "App.exe=program", "notes.txt=old" }, Files(local));
            // After the failure the window stays open, so it is closed here.
            Ui.Run(form.Close);
        }

        [Fact]
        public void AFailedDownloadPutsTheBackupsBack()
        {
            string local = Folder("local-broken", "a.txt=old", "b.txt=old");
            // A zdir subfolder in the remote folder makes the download fail, and the single dialog
            // must name it.
            Directory.CreateDirectory(Path.Combine(Folder("ftp/broken", "a.txt=new", "b.txt=new"), "zdir"));

            var form = Update(local, "/broken", "p");

            Assert.Contains("zdir", Dialogs.Seen.Single());
            Assert.Equal(new[] { "a.txt=old", "b.txt=old" }, Files(local));
            Ui.Run(form.Close);
        }

        [Fact]
        public void ClosingTheWindowDuringTheUpdateAsksAndPutsTheBackupsBack()
        {
            string local = Folder("local-cancel", "a.txt=old", "b.txt=old", "c.txt=old");
            Folder("ftp/cancel", "a.txt=new", "b.txt=new", "c.txt=new");

            // The label is hooked before the window shows. At file 2 of 3 the window is closed
            // through BeginInvoke, so the close runs after this handler returns.
            Update(local, "/cancel", "p", form => Field<Label>(form, "lblProgress").TextChanged += (s, e) =>
            {
                if (((Label)s).Text == "Изтегляне на файл:2/3")
                    form.BeginInvoke(new MethodInvoker(form.Close));
            });

            // The only dialog is the cancel confirmation, and all three files keep their old
            // contents.
            Assert.Equal(new[] { "Сигурни ли сте, че искате да прекратите обновяването?" }, Dialogs.Seen);
            Assert.Equal(new[] { "a.txt=old", "b.txt=old", "c.txt=old" }, Files(local));
        }

        [Fact]
        public void WithNoFtpAddressOrTooFewArgumentsItShowsItsErrorAndStartsTheProgramAgain()
        {
            string app = Path.Combine(Program, "UpdaterTestApp.exe");
            // new.exe becomes the program that the updater restarts, so its start appears in the
            // log.
            File.Copy(Path.Combine(ftp.Root, "new.exe"), app, true);
            try
            {
                // The arguments are an empty FTP address, user, password, folder and program name.
                // The updater reports bad parameters but still starts the named program.
                Ui.Run(() => typeof(fMainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "", "u", "p", "/upd", "UpdaterTestApp.exe" } }));
                Assert.Equal(new[] { "Некоректни параметри" }, Dialogs.Seen);
                WaitFor(() => File.Exists(ftp.Log));

                // No arguments at all give the same message once more.
                Ui.Run(() => typeof(fMainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
                Assert.Equal(new[] { "Некоректни параметри", "Некоректни параметри" }, Dialogs.Seen);
            }
            finally { File.Delete(app); }
        }

        [Fact]
        public void SavedSettingsFindAnUpdateAndStartValriTroBesideTheProgramForTheRunningProgram()
        {
            string address = "ftp://127.0.0.1:" + WmsServer.Server.FreePort();
            using (var app = new TestApp())
            {
                app.Server.Data.Update.FtpAddress = address;
                // A password with a space and quotes checks that it reaches the updater's command
                // line unchanged.
                app.Server.Data.Update.FtpPassword = "p \"w\"";
                Ui.Run(() =>
                {
                    Ui.Click(app.PageAs<Pages.LoginForm>().btnSettings);
                    Ui.Click(app.PageAs<Pages.fSettings>().btnSave);
                });
            }

            // Finds the launched updater by the address in its command line, which is read from
            // /proc.
            var valriTro = WaitFor(() => Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains(address)));
            string[] args = CommandLine(valriTro);
            valriTro.Kill();
            // The first argument is skipped. The rest are the updater path, the address, the user,
            // the password verbatim, the folder, and this process's file name.
            Assert.Equal(new[] { Path.Combine(Program, "ValriTro.exe"), address, "u", "p \"w\"", "/upd", Path.GetFileName(Environment.GetCommandLineArgs()[0]) }, args.Skip(1));
        }

        [Fact]
        public void AnOptionalUpdateIsOnlyStartedWhenTheUserWantsItAndNoneIsOfferedToTheCurrentVersion()
        {
            using (var app = new TestApp())
            {
                app.Server.Data.Update.FtpAddress = "ftp://127.0.0.1:" + WmsServer.Server.FreePort();
                // An optional update is only a question, and answering No makes CheckForUpdate
                // return false.
                app.Server.Data.Update.IsOptional = 1;
                Ui.Run(() => Dialogs.Answer(DialogResult.No));
                Assert.False(Ui.Get(WMSUtils.CheckForUpdate));
                Assert.Equal(new[] { "Има налична нова версия.Желаете ли да обновите?" }, Dialogs.Seen);

                // When the offered version equals the running assembly's, no question is asked, so
                // only the earlier dialog is seen.
                app.Server.Data.Update.Version = typeof(WMSUtils).Assembly.GetName().Version.ToString();
                Assert.False(Ui.Get(WMSUtils.CheckForUpdate));
                Assert.Single(Dialogs.Seen);
            }
        }

        /// <summary>ValriTro's window as Program.Main opens it; its first activation runs the update.</summary>
        private Form Update(string local, string folder, string password, Action<Form> prepare = null)
        {
            // Each "Name=value" sets the static property of that name on pblVar through
            // reflection, splitting at the first '='.
            foreach (var value in new[] { "FtpUrl=ftp://127.0.0.1:" + ftp.Port, "Username=u", "Password=" + password, "FtpFolder=" + folder, "ProcessName=App.exe", "LocalFolder=" + local + "/", "SelfName=ValriTro.exe" })
                typeof(fMainForm).Assembly.GetType("ValriTro.pblVar").GetProperty(value.Split('=')[0]).SetValue(null, value.Substring(value.IndexOf('=') + 1));
            return Ui.Get(() =>
            {
                Form form = new fMainForm();
                // prepare runs before Show so its handlers see the whole update.
                prepare?.Invoke(form);
                form.Show();
                // OnActivated is called directly because the first activation runs the update.
                typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                return form;
            });
        }

        private string Folder(string name, params string[] files)
        {
            // Folders are made under the fixture Root, so Dispose removes them, and names starting
            // with "ftp/" are served by the FTP server.
            string dir = Directory.CreateDirectory(Path.Combine(ftp.Root, name)).FullName;
            foreach (var file in files)
                File.WriteAllText(Path.Combine(dir, file.Split('=')[0]), file.Split('=')[1]);
            return dir;
        }

        /// <summary>
        /// Gives the folder as a name-sorted list of "name=content" entries that can be compared as
        /// a whole.
        /// </summary>
        private static string[] Files(string dir) => Directory.GetFiles(dir).OrderBy(f => f).Select(f => Path.GetFileName(f) + "=" + File.ReadAllText(f)).ToArray();

        private static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static string[] CommandLine(Process process)
        {
            // cmdline holds the arguments separated by NUL characters, and any failure, such as
            // the process having exited, gives an empty array.
            try { return File.ReadAllText("/proc/" + process.Id + "/cmdline").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries); }
            catch (Exception) { return new string[0]; }
        }

        internal static T WaitFor<T>(Func<T> until)
        {
            // Polls up to 300 times, 50 ms apart, for about 15 s in all. It returns the first
            // value that is not default, so false and null mean not ready yet. Otherwise it throws
            // TimeoutException.
            for (int i = 0; i < 300; i++, Thread.Sleep(50))
            {
                T value = until();
                if (!Equals(value, default(T)))
                    return value;
            }
            throw new TimeoutException();
        }
    }
}
