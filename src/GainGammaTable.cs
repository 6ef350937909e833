/*
 * Wraps a native gamma-table routine. GetGammaTable allocates an int buffer of 2^input_source_bit
 * entries, pins it, and passes its address with the DataConfig to the imported GammaTable export,
 * treating a zero return as success. IntArrayToString formats an int array as rows of text, and a
 * version query is also imported.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
namespace TBSGamma
{
    /// <summary>
    /// 伽玛Table表类：该类里面封装着对调试工具的调用
    /// </summary>
    public class GainGammaTable
    {
        /// <summary>
        /// 该方法是用于调用校正算法工具
        /// </summary>
        /// <param name="GammaLUT"></param>
        /// <param name="dataConfig"></param>
        /// <returns></returns>
        [DllImport("GammaOpt0201.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "GammaTable")]
        public unsafe static extern Int32 GammaTable(Int32* GammaLUT, ref DataConfig dataConfig);

        public unsafe bool GetGammaTable(out int[] gammaTable, ref DataConfig dataConfig)
        {
            gammaTable = null;
            try
            {
                // There is one entry per input code, so an 8-bit source gives 256 entries and a
                // 10-bit source gives 1024.
                gammaTable = new int[1 << dataConfig.input_source_bit];
                fixed (int* p = &gammaTable[0])
                {
                    // Any non-zero return discards the buffer and reports failure.
                    if (GammaTable(p, ref dataConfig) == 0)
                    {
                        return true;
                    }

                    gammaTable = null;
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception reports false; if it is thrown after allocation, gammaTable still
                // holds the unfilled array.
                return false;
            }
        }

        /// <summary>
        /// 该方法是用于判断校正算法的版本号 
        /// </summary>
        /// <returns></returns>
        [DllImport("GammaOpt0201.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 GetModelDLLVersion();

        /// <summary>
        /// Separates values with spaces and ends every length-th value with a newline, so
        /// {1,2,3,4,5} with length 2 gives "1 2\n3 4\n5"; length must be non-zero and data
        /// non-empty.
        /// </summary>
        public static string IntArrayToString(int[] data, int length)
        {
            int index = 0;
            StringBuilder sb = new StringBuilder();
            while (index < data.Length - 1)
            {
                sb.Append(Convert.ToString(data[index++]));
                if (index % length == 0)
                {
                    sb.Append('\n');
                }
                else
                {
                    sb.Append(' ');
                }
            }
            sb.Append(Convert.ToString(data[data.Length - 1]));
            return sb.ToString();
        }
    }


}
