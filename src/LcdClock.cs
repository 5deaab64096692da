/*
 * Keeps the clock's last known display mode, contrast and backlight. It turns each request into a
 * command byte followed by argument bytes, sent over the CdcIO given to setCdcIO. Setters update
 * the cached fields only when every byte is sent, and getValue reads the three values back in the
 * order mode, contrast, backlight.
 */
using System;

namespace LcdClockControler
{
    class LcdClock
    {
        /// <summary>CdcIO</summary>
        private CdcIO cdcio;
        /// <summary>表示モード</summary>
        public int dispMode;
        /// <summary>コントラスト</summary>
        public int contrast;
        /// <summary>バックライト</summary>
        public int backlight;

        /// <summary>LcdClock</summary>
        public LcdClock()
        {
            // setCdcIO must be called before any command method, because each one uses cdcio
            // directly.
            cdcio = null; // io
            dispMode = contrast = backlight = 0; // data
        }

        /// <summary>CdcIOオブジェクトを設定する</summary>
        /// <param name="cdcio">CdcIO</param>
        public void setCdcIO(CdcIO cdcio)
        {
            this.cdcio = cdcio;
        }

        /// <summary>LE-01に日付・時刻をセットする</summary>
        /// <param name="dt">日時</param>
        /// <returns>成功したか</returns>
        public bool setDate(DateTime dt)
        {
            // && stops at the first failed send, so a failure can leave only part of the command
            // sent. The year goes as two digits (2011 as 11), and the weekday as 0 for Sunday.
            return
             cdcio.sendByte((int)CMD.SET_NOW_TIME) &&
             cdcio.sendByte(dt.Year % 100) &&
             cdcio.sendByte(dt.Month) &&
             cdcio.sendByte(dt.Day) &&
             cdcio.sendByte((int)dt.DayOfWeek) &&
             cdcio.sendByte(dt.Hour) &&
             cdcio.sendByte(dt.Minute) &&
             cdcio.sendByte(dt.Second);
        }

        /// <summary>表示モードをセットする</summary>
        /// <param name="mode">表示モード</param>
        /// <returns>成功したか</returns>
        public bool setDisplayMode(int mode)
        {
            // Accepts only modes 0 to 3; anything else returns false without sending.
            if (mode < 0 || 0x03 < mode) { return false; } // 上限

            bool r = cdcio.sendByte((int)CMD.SET_DISP_MODE) && cdcio.sendByte(mode);
            if (r) { dispMode = mode; }
            return r;
        }

        /// <summary>コントラスト・バックライトをセットする</summary>
        /// <param name="con">コントラスト</param>
        /// <param name="bklt">バックライト</param>
        /// <returns>成功したか</returns>
        public bool setConBkLt(int con, int bklt)
        {
            bool r = cdcio.sendByte((int)CMD.SET_CON_BKLT) && cdcio.sendByte(con) && cdcio.sendByte(bklt);
            if (r) { contrast = con; backlight = bklt; }
            return r;
        }

        /// <summary>LE-01設定状態を取得する</summary>
        /// <returns>成功したか</returns>
        public bool getValue()
        {
            // Each received byte is checked through cmdGetError; a failure partway through leaves
            // the fields already read updated.
            if (!cdcio.sendByte((int)CMD.GET_LE01_STATUS)) { return false; }
            int t = 0; // for Read

            t = cdcio.receiveByte();
            if (cdcio.cmdGetError) { return false; }
            dispMode = t;

            t = cdcio.receiveByte();
            if (cdcio.cmdGetError) { return false; }
            contrast = t;

            t = cdcio.receiveByte();
            if (cdcio.cmdGetError) { return false; }
            backlight = t;

            return true;
        }
    }
}
