/*
 * Formats durations as clock strings: milliseconds are split into whole seconds, which
 * FormatSecondToString renders as mm:ss or h:mm:ss, plus a trailing fraction of 1, 2 or 3 digits.
 */
using System;

namespace IceEngine.Utils
{
    /// <summary>
    /// 游戏时间格式化工具类
    /// </summary>
    public sealed class TimeUtil
    {
        private const string ZERO = "0";
        private const string DOUBLE_ZERO = "00";

        private TimeUtil() { }

        /// <summary>
        /// 将MilliSeconds格式化成满足游戏要求的类型
        /// </summary>
        /// <param name="time">时间(毫秒为单位)</param>
        /// <param name="milliSecondsDigitNum">毫秒显示位数 (1:显示1位 2:显示2位 其他显示3位)</param>
        /// <param name="isShowHour">是否显示小时</param>
        /// <returns>[小时:]分钟:秒:毫秒</returns>
        public static string FormatMilliSecondsToString(int time, int milliSecondsDigitNum = 2, bool isShowHour = false)
        {
            // Hours default to hidden here, unlike in FormatSecondToString, so long times show
            // large minute counts.
            int second = time / 1000;
            int millisecond = time % 1000;
            // With 1234 ms the seconds part is "00:01"; one digit gives 234 / 100 = 2 and
            // "00:01:2", two give 23 and "00:01:23", and any other value gives three zero-padded
            // digits, so 5 ms shows as "005".
            if (milliSecondsDigitNum == 1)
            {
                millisecond /= 100;
                return String.Format("{0}:{1}", FormatSecondToString(second, isShowHour), millisecond);
            }
            else if (milliSecondsDigitNum == 2)
            {
                millisecond /= 10;
                return String.Format("{0}:{1}", FormatSecondToString(second, isShowHour), millisecond < 10 ? "0" + millisecond : millisecond.ToString());
            }
            else
            {
                return String.Format("{0}:{1}", FormatSecondToString(second, isShowHour), millisecond < 10 ? DOUBLE_ZERO + millisecond : millisecond < 100 ? "0" + millisecond : millisecond.ToString());
            }
        }
           

       /// <summary>
       /// 将秒数格式化为 分钟:秒 或 小时:分钟:秒
       /// </summary>
        public static string FormatSecondToString(int seconds, bool isShowHour = true)
        {
            int min = seconds / 60;
            int sec = seconds - min * 60;
            string formatedTimeString = String.Empty;

            // Under one hour, or with the hour not shown, the result is mm:ss, for example 125 gives
            // "02:05" and, with the hour not shown, 3725 gives "62:05".
            if (min < 60 || !isShowHour)
                formatedTimeString = String.Format("{0}:{1}", min < 10 ? "0" + min : min.ToString(), sec < 10 ? "0" + sec : sec.ToString());
            else
            {
                // From one hour up the hour is split out unpadded: 3725 gives hour 1, min 62 − 60
                // = 2, and "1:02:05".
                int hour = seconds / 3600;
                min -= hour * 60;
                formatedTimeString = String.Format("{0}:{1}:{2}", hour, min < 10 ? "0" + min : min.ToString(), sec < 10 ? "0" + sec : sec.ToString());
            }

            return formatedTimeString;
        }
    }
}
