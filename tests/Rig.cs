/*
 * Starts the LE-01 emulator script under python3, collects each line it prints, then shows a
 * FormMain whose port list includes the emulator's link. Parallel tests are turned off for the
 * assembly, because every Rig uses the same fixed port name. Tests read the emulator's frame log
 * through next, find controls by name with ctl, fire protected event methods with raise and let
 * timers run with pump. Dispose closes the form and stops the emulator.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LcdClockControler.Tests
{
    /// <summary>LE-01スタンドインを起動し, その上でFormMainを表示する</summary>
    sealed class Rig : IDisposable
    {
        /// <summary>スタンドインのリンク</summary>
        public const string PORT = "/dev/ttyACM90";

        /// <summary>エミュレータ</summary>
        private readonly Process emulator;
        /// <summary>エミュレータの出力行</summary>
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        /// <summary>フォーム</summary>
        public readonly FormMain form;

        /// <summary>エミュレータを起動し, フォームを表示する</summary>
        /// <param name="mute">応答しない (違うデバイス)</param>
        public Rig(bool mute = false)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory until a folder holding stubs/le01_emulator.py is
            // found; the script is then run relative to that root.
            while (!File.Exists(Path.Combine(root, "stubs", "le01_emulator.py"))) { root = Path.GetDirectoryName(root); }
            emulator = Process.Start(new ProcessStartInfo("python3", "stubs/le01_emulator.py " + (mute ? "--mute " : "") + PORT)
            { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
            // Lines arrive on another thread, and the blocking collection hands them to the test
            // thread in order. A null Data value marks end of stream and is skipped.
            emulator.OutputDataReceived += (s, e) => { if (e.Data != null) { lines.Add(e.Data); } };
            emulator.BeginOutputReadLine();
            // Waiting for the banner makes sure the link exists before FormMain lists the ports.
            Assert.StartsWith("LE-01 stand-in on " + PORT, next()); // リンク済み

            form = new FormMain(); // ポートを列挙する
            form.Show();
            // DoEvents lets the form handle its show messages before the test starts.
            Application.DoEvents();
        }

        /// <summary>エミュレータが受けた次のフレーム</summary>
        public string next()
        {
            string line;
            // Each line is waited for at most five seconds, so a missing frame fails with the
            // message instead of hanging.
            Assert.True(lines.TryTake(out line, 5000), "the stand-in printed no frame");
            return line;
        }

        /// <summary>名前でコントロールを得る</summary>
        public T ctl<T>(string name) where T : Control
        {
            // The search includes nested controls, and a wrong name makes [0] throw
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>情報ラベルの文字列</summary>
        public string info { get { return ctl<Label>("lblInfo").Text; } }

        /// <summary>コントロール自身と同じくOnXxxでイベントを起こす</summary>
        public static void raise(Control c, string on)
        {
            // Looks up the non-public OnXxx(EventArgs) method, so the handlers attached to that
            // event run as they would for a real user action.
            c.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null)
                .Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>スタンドインのポートを選んで接続し, 状態取得の行を返す</summary>
        public string connect()
        {
            ctl<ComboBox>("cbCOMPortList").SelectedItem = PORT;
            ctl<Button>("btnConnect").PerformClick();
            // Connecting must first log INIT_SERIAL; the following status-request line is returned
            // for the caller to check.
            Assert.Equal("INIT_SERIAL -> 85", next());
            return next();
        }

        /// <summary>メッセージを処理しながら待つ</summary>
        public static void pump(int ms)
        {
            // Sleeping 20 ms between DoEvents calls keeps WinForms timers firing while the test
            // waits.
            for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms; Thread.Sleep(20)) { Application.DoEvents(); }
        }

        /// <summary>エミュレータを止める (リンクも消える)</summary>
        public void stopEmulator()
        {
            if (emulator.HasExited) { return; }
            // SIGTERM goes through kill, and waiting for both kill and the emulator means the link
            // is gone when this returns.
            Process.Start("kill", "-TERM " + emulator.Id).WaitForExit();
            emulator.WaitForExit();
        }

        public void Dispose()
        {
            // The form is closed first. stopEmulator returns at once if the test already stopped
            // the emulator.
            form.Dispose();
            stopEmulator();
        }
    }
}
