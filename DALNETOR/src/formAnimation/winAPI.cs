/*
 * Exposes the user32 AnimateWindow function and its single-bit flags, which are ORed together into
 * dwFlags to show or hide a window with an animation.
 */
using System;
using System.Runtime.InteropServices;

namespace formAnimation
{
    public class WinAPI
    {
        //OperationFlag
        public const int AW_HOR_POSITIVE = 0X00000001;
        public const int AW_HOR_NEGATIVE = 0X00000002;
        public const int AW_VER_POSITIVE = 0X00000004;
        public const int AW_VER_NEGATIVE = 0X00000008;
        public const int AW_CENTER = 0X00000010;
        /// <summary>
        /// Without AW_HIDE the call shows the window; for example, AW_ACTIVATE | AW_BLEND gives
        /// 0x000A0000.
        /// </summary>
        public const int AW_HIDE = 0X00010000;
        public const int AW_ACTIVATE = 0X00020000;
        public const int AW_SLIDE = 0X00040000;
        public const int AW_BLEND = 0X00080000;
        [DllImport("user32.dll", EntryPoint = "AnimateWindow", CharSet = CharSet.Auto)]
        public static extern int AnimateWindow(IntPtr hwand, int dwTime, int dwFlags);
    }
}
