/*
 * xUnit tests that drive FormMain through its controls, each inside a fresh Rig that starts the
 * LE-01 emulator and shows the form. User actions are simulated with PerformClick or by invoking
 * protected OnXxx methods through Rig.raise. Each frame the form sends is checked as one text line
 * that the emulator printed and rig.next returned. Because next takes lines strictly in order, a
 * test that expects a frame also proves nothing else was sent before it. Time checks use small
 * tolerances, since the form and the test read the clock at different moments.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LcdClockControler.Tests
{
    /// <summary>FormMainの各ジョブをLE-01スタンドインに対して動かす</summary>
    public class FormMainTests
    {
        [Fact]
        public void startListsPortsAndFollowsPcClock()
        {
            using (var rig = new Rig())
            {
                var ports = rig.ctl<ComboBox>("cbCOMPortList");
                Assert.Contains(Rig.PORT, ports.Items.Cast<string>());
                // The form is expected to preselect the last listed port.
                Assert.Equal(ports.Items.Count - 1, ports.SelectedIndex);
                Assert.True(ports.Enabled && rig.ctl<Button>("btnConnect").Enabled);
                Assert.False(rig.ctl<Panel>("pnlClockSetting").Enabled);
                Assert.Equal("COMポートを指定し, 接続してください.", rig.info);

                var sec = rig.ctl<ComboBox>("cbSec");
                // Setting the second 30 steps away from now makes a stale value obvious; after the
                // 1.5 s pump the timer must have rewritten it.
                sec.SelectedIndex = (DateTime.Now.Second + 30) % 60; // タイマが戻す
                Rig.pump(1500);
                var now = DateTime.Now;
                // Adding 60 before the modulo keeps the difference non-negative across a minute
                // wrap: with now.Second 0 and 59 selected, (0 - 59 + 60) % 60 = 1, still in range.
                Assert.InRange((now.Second - sec.SelectedIndex + 60) % 60, 0, 1);
                // The year index is the two-digit year, and the week index follows DayOfWeek with
                // Sunday as 0.
                Assert.Equal(now.Year % 100, rig.ctl<ComboBox>("cbYear").SelectedIndex);
                Assert.Equal((int)now.DayOfWeek, rig.ctl<ComboBox>("cbWeek").SelectedIndex);
            }
        }

        [Fact]
        public void aboutShowsDateVersionAuthorUntilConnect()
        {
            using (var rig = new Rig())
            {
                var ver = rig.ctl<Label>("lblVersion");
                // A Label has no public click method, so its protected OnClick is invoked.
                Rig.raise(ver, "OnClick");
                Assert.Equal("2011/03  ver 1.01" + Environment.NewLine + "Example Works T.Example", ver.Text);
                rig.connect();
                // After connecting, the longer about text is replaced by the short version string.
                Assert.Equal("ver 1.01", ver.Text);
            }
        }

        [Fact]
        public void connectReadsStatusIntoControls()
        {
            using (var rig = new Rig())
            {
                // The status reply is mode 0, contrast 64 and backlight 128. The bars show each
                // level byte divided by 16: 64 / 16 = 4 and 128 / 16 = 8.
                Assert.Equal("GET_LE01_STATUS -> 0 64 128", rig.connect());
                Assert.Equal(0, rig.ctl<ComboBox>("cbDisplayMode").SelectedIndex);
                Assert.Equal(8, rig.ctl<TrackBar>("barBackLight").Value);
                Assert.Equal(4, rig.ctl<TrackBar>("barContrast").Value);
                Assert.Equal("バックライト : 8", rig.ctl<Label>("lblBackLight").Text);
                Assert.Equal("コントラスト : 4", rig.ctl<Label>("lblContrast").Text);
                Assert.True(rig.ctl<Panel>("pnlClockSetting").Enabled);
                Assert.False(rig.ctl<ComboBox>("cbCOMPortList").Enabled);
                Assert.Equal("解除", rig.ctl<Button>("btnConnect").Text);
                Assert.Equal(Rig.PORT + "に接続しました.", rig.info);
            }
        }

        [Fact]
        public void connectFailsOnWrongDeviceOrMissingPort()
        {
            // mute makes the emulator take frames without replying, which looks to the form like a
            // wrong device.
            using (var rig = new Rig(mute: true))
            {
                rig.ctl<ComboBox>("cbCOMPortList").SelectedItem = Rig.PORT;
                rig.ctl<Button>("btnConnect").PerformClick();
                // 85 equals 0x55, the INIT_ACK that initSerial waits for; since the form never
                // receives it, initSerial fails after the read timeout.
                Assert.Equal("INIT_SERIAL -> 85", rig.next()); // 答えない
                Assert.Equal("ポートが違うか, AVR-CDCが動作していません.", rig.info);
                Assert.Equal("接続", rig.ctl<Button>("btnConnect").Text);
                Assert.False(rig.ctl<Panel>("pnlClockSetting").Enabled);
                // cdcio is a private field of FormMain, so reflection reads it to check that the
                // port was closed after the failed handshake.
                object cdcio = typeof(FormMain).GetField("cdcio", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rig.form);
                Assert.False((bool)cdcio.GetType().GetProperty("IsOpen").GetValue(cdcio)); // 閉じ直した
            }
            using (var rig = new Rig())
            {
                rig.ctl<ComboBox>("cbCOMPortList").SelectedItem = Rig.PORT;
                // Stopping the emulator first removes the port name, so Open itself fails and the
                // open-failure message appears, not the handshake one.
                rig.stopEmulator(); // ポートが消える
                rig.ctl<Button>("btnConnect").PerformClick();
                Assert.Equal(Rig.PORT + "のオープン失敗.", rig.info);
                Assert.Equal("接続", rig.ctl<Button>("btnConnect").Text);
                Assert.True(rig.ctl<ComboBox>("cbCOMPortList").Enabled);
            }
        }

        [Fact]
        public void disconnectClosesAndConnectOpensAgain()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                var btn = rig.ctl<Button>("btnConnect");
                btn.PerformClick();
                Assert.Equal(Rig.PORT + "を接続解除しました.", rig.info);
                Assert.Equal("接続", btn.Text);
                Assert.False(rig.ctl<Panel>("pnlClockSetting").Enabled);
                Assert.True(rig.ctl<ComboBox>("cbCOMPortList").Enabled);
                // A second connect after disconnecting must run the full handshake and status read
                // again.
                Assert.Equal("GET_LE01_STATUS -> 0 64 128", rig.connect());
                Assert.Equal("解除", btn.Text);
            }
        }

        [Fact]
        public void setDateSendsPcTime()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                rig.ctl<Button>("btnSetDate").PerformClick();
                var now = DateTime.Now;
                string line = rig.next();
                Assert.StartsWith("SET_NOW_TIME ", line);
                // The fields after the command name are year minus 2000, month, day, weekday,
                // hour, minute and second; f[3] is the weekday, so it is skipped when rebuilding
                // the DateTime.
                int[] f = line.Split(' ').Skip(1).Select(int.Parse).ToArray();
                var sent = new DateTime(2000 + f[0], f[1], f[2], f[4], f[5], f[6]);
                // The window allows for the form reading the clock at a slightly different moment
                // than now and sending whole seconds.
                Assert.InRange((now - sent).TotalSeconds, -1, 2);
                Assert.Equal((int)sent.DayOfWeek, f[3]);
            }
        }

        [Fact]
        public void userDateCutsDayToMonthAndSendsIt()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                // Choosing user input enables the date panel and, as the later pump shows, stops
                // the clock timer from overwriting the combos.
                rig.ctl<RadioButton>("rbtnUser").PerformClick();
                Assert.True(rig.ctl<Panel>("pnlDate").Enabled);
                rig.ctl<ComboBox>("cbHour").SelectedIndex = 10;
                rig.ctl<ComboBox>("cbMin").SelectedIndex = 20;
                rig.ctl<ComboBox>("cbSec").SelectedIndex = 30;
                // Starting from the 31st of month 1, then moving to year index 1 and month 2, the
                // day list must shrink to 28 days, so day index 30 is cut to 27.
                choose(rig.ctl<ComboBox>("cbMonth"), 0); // 1月
                choose(rig.ctl<ComboBox>("cbDay"), 30);  // 31日
                choose(rig.ctl<ComboBox>("cbYear"), 1);  // 2001年
                choose(rig.ctl<ComboBox>("cbMonth"), 1); // 2月 -> 28日
                Assert.Equal(27, rig.ctl<ComboBox>("cbDay").SelectedIndex);
                // The weekday is recomputed from the chosen date; index 3 is Wednesday in
                // DayOfWeek numbering.
                Assert.Equal(3, rig.ctl<ComboBox>("cbWeek").SelectedIndex); // 水
                Rig.pump(1200); // タイマは止まっている
                Assert.Equal(30, rig.ctl<ComboBox>("cbSec").SelectedIndex);

                rig.ctl<Button>("btnSetDate").PerformClick();
                // The frame carries year offset 1, month 2, day 28, weekday 3, then 10, 20 and 30
                // from the hour, minute and second combos.
                Assert.Equal("SET_NOW_TIME 1 2 28 3 10 20 30", rig.next());
            }
        }

        [Fact]
        public void displayModeSentAndOutOfRangeRefused()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                var mode = rig.ctl<ComboBox>("cbDisplayMode");
                choose(mode, 2);
                Assert.Equal("SET_DISP_MODE 2", rig.next());
                // Index -1 deselects the combo. The form must restore mode 2 and send nothing,
                // which the next frame being mode 3 proves.
                choose(mode, -1); // 範囲外
                Assert.Equal(2, mode.SelectedIndex); // 戻る
                choose(mode, 3);
                Assert.Equal("SET_DISP_MODE 3", rig.next()); // 間に何も送られていない
            }
        }

        [Fact]
        public void backlightTopStepSentAs0xffAndReadBackAs16()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                var bar = rig.ctl<TrackBar>("barBackLight");
                // Value 16 times 16 would be 256, which does not fit a byte, so the top step is
                // sent as 255.
                bar.Value = 16; Rig.raise(bar, "OnScroll");
                // Contrast stays 64, the value read at connect.
                Assert.Equal("SET_CON_BKLT 64 255", rig.next()); // コントラストはそのまま
                Assert.Equal("バックライト : 16", rig.ctl<Label>("lblBackLight").Text);

                rig.ctl<Button>("btnConnect").PerformClick(); // 解除
                bar.Value = 0;
                // 255 / 16 truncates to 15, but reading 255 back must still put the bar at 16.
                Assert.Equal("GET_LE01_STATUS -> 0 64 255", rig.connect());
                Assert.Equal(16, bar.Value);
            }
        }

        [Fact]
        public void contrastSentTimes16KeepingBacklight()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                var con = rig.ctl<TrackBar>("barContrast");
                // Contrast 2 is sent as 2 x 16 = 32, and backlight keeps its connect value of 128.
                con.Value = 2; Rig.raise(con, "OnScroll");
                Assert.Equal("SET_CON_BKLT 32 128", rig.next());
                Assert.Equal("コントラスト : 2", rig.ctl<Label>("lblContrast").Text);
                var bar = rig.ctl<TrackBar>("barBackLight");
                // Backlight 4 becomes 64 and the new contrast of 32 is kept, so each frame carries
                // both current levels.
                bar.Value = 4; Rig.raise(bar, "OnScroll");
                Assert.Equal("SET_CON_BKLT 32 64", rig.next());
            }
        }

        [Fact]
        public void portTestBlinksPortb()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                // Clicking the info label runs the port test. Writing 3 to DDRB makes PORTB bits 0
                // and 1 outputs, PORTB then alternates 1 and 2 five times, and both registers
                // return to 0.
                Rig.raise(rig.ctl<Label>("lblInfo"), "OnClick");
                Assert.Equal("SET_SFR 0x37 3", rig.next());
                for (int i = 0; i < 5; i++)
                {
                    Assert.Equal("SET_SFR 0x38 1", rig.next());
                    Assert.Equal("SET_SFR 0x38 2", rig.next());
                }
                Assert.Equal("NOP", rig.next());
                Assert.Equal("SET_SFR 0x38 0", rig.next());
                Assert.Equal("SET_SFR 0x37 0", rig.next());
            }
        }

        [Fact]
        public void deviceGoneFailsDateAndPutsControlsBack()
        {
            using (var rig = new Rig())
            {
                rig.connect();
                // With the emulator gone every write fails, and the form is expected to put each
                // changed control back.
                rig.stopEmulator(); // 書き込みが失敗する
                rig.ctl<Button>("btnSetDate").PerformClick();
                Assert.Equal("日時の設定に失敗しました.", rig.info);
                var bar = rig.ctl<TrackBar>("barBackLight");
                bar.Value = 12; Rig.raise(bar, "OnScroll");
                // The bar returns to 8, the value read at connect, and its label follows.
                Assert.Equal(8, bar.Value);
                Assert.Equal("バックライト : 8", rig.ctl<Label>("lblBackLight").Text);
                var mode = rig.ctl<ComboBox>("cbDisplayMode");
                choose(mode, 1);
                // The display mode likewise returns to its connect value 0.
                Assert.Equal(0, mode.SelectedIndex);
            }
        }

        /// <summary>利用者が選んだようにコンボを変更する</summary>
        private static void choose(ComboBox cb, int index)
        {
            // Setting SelectedIndex does not raise SelectionChangeCommitted, which WinForms raises
            // only for user changes, so the helper raises it explicitly.
            cb.SelectedIndex = index;
            Rig.raise(cb, "OnSelectionChangeCommitted");
        }
    }
}
