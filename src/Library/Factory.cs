/*
 * Looks up display labels for numeric attribute codes of four object attributes. Each static
 * method builds a fixed, sparsely filled string array on every call and returns the entry at the
 * given index, so nothing is shared between calls.
 */
using System;
using Collector;

namespace Library
{
    /// <summary>
    /// Holds no state; the constructor does nothing and every lookup is static, so an instance is
    /// never needed to call them.
    /// </summary>
    public class Factory
    {
        #region 物件屬性列舉

        /// <summary>
        /// 物件值
        /// </summary>
        public static String Get_CATLIT_Value(Int32 index)
        {
            // Indices outside 0 to 5 return an empty string, but in-range slots with no label (0,
            // 2, 3, 4) return null, so callers can get two different "no value" results.
            if (index < 0 || index > 5)
            {
                return "";
            }
            String[] mValue = new String[6];
            mValue[1] = "【1】閃光標誌(主要指標燈)……等";
            mValue[5] = "【5】防護危險物(礁)石、殘骸物樁、傳輸線номеров……等";
            return mValue[index];
        }

        /// <summary>
        /// 物件值
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static String Get_LITCHR_Value(Int32 index)
        {
            if (index < 0 || index > 14)
            {
                return "";
            }
            // Here each label's bracketed number is one above its slot, so index 3 yields the 【4】
            // entry; slot 0 is never set and returns null.
            String[] mValue = new String[15];
            mValue[1] = "【2】";
            mValue[2] = "【3】";
            mValue[3] = "【4】閃光燈……等";
            mValue[4] = "【5】閃光浮標、警告浮標……等";
            mValue[5] = "【6】測速檯、狀態號-測速觀測點……等";
            mValue[6] = "【7】狀態號、船垢塊、船舶監視觀測點……等";
            mValue[7] = "【8】掃射標桿……等";
            mValue[8] = "【9】旋轉旗……等";
            mValue[9] = "【10】閃光浮標(閃光黃燈)……等";
            mValue[10] = "【11】閃光燈(主要指導燈)、閃光浮標、光標桿……等";
            mValue[11] = "【12】區別旗-標示著裝錨地之類……等";
            mValue[12] = "【13】轉角標誌……等";
            mValue[13] = "【14】可通航閃光浮標……等";
            mValue[14] = "【15】禁止區政府邊界終點……等";
            return mValue[index];
        }

        /// <summary>
        /// 物件值
        /// </summary>
        public static String Get_COLOUR_Value(Int32 index)
        {
            if (index < 0 || index > 6)
            {
                return "";
            }
            // Only slots 1, 3, 4 and 6 are filled; index 2, for example, passes the 0 to 6 check
            // and returns null.
            String[] mValue = new String[7];
            mValue[1] = "【2】";
            mValue[3] = "【4】";
            mValue[4] = "【5】白色";
            mValue[6] = "【7】琥珀色";
            return mValue[index];
        }

        /// <summary>
        /// 物件值
        /// </summary>
        public static String Get_STATUS_Value(Int32 index)
        {
            if (index < 0 || index > 11)
            {
                return "";
            }
            // Only slots 2, 7, 8 and 11 carry labels; every other index from 0 to 11 returns null.
            String[] mValue = new String[12];
            mValue[2] = "【3】隱蔽";
            mValue[7] = "【8】不恰當";
            mValue[8] = "【9】計畫內";
            mValue[11] = "【12】懷疑";
            return mValue[index];
        }
        #endregion

        /// <summary>
        /// 建構子
        /// </summary>
        public Factory()
        {
        }
    }
}
