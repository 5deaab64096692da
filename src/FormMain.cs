/*
 * Windows Forms front end that opens a chosen serial port to an AVR-CDC device and uses an
 * LcdClock object to read and change the clock's display mode, contrast, backlight and date.
 * Connecting runs in a fixed order: open the port, initialise the serial link, hand the CdcIO to
 * LcdClock, then read the device status into the controls. The clock settings panel is enabled
 * only while isConnect is true. Each slider and combo handler sends one change; if the send fails,
 * the handler resets the control from the last value LcdClock holds. A one-second timer copies the
 * PC clock into the date combos until the user switches to entering a date by hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace LcdClockControler
{
    public class FormMain : Form
    {
        /// <summary>About情報</summary>
        private static readonly string APP_ABOUT = APP_DATE + "  " + APP_VER + Environment.NewLine + APP_AUTHOR;
        /// <summary>アプリケーションの日付</summary>
        private const string APP_DATE = "2011/03";
        /// <summary>アプリケーションのバージョン</summary>
        private const string APP_VER = "ver 1.01";
        /// <summary>アプリケーションの作成者</summary>
        private const string APP_AUTHOR = "Example Works T.Example";
        /// <summary>曜日名</summary>
        private const string WEEK_NAME = "日月火水木金土";

        /// <summary>CdcIO</summary>
        private CdcIO cdcio;
        /// <summary>LcdClock</summary>
        private LcdClock lcdClock;
        /// <summary>接続状態</summary>
        private bool isConnect;

        /// <summary>FormMainコンストラクタ</summary>
        public FormMain()
        {
            InitializeComponent(); // 初期化

            lblVersion.Text = APP_VER; // Version

            cdcio = new CdcIO(); // io
            lcdClock = new LcdClock(); // data
            isConnect = false; // con

            // Controlを設定する
            setDateControlValue(); drawNowDateTime(); timer.Enabled = true;

            // ポートを取得し, Controlを設定する
            if (!comPortListup()) { info("COMポートが見つかりません."); return; } // 失敗
            // Reached only when at least one port exists. With none, the port list and connect
            // button stay disabled as set in InitializeComponent, so the user cannot connect.
            setControlEnabled(); // 成功
            cbCOMPortList.Enabled = true; btnConnect.Enabled = true;
            info("COMポートを指定し, 接続してください.");
        }

        /// <summary>バージョンラベルクリック時のイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void lblVersion_Click(object sender, EventArgs e)
        {
            // Replaces the short version text with date, version and author; pressing the connect
            // button restores the short version.
            lblVersion.Text = APP_ABOUT; // Click -> About
        }

        /// <summary>情報ラベルクリック時のイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void lblInfo_Click(object sender, EventArgs e)
        {
            // The LED test below talks to the device, so the click does nothing while
            // disconnected.
            if (!isConnect) { return; }

            // PORTBの出力を5回切り替えた後, 0を送信し出力を戻す
            cdcio.Set(SFR.DDRB, 3);
            // With DDRB set to 3, bits 0 and 1 of PORTB are outputs. Alternating 1 and 2 toggles
            // them in turn: 5 cycles of 400 ms, about 2 seconds, during which Thread.Sleep blocks
            // the UI thread.
            for (int i = 0; i < 5; i++)
            {
                cdcio.Set(SFR.PORTB, 1);
                Thread.Sleep(200);
                cdcio.Set(SFR.PORTB, 2);
                Thread.Sleep(200);
            }
            cdcio.sendByte(0);
            // Drives both pins low, then makes them inputs again.
            cdcio.Set(SFR.PORTB, 0); // 消灯
            cdcio.Set(SFR.DDRB, 0);
        }

        /// <summary>infoを変更する</summary>
        /// <param name="mes">メッセージ</param>
        public void info(string mes)
        {
            lblInfo.Text = mes;
        }

        /// <summary>COMポートの取得・リストアップを行う</summary>
        /// <returns>ポートがあったか</returns>
        private bool comPortListup()
        {
            cbCOMPortList.Items.Clear(); // Clear
            // Clearing the list first keeps it free of duplicates if this runs again.
            foreach (string p in SerialPort.GetPortNames()) { cbCOMPortList.Items.Add(p); } // 取得
            // An empty list leaves SelectedIndex at -1, so the caller must not enable connecting.
            if (cbCOMPortList.Items.Count == 0) { return false; } // 0個

            // 一番下のポートを選択状態にする
            cbCOMPortList.SelectedIndex = cbCOMPortList.Items.Count - 1;

            return true;
        }

        /// <summary>日付セットのコントロール値の設定をする</summary>
        private void setDateControlValue()
        {
            // 年
            cbYear.Items.Clear(); for (int i = 0; i <= 99; i++) { cbYear.Items.Add(String.Format("20{0:d02}", i)); }
            // 月
            cbMonth.Items.Clear(); for (int i = 1; i <= 12; i++) { cbMonth.Items.Add(String.Format("{0:d02}", i)); }
            // 日
            cbDay.Items.Clear(); for (int i = 1; i <= 31; i++) { cbDay.Items.Add(String.Format("{0:d02}", i)); }
            // 曜日
            cbWeek.Items.Clear(); for (int i = 0; i <= 6; i++) { cbWeek.Items.Add(String.Format("{0}", WEEK_NAME[i])); }
            // 時
            cbHour.Items.Clear(); for (int i = 0; i <= 23; i++) { cbHour.Items.Add(String.Format("{0:d02}", i)); }
            // 分
            cbMin.Items.Clear(); for (int i = 0; i <= 59; i++) { cbMin.Items.Add(String.Format("{0:d02}", i)); }
            // 秒
            cbSec.Items.Clear(); for (int i = 0; i <= 59; i++) { cbSec.Items.Add(String.Format("{0:d02}", i)); }
        }

        /// <summary>Controlの値の設定をする</summary>
        private void setControlEnabled()
        {
            // The port can be changed only while disconnected, and the button text flips between
            // connect and disconnect; settings can be edited only while connected.
            cbCOMPortList.Enabled = !isConnect;
            btnConnect.Text = isConnect ? "解除" : "接続";
            pnlClockSetting.Enabled = isConnect;
        }

        /// <summary>Connectイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Clears any About text shown by clicking the version label.
            lblVersion.Text = APP_VER; // バージョンに戻す
            connectAction(); // Action
        }

        /// <summary>Connectスイッチ</summary>
        private void connectAction()
        {
            // While connected, the button disconnects. Controls are refreshed only if that
            // succeeded; otherwise isConnect stays true and the form is left as it is.
            if (isConnect) { if (!doDisconnect()) { return; } // 解除成功なら
                setControlEnabled(); return; } // Enabledを設定して終了

            // A failed open leaves isConnect false, so setControlEnabled keeps the panel disabled.
            if (!doConnect()) // 失敗なら
            { setControlEnabled(); return; } // Enabledを設定して終了

            // An open port is not enough: initSerial must also succeed, or the port is closed
            // again and this message replaces the one doDisconnect showed.
            if (!cdcio.initSerial()) // 初期化失敗
            { doDisconnect(); info("ポートが違うか, AVR-CDCが動作していません."); return; } // 切断して終了

            // LcdClock sends through this CdcIO, so it must be set before getLcdStatus or any
            // settings handler runs.
            lcdClock.setCdcIO(cdcio); // -> Object
            setControlEnabled(); // 有効にしてOK
            // If reading the status fails, the port stays open but the settings panel is disabled
            // again.
            if (!getLcdStatus()) { pnlClockSetting.Enabled = false; } // 取得失敗なら無効にする
        }

        /// <summary>接続を開始する</summary>
        /// <returns>成功したか</returns>
        private bool doConnect()
        {
            // The selected item is the port name string added by comPortListup.
            string port = (string)cbCOMPortList.SelectedItem;

            if (!cdcio.Open(port)) // 失敗なら
            { info(port + "のオープン失敗."); return false; } // エラー表示を表示し終了

            // isConnect is set only after Open succeeds.
            isConnect = true; // 成功:
            info(port + "に接続しました."); return true; // Stateを設定した処理完了
        }

        /// <summary>LCDのステータスを取得する</summary>
        /// <returns>成功したか</returns>
        private bool getLcdStatus()
        {
            // On failure the controls keep their previous values.
            if (!lcdClock.getValue()) // 取得失敗なら
            { info("現在値が取得できませんでした."); return false; } // エラー表示を表示し終了

            valueToControlDisplayMode(); // 表示モード
            valueToControlBacklight(); // バックライト
            valueToControlContrast(); // コントラスト

            return true;
        }

        /// <summary>値をContrlロールへ反映する</summary>
        private void valueToControlDisplayMode()
        {
            // Indexes 0 to 3 match the four entries in cbDisplayMode. Setting SelectedIndex from
            // code does not raise SelectionChangeCommitted, so this does not send the mode back to
            // the device.
            cbDisplayMode.SelectedIndex = lcdClock.dispMode;
        }
        
        /// <summary>値をContrlロールへ反映する</summary>
        private void valueToControlBacklight()
        {
            // Maps the device value onto the 0 to 16 slider by dividing by 16, treating 0xff as
            // 256 so full brightness lands on 16. For example, 0x80 gives 8 and 0xff gives 16.
            barBackLight.Value = (lcdClock.backlight == 0xff ? 256 : lcdClock.backlight) / 16; // value
            drawBacklightValue(); // バックライト値表示
        }

        /// <summary>値をContrlロールへ反映する</summary>
        private void valueToControlContrast()
        {
            // Integer division maps contrast onto the 0 to 8 slider; for example, 0x70 gives 7.
            barContrast.Value = lcdClock.contrast / 16;
            drawContrastValue(); // コントラスト値表示
        }

        /// <summary>接続を解除する</summary>
        /// <returns>成功したか</returns>
        private bool doDisconnect()
        {
            // err collects a failure from Close, from Dispose, or from a port that is still open;
            // only the first failure message is shown.
            bool err = false;
            string port = (string)cbCOMPortList.SelectedItem;
            try { cdcio.Close(); } // 切断
            catch { err = true; info(port + "のクローズ失敗."); } // エラー
            finally
            {
                // Dispose runs even when Close threw.
                try { cdcio.Dispose(); } // 破棄
                catch { if (!err) { err = true; info(port + "の破棄失敗."); } } // エラー
            }

            // The connection state comes from the port itself, not from whether the calls above
            // threw.
            isConnect = cdcio.IsOpen; // 状態更新
            if (isConnect) { err = true; } // 解除失敗
            else { info(port + "を接続解除しました."); }

            return !err;
        }

        /// <summary>BackLightスライダー移動時のイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void barBackLight_Scroll(object sender, EventArgs e)
        {
            changeBacklight(); // 切り替え
        }

        /// <summary>バックライトを変更する</summary>
        private void changeBacklight()
        {
            // Reverses valueToControlBacklight. Slider 16 gives 256, which does not fit in a byte,
            // so it is capped to 0xff; slider 8 gives 128.
            int lt = barBackLight.Value * 16; // Val
            if (lt == 0x100) { lt = 0xff; }
            // The command always carries both values, so the cached contrast is resent unchanged.
            if (!lcdClock.setConBkLt(lcdClock.contrast, lt)) // 切り替え
            { valueToControlBacklight(); } // 失敗
            // Also runs after a revert, so the label always matches the slider.
            drawBacklightValue(); // バックライト
        }

        /// <summary>バックライト値を表示</summary>
        private void drawBacklightValue()
        {
            lblBackLight.Text = "バックライト : " + barBackLight.Value;
        }

        /// <summary>Constlスライダー移動時のイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void barContrast_Scroll(object sender, EventArgs e)
        {
            changeContrast();
        }

        /// <summary>コントラストを変更する</summary>
        private void changeContrast()
        {
            // Slider 0 to 8 becomes 0 to 128 in steps of 16, and the cached backlight is sent
            // along with it.
            int co = barContrast.Value * 16; // Val
            if (!lcdClock.setConBkLt(co, lcdClock.backlight)) // 切り替え
            { valueToControlContrast(); } // 失敗
            drawContrastValue(); // コントラスト
        }

        /// <summary>コントラスト値を表示</summary>
        private void drawContrastValue()
        {
            lblContrast.Text = "コントラスト : " + barContrast.Value;
        }

        /// <summary>表示モード変更イベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void cbDisplayMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            changeDisplayMode();
        }

        /// <summary>表示モードを変更する</summary>
        private void changeDisplayMode()
        {
            // On failure the combo goes back to the cached mode. On success setDisplayMode has
            // already stored the mode, and the else branch stores it again.
            if (!lcdClock.setDisplayMode(cbDisplayMode.SelectedIndex)) { valueToControlDisplayMode(); } // 失敗
            else { lcdClock.dispMode = cbDisplayMode.SelectedIndex; } // オブジェクトの設定
        }

        /// <summary>日時取得方法変更時のイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void rbtnToday_CheckedChanged(object sender, EventArgs e)
        {
            dateReadyToday();
        }

        /// <summary>「現在の日時」ラジオボタンが押されているとき</summary>
        private void dateReadyToday()
        {
            // In current-time mode the date combos are read-only and the timer refreshes them.
            pnlDate.Enabled = false; // 日付ペインを使用不能
            timer.Enabled = true;    // タイマ有効
        }

        /// <summary>タイマーイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms, the interval set in InitializeComponent.
            drawNowDateTime(); // 現在の日時
        }

        /// <summary>現在の日時を表示する</summary>
        private void drawNowDateTime()
        {
            // Indexes line up with the lists built by setDateControlValue: year 2011 gives index
            // 11, month 3 gives index 2, and DayOfWeek counts from Sunday, matching the order of
            // WEEK_NAME. Setting SelectedIndex from code raises no SelectionChangeCommitted, so
            // changeDate is not triggered here.
            DateTime dTime = DateTime.Now;  // 現在
            cbYear.SelectedIndex = dTime.Year % 100;     // 年
            cbMonth.SelectedIndex = dTime.Month - 1;     // 月
            cbDay.SelectedIndex = dTime.Day - 1;         // 日
            cbWeek.SelectedIndex = (int)dTime.DayOfWeek; // 曜
            cbHour.SelectedIndex = dTime.Hour;           // 時
            cbMin.SelectedIndex = dTime.Minute;          // 分
            cbSec.SelectedIndex = dTime.Second;          // 秒
        }

        /// <summary>日時取得方法変更時のイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void rbtnUser_CheckedChanged(object sender, EventArgs e)
        {
            dateReadyUser();
        }

        /// <summary>「任意の日時」ラジオボタンが押されているとき</summary>
        private void dateReadyUser()
        {
            // Stopping the timer keeps it from overwriting the user's choices.
            pnlDate.Enabled = true; // 日付ペインを使用可
            timer.Enabled = false;  // タイマ無効
        }

        /// <summary>日時設定ボタンのイベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void btnSetDate_Click(object sender, EventArgs e)
        {
            setLcdClockDate();
        }

        /// <summary>LE-01に日時をセットする</summary>
        private void setLcdClockDate()
        {
            // In current-time mode a fresh DateTime.Now is sent rather than the combo values,
            // which can be up to a second old.
            DateTime dTime = DateTime.Now;
            if (rbtnUser.Checked) { dTime = cbMakeDataTime(); } // ユーザ設定ならセットする
            // Only failure is reported; on success the info text is left unchanged.
            if (!lcdClock.setDate(dTime)) { info("日時の設定に失敗しました."); } // 設定失敗
        }

        /// <summary>CbからDateTime型を生成する</summary>
        /// <returns>取得値/現在値</returns>
        private DateTime cbMakeDataTime()
        {
            // Indexes map back to values: year index 11 is 2011, month and day are index plus one,
            // and hour, minute and second equal their index. An invalid date such as 31 February,
            // or any index of -1, makes the constructor throw, and the current time is returned
            // instead.
            try // 生成
            { return new DateTime(
                2000 + cbYear.SelectedIndex, cbMonth.SelectedIndex + 1, cbDay.SelectedIndex + 1,
                cbHour.SelectedIndex, cbMin.SelectedIndex, cbSec.SelectedIndex); } // これは取得値
            catch (Exception) { return DateTime.Now; } // エラー時は取得できないので現在値
        }

        /// <summary>年変更時イベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void cbYear_SelectionChangeCommitted(object sender, EventArgs e)
        {
            changeDate();
        }

        /// <summary>月変更時イベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void cbMonth_SelectionChangeCommitted(object sender, EventArgs e)
        {
            changeDate();
        }

        /// <summary>日変更時イベント</summary>
        /// <param name="sender">動作主</param>
        /// <param name="e">イベント引数</param>
        private void cbDay_SelectionChangeCommitted(object sender, EventArgs e)
        {
            changeDate();
        }

        /// <summary>選択日を補正し, 曜日を算出する</summary>
        private void changeDate()
        {
            // 年月ごとに有効な日を計算し, 選択日がその値を超えていたらその値に修正する
            const int yearb = 2000;
            Calendar cc = new GregorianCalendar(); // カレンダー (日数取得用)
            // Example: for February 2012 this gives 29, so a chosen day 31 (index 30) is moved to
            // index 28, day 29. Clamping before building the date keeps cbMakeDataTime from
            // falling back to the current time.
            int c = cc.GetDaysInMonth(yearb + cbYear.SelectedIndex, cbMonth.SelectedIndex + 1); // 有効日取得
            if (c < cbDay.SelectedIndex + 1) { cbDay.SelectedIndex = c - 1; } // 以降なら置き換える

            // 修正された日から曜日を算出する
            DateTime dt = cbMakeDataTime(); // CB値から生成
            // The weekday combo is disabled, so it only ever follows the chosen date.
            cbWeek.SelectedIndex = (int)dt.DayOfWeek; // 曜日設定
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The timer was created in components, so disposing the container also disposes the
            // timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barBackLight = new System.Windows.Forms.TrackBar();
            this.barContrast = new System.Windows.Forms.TrackBar();
            this.lblBackLight = new System.Windows.Forms.Label();
            this.cbCOMPortList = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.cbDisplayMode = new System.Windows.Forms.ComboBox();
            this.lblDispMode = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.rbtnToday = new System.Windows.Forms.RadioButton();
            this.rbtnUser = new System.Windows.Forms.RadioButton();
            this.btnSetDate = new System.Windows.Forms.Button();
            this.cbYear = new System.Windows.Forms.ComboBox();
            this.lblNen = new System.Windows.Forms.Label();
            this.lblGatsu = new System.Windows.Forms.Label();
            this.cbMonth = new System.Windows.Forms.ComboBox();
            this.cbDay = new System.Windows.Forms.ComboBox();
            this.lblNichi = new System.Windows.Forms.Label();
            this.lblHun = new System.Windows.Forms.Label();
            this.cbMin = new System.Windows.Forms.ComboBox();
            this.cbHour = new System.Windows.Forms.ComboBox();
            this.lblJi = new System.Windows.Forms.Label();
            this.cbSec = new System.Windows.Forms.ComboBox();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.cbWeek = new System.Windows.Forms.ComboBox();
            this.lblYoubi = new System.Windows.Forms.Label();
            this.pnlClockSetting = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.barBackLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barContrast)).BeginInit();
            this.pnlDate.SuspendLayout();
            this.pnlClockSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // barBackLight
            // 
            this.barBackLight.Location = new System.Drawing.Point(3, 159);
            this.barBackLight.Maximum = 16;
            this.barBackLight.Name = "barBackLight";
            this.barBackLight.Size = new System.Drawing.Size(160, 42);
            this.barBackLight.TabIndex = 13;
            this.barBackLight.Scroll += new System.EventHandler(this.barBackLight_Scroll);
            // 
            // barContrast
            // 
            this.barContrast.Location = new System.Drawing.Point(167, 159);
            this.barContrast.Maximum = 8;
            this.barContrast.Name = "barContrast";
            this.barContrast.Size = new System.Drawing.Size(160, 42);
            this.barContrast.TabIndex = 14;
            this.barContrast.Scroll += new System.EventHandler(this.barContrast_Scroll);
            // 
            // lblBackLight
            // 
            this.lblBackLight.AutoSize = true;
            this.lblBackLight.Location = new System.Drawing.Point(3, 144);
            this.lblBackLight.Name = "lblBackLight";
            this.lblBackLight.Size = new System.Drawing.Size(55, 12);
            this.lblBackLight.TabIndex = 0;
            this.lblBackLight.Text = "バックライト";
            // 
            // cbCOMPortList
            // 
            this.cbCOMPortList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMPortList.Enabled = false;
            this.cbCOMPortList.FormattingEnabled = true;
            this.cbCOMPortList.Location = new System.Drawing.Point(18, 12);
            this.cbCOMPortList.Name = "cbCOMPortList";
            this.cbCOMPortList.Size = new System.Drawing.Size(74, 20);
            this.cbCOMPortList.TabIndex = 0;
            // 
            // btnConnect
            // 
            this.btnConnect.Enabled = false;
            this.btnConnect.Location = new System.Drawing.Point(98, 10);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(74, 22);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "接続";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfo.Location = new System.Drawing.Point(12, 250);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(26, 14);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "info";
            this.lblInfo.Click += new System.EventHandler(this.lblInfo_Click);
            // 
            // cbDisplayMode
            // 
            this.cbDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayMode.FormattingEnabled = true;
            this.cbDisplayMode.Items.AddRange(new object[] {
            "西暦 / 24時間制",
            "西暦 / 12時間制",
            "元号 / 24時間制",
            "元号 / 12時間制"});
            this.cbDisplayMode.Location = new System.Drawing.Point(66, 108);
            this.cbDisplayMode.Name = "cbDisplayMode";
            this.cbDisplayMode.Size = new System.Drawing.Size(114, 20);
            this.cbDisplayMode.TabIndex = 12;
            this.cbDisplayMode.SelectionChangeCommitted += new System.EventHandler(this.cbDisplayMode_SelectionChangeCommitted);
            // 
            // lblDispMode
            // 
            this.lblDispMode.AutoSize = true;
            this.lblDispMode.Location = new System.Drawing.Point(3, 111);
            this.lblDispMode.Name = "lblDispMode";
            this.lblDispMode.Size = new System.Drawing.Size(57, 12);
            this.lblDispMode.TabIndex = 0;
            this.lblDispMode.Text = "表示モード";
            // 
            // lblContrast
            // 
            this.lblContrast.AutoSize = true;
            this.lblContrast.Location = new System.Drawing.Point(167, 144);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(55, 12);
            this.lblContrast.TabIndex = 0;
            this.lblContrast.Text = "コントラスト";
            // 
            // rbtnToday
            // 
            this.rbtnToday.AutoSize = true;
            this.rbtnToday.Checked = true;
            this.rbtnToday.Location = new System.Drawing.Point(3, 21);
            this.rbtnToday.Name = "rbtnToday";
            this.rbtnToday.Size = new System.Drawing.Size(81, 16);
            this.rbtnToday.TabIndex = 2;
            this.rbtnToday.TabStop = true;
            this.rbtnToday.Text = "現在の日時";
            this.rbtnToday.UseVisualStyleBackColor = true;
            this.rbtnToday.CheckedChanged += new System.EventHandler(this.rbtnToday_CheckedChanged);
            // 
            // rbtnUser
            // 
            this.rbtnUser.AutoSize = true;
            this.rbtnUser.Location = new System.Drawing.Point(99, 21);
            this.rbtnUser.Name = "rbtnUser";
            this.rbtnUser.Size = new System.Drawing.Size(81, 16);
            this.rbtnUser.TabIndex = 3;
            this.rbtnUser.TabStop = true;
            this.rbtnUser.Text = "任意の日時";
            this.rbtnUser.UseVisualStyleBackColor = true;
            this.rbtnUser.CheckedChanged += new System.EventHandler(this.rbtnUser_CheckedChanged);
            // 
            // btnSetDate
            // 
            this.btnSetDate.Location = new System.Drawing.Point(206, 15);
            this.btnSetDate.Name = "btnSetDate";
            this.btnSetDate.Size = new System.Drawing.Size(96, 22);
            this.btnSetDate.TabIndex = 11;
            this.btnSetDate.Text = "日時をセットする";
            this.btnSetDate.UseVisualStyleBackColor = true;
            this.btnSetDate.Click += new System.EventHandler(this.btnSetDate_Click);
            // 
            // cbYear
            // 
            this.cbYear.BackColor = System.Drawing.Color.White;
            this.cbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYear.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbYear.FormattingEnabled = true;
            this.cbYear.Location = new System.Drawing.Point(3, 3);
            this.cbYear.Name = "cbYear";
            this.cbYear.Size = new System.Drawing.Size(54, 20);
            this.cbYear.TabIndex = 4;
            this.cbYear.SelectionChangeCommitted += new System.EventHandler(this.cbYear_SelectionChangeCommitted);
            // 
            // lblNen
            // 
            this.lblNen.AutoSize = true;
            this.lblNen.Location = new System.Drawing.Point(63, 7);
            this.lblNen.Name = "lblNen";
            this.lblNen.Size = new System.Drawing.Size(17, 12);
            this.lblNen.TabIndex = 0;
            this.lblNen.Text = "年";
            // 
            // lblGatsu
            // 
            this.lblGatsu.AutoSize = true;
            this.lblGatsu.Location = new System.Drawing.Point(132, 7);
            this.lblGatsu.Name = "lblGatsu";
            this.lblGatsu.Size = new System.Drawing.Size(17, 12);
            this.lblGatsu.TabIndex = 0;
            this.lblGatsu.Text = "月";
            // 
            // cbMonth
            // 
            this.cbMonth.BackColor = System.Drawing.Color.White;
            this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonth.FormattingEnabled = true;
            this.cbMonth.Location = new System.Drawing.Point(86, 3);
            this.cbMonth.Name = "cbMonth";
            this.cbMonth.Size = new System.Drawing.Size(40, 20);
            this.cbMonth.TabIndex = 5;
            this.cbMonth.SelectionChangeCommitted += new System.EventHandler(this.cbMonth_SelectionChangeCommitted);
            // 
            // cbDay
            // 
            this.cbDay.BackColor = System.Drawing.Color.White;
            this.cbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDay.FormattingEnabled = true;
            this.cbDay.Location = new System.Drawing.Point(155, 3);
            this.cbDay.Name = "cbDay";
            this.cbDay.Size = new System.Drawing.Size(40, 20);
            this.cbDay.TabIndex = 6;
            this.cbDay.SelectionChangeCommitted += new System.EventHandler(this.cbDay_SelectionChangeCommitted);
            // 
            // lblNichi
            // 
            this.lblNichi.AutoSize = true;
            this.lblNichi.Location = new System.Drawing.Point(201, 7);
            this.lblNichi.Name = "lblNichi";
            this.lblNichi.Size = new System.Drawing.Size(17, 12);
            this.lblNichi.TabIndex = 0;
            this.lblNichi.Text = "日";
            // 
            // lblHun
            // 
            this.lblHun.AutoSize = true;
            this.lblHun.Location = new System.Drawing.Point(112, 33);
            this.lblHun.Name = "lblHun";
            this.lblHun.Size = new System.Drawing.Size(11, 12);
            this.lblHun.TabIndex = 0;
            this.lblHun.Text = "：";
            // 
            // cbMin
            // 
            this.cbMin.BackColor = System.Drawing.Color.White;
            this.cbMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMin.FormattingEnabled = true;
            this.cbMin.Location = new System.Drawing.Point(66, 29);
            this.cbMin.Name = "cbMin";
            this.cbMin.Size = new System.Drawing.Size(40, 20);
            this.cbMin.TabIndex = 9;
            // 
            // cbHour
            // 
            this.cbHour.BackColor = System.Drawing.Color.White;
            this.cbHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHour.FormattingEnabled = true;
            this.cbHour.Location = new System.Drawing.Point(3, 29);
            this.cbHour.Name = "cbHour";
            this.cbHour.Size = new System.Drawing.Size(40, 20);
            this.cbHour.TabIndex = 8;
            // 
            // lblJi
            // 
            this.lblJi.AutoSize = true;
            this.lblJi.Location = new System.Drawing.Point(49, 33);
            this.lblJi.Name = "lblJi";
            this.lblJi.Size = new System.Drawing.Size(11, 12);
            this.lblJi.TabIndex = 0;
            this.lblJi.Text = "：";
            // 
            // cbSec
            // 
            this.cbSec.BackColor = System.Drawing.Color.White;
            this.cbSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSec.FormattingEnabled = true;
            this.cbSec.Location = new System.Drawing.Point(129, 29);
            this.cbSec.Name = "cbSec";
            this.cbSec.Size = new System.Drawing.Size(40, 20);
            this.cbSec.TabIndex = 10;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.cbWeek);
            this.pnlDate.Controls.Add(this.lblYoubi);
            this.pnlDate.Controls.Add(this.cbYear);
            this.pnlDate.Controls.Add(this.cbSec);
            this.pnlDate.Controls.Add(this.lblNen);
            this.pnlDate.Controls.Add(this.lblHun);
            this.pnlDate.Controls.Add(this.lblGatsu);
            this.pnlDate.Controls.Add(this.cbMin);
            this.pnlDate.Controls.Add(this.cbMonth);
            this.pnlDate.Controls.Add(this.cbHour);
            this.pnlDate.Controls.Add(this.cbDay);
            this.pnlDate.Controls.Add(this.lblJi);
            this.pnlDate.Controls.Add(this.lblNichi);
            this.pnlDate.Enabled = false;
            this.pnlDate.Location = new System.Drawing.Point(3, 40);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(308, 52);
            this.pnlDate.TabIndex = 0;
            // 
            // cbWeek
            // 
            this.cbWeek.BackColor = System.Drawing.Color.White;
            this.cbWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWeek.Enabled = false;
            this.cbWeek.FormattingEnabled = true;
            this.cbWeek.Location = new System.Drawing.Point(224, 3);
            this.cbWeek.Name = "cbWeek";
            this.cbWeek.Size = new System.Drawing.Size(40, 20);
            this.cbWeek.TabIndex = 7;
            // 
            // lblYoubi
            // 
            this.lblYoubi.AutoSize = true;
            this.lblYoubi.Location = new System.Drawing.Point(270, 7);
            this.lblYoubi.Name = "lblYoubi";
            this.lblYoubi.Size = new System.Drawing.Size(29, 12);
            this.lblYoubi.TabIndex = 0;
            this.lblYoubi.Text = "曜日";
            // 
            // pnlClockSetting
            // 
            this.pnlClockSetting.Controls.Add(this.label1);
            this.pnlClockSetting.Controls.Add(this.rbtnToday);
            this.pnlClockSetting.Controls.Add(this.pnlDate);
            this.pnlClockSetting.Controls.Add(this.barBackLight);
            this.pnlClockSetting.Controls.Add(this.btnSetDate);
            this.pnlClockSetting.Controls.Add(this.lblBackLight);
            this.pnlClockSetting.Controls.Add(this.rbtnUser);
            this.pnlClockSetting.Controls.Add(this.cbDisplayMode);
            this.pnlClockSetting.Controls.Add(this.barContrast);
            this.pnlClockSetting.Controls.Add(this.lblContrast);
            this.pnlClockSetting.Controls.Add(this.lblDispMode);
            this.pnlClockSetting.Enabled = false;
            this.pnlClockSetting.Location = new System.Drawing.Point(12, 43);
            this.pnlClockSetting.Name = "pnlClockSetting";
            this.pnlClockSetting.Size = new System.Drawing.Size(334, 204);
            this.pnlClockSetting.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "日付と時刻";
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(198, 9);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(148, 30);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Example Works T.Example";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblVersion.Click += new System.EventHandler(this.lblVersion_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 275);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pnlClockSetting);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.cbCOMPortList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "AVR LCD Clock Controler";
            ((System.ComponentModel.ISupportInitialize)(this.barBackLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barContrast)).EndInit();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.pnlClockSetting.ResumeLayout(false);
            this.pnlClockSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent; the timer is registered in it and is disposed with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar barBackLight;
        private System.Windows.Forms.TrackBar barContrast;
        private System.Windows.Forms.Label lblBackLight;
        private System.Windows.Forms.ComboBox cbCOMPortList;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ComboBox cbDisplayMode;
        private System.Windows.Forms.Label lblDispMode;
        private System.Windows.Forms.Label lblContrast;
        private System.Windows.Forms.RadioButton rbtnToday;
        private System.Windows.Forms.RadioButton rbtnUser;
        private System.Windows.Forms.Button btnSetDate;
        private System.Windows.Forms.ComboBox cbYear;
        private System.Windows.Forms.Label lblNen;
        private System.Windows.Forms.Label lblGatsu;
        private System.Windows.Forms.ComboBox cbMonth;
        private System.Windows.Forms.ComboBox cbDay;
        private System.Windows.Forms.Label lblNichi;
        private System.Windows.Forms.Label lblHun;
        private System.Windows.Forms.ComboBox cbMin;
        private System.Windows.Forms.ComboBox cbHour;
        private System.Windows.Forms.Label lblJi;
        private System.Windows.Forms.ComboBox cbSec;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.ComboBox cbWeek;
        private System.Windows.Forms.Label lblYoubi;
        private System.Windows.Forms.Panel pnlClockSetting;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblVersion;
    }
}
