/*
 * Wraps a serial port for byte-at-a-time exchange with the LE-01 over AVR-CDC, and defines the
 * command codes and AVR register addresses sent over it. Open creates and opens the port, and
 * initSerial then sends INIT_SERIAL and accepts only 0x55 in reply. sendByte and receiveByte are
 * the primitives the rest is built on. receiveByte reports failure through the shared cmdGetError
 * flag, so callers read that flag after each read. While port is null or closed, the try blocks
 * turn each failure into false or -1.
 */
using System;
using System.IO.Ports;

namespace LcdClockControler
{
    /// <summary>LE-01へのコマンド</summary>
    enum CMD
    {
        /// <summary>日時をセットする</summary>
        SET_NOW_TIME = 0x01,
        /// <summary>表示モードをセットする</summary>
        SET_DISP_MODE = 0x02,
        /// <summary>コントラスト・バックライトをセットする</summary>
        SET_CON_BKLT = 0x03,
        /// <summary>LE-01設定状態を取得する</summary>
        GET_LE01_STATUS = 0x04,
        /// <summary>SFRに書き込む</summary>
        SET_SFR = 0x05,
        /// <summary>シリアル通信を初期化する</summary>
        INIT_SERIAL = 0x06,
    }

    /// <summary>AVRのSFR (データ空間アドレス)</summary>
    enum SFR
    {
        /// <summary>PORTB方向レジスタ</summary>
        DDRB = 0x37,
        /// <summary>PORTB出力レジスタ</summary>
        PORTB = 0x38,
    }

    /// <summary>AVR-CDCとの1バイト単位のシリアル入出力</summary>
    class CdcIO : IDisposable
    {
        /// <summary>INIT_SERIALへの応答</summary>
        private const int INIT_ACK = 0x55;
        /// <summary>タイムアウト(ms)</summary>
        private const int TIMEOUT = 500;

        /// <summary>シリアルポート</summary>
        private SerialPort port;
        /// <summary>受信エラー</summary>
        public bool cmdGetError;

        /// <summary>ポートが開いているか</summary>
        public bool IsOpen
        {
            // Reads false after Dispose too, because Dispose sets port back to null.
            get { return port != null && port.IsOpen; }
        }

        /// <summary>ポートを開く</summary>
        /// <param name="name">ポート名</param>
        /// <returns>成功したか</returns>
        public bool Open(string name)
        {
            // Any exception from creating, configuring or opening the port, such as an unknown or
            // busy name, ends in Dispose, so port is null again and IsOpen reads false.
            try
            {
                port = new SerialPort(name, 9600, Parity.None, 8, StopBits.One); // CDCは速度無視
                // With both timeouts at 500 ms, a silent device makes ReadByte throw instead of
                // blocking forever; receiveByte turns that into -1.
                port.ReadTimeout = TIMEOUT; port.WriteTimeout = TIMEOUT; // 時間
                port.Open();
                return true;
            }
            catch (Exception) { Dispose(); return false; } // 失敗
        }

        /// <summary>シリアル通信を初期化する (ハンドシェイク)</summary>
        /// <returns>LE-01が応答したか</returns>
        public bool initSerial()
        {
            // Discarding stale input first keeps a leftover byte from an earlier exchange from
            // being taken as the acknowledgement.
            try { port.DiscardInBuffer(); } // 古い受信を捨てる
            catch (Exception) { return false; }
            if (!sendByte((int)CMD.INIT_SERIAL)) { return false; } // 送信
            int r = receiveByte(); // 応答
            // Both checks are needed: a failed read gives -1 with the flag set, while a wrong
            // device may answer with some other byte.
            return !cmdGetError && r == INIT_ACK;
        }

        /// <summary>1バイト送信する</summary>
        /// <param name="b">値</param>
        /// <returns>成功したか</returns>
        public bool sendByte(int b)
        {
            // Only the low 8 bits of b go out; for example 256 is sent as 0 and -1 as 0xFF.
            try { port.Write(new byte[] { (byte)b }, 0, 1); return true; }
            catch (Exception) { return false; } // 失敗
        }

        /// <summary>1バイト受信する (失敗時はcmdGetError)</summary>
        /// <returns>値</returns>
        public int receiveByte()
        {
            try
            {
                int b = port.ReadByte(); // 時間内に1バイト
                // ReadByte returns -1 at end of stream, so a negative value also sets the flag. A
                // good read clears it, so the flag describes only the latest read.
                cmdGetError = b < 0; return b;
            }
            catch (Exception) { cmdGetError = true; return -1; } // タイムアウト等
        }

        /// <summary>SFRに値を書き込む</summary>
        /// <param name="reg">レジスタ</param>
        /// <param name="value">値</param>
        /// <returns>成功したか</returns>
        public bool Set(SFR reg, int value)
        {
            // The && chain stops at the first failed write and returns false; bytes already
            // written stay sent.
            return sendByte((int)CMD.SET_SFR) && sendByte((int)reg) && sendByte(value);
        }

        /// <summary>ポートを閉じる</summary>
        public void Close()
        {
            // Close leaves port non-null, so IsOpen turns false; only Dispose releases the object
            // and sets port to null.
            if (port != null) { port.Close(); }
        }

        /// <summary>ポートを破棄する</summary>
        public void Dispose()
        {
            // A second Dispose does nothing because port is already null.
            if (port != null) { port.Dispose(); port = null; }
        }
    }
}
