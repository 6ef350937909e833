/*
 * Builds the card's gamma lookup tables through GainGammaTable. GetGammaTable reads gray depth,
 * maximum gamma and the RGammaInfo gamma from the shared CommonConstValue and ConstFunctionList
 * singletons into one GammaParameter. It then calls GetGammaArr once per combination of source
 * width and precision, grouping the results by GammaSource. GetGammaArr may replace the depths
 * with a value derived from gamma_max, turns the int-coded flags into DataConfig booleans, and
 * returns a one-entry dictionary. The first failed table makes the whole build return null.
 */
using Common.Params;
using Nova.DMLayer.Object;
using System.Collections.Generic;

namespace TBSGamma
{
    public class GammaCommon
    {
        public static readonly GammaCommon Instance = new GammaCommon();

        private Dictionary<GammaSource, List<Dictionary<bool, int[]>>> gammaTable = new Dictionary<GammaSource, List<Dictionary<bool, int[]>>>();

        private GammaCommon()
        {

        }


        /// <summary>
        /// 计算G Table.
        /// </summary>
        /// <param name="issucceed">计算gamma表是否成功</param>
        /// <param name="gammaParameters">传入gammaG表计算算法中的七个参数</param>
        /// <param name="videoSource">是10bit视频源还是8bit视频源</param>
        /// <param name="Is22BitOpen">是不是要打开22bit来达到22bit的效果</param>
        /// <param name="gammaDataDepth">gamma数据路径的深度(16,18,20,22,24)</param>
        /// <param name="grayDepth">灰阶深度</param>
        /// <returns></returns>
        public Dictionary<bool, int[]> GetGammaArr(out bool issucceed, GammaParameter gammaParameters, int videoSource, int Is22BitOpen, int gammaDataDepth, int grayDepth)
        {
            // The high-bit path is taken only when multi-mode high-bit gamma is on and 18-bit
            // gamma is not supported; it skips the depth override below and sets
            // new_data_path_process.
            int isMultiModeHighBitGamma = 0;

            if (ConstFunctionList.Instance.IsMultiModeHighBitGamma && !ConstFunctionList.Instance.IsSupport18BitGamma)
            {
                isMultiModeHighBitGamma = 1;
            }

            if (isMultiModeHighBitGamma == 0)
            {
                // The override applies only without the precision flag and with low_effect 0; for
                // example, gamma_max 5000 gives 13, which replaces both the 24-bit data path and
                // the panel depth passed in.
                if (Is22BitOpen == 0)
                {
                    if (gammaParameters.low_effect == 0)
                    {
                        grayDepth = GetGrayScaleByGclkNumPerRef(gammaParameters.gamma_max);
                        gammaDataDepth = grayDepth;
                    }
                }
            }

            GainGammaTable gainGammaTable = new GainGammaTable();
            DataConfig dataConfig = new DataConfig();
            dataConfig.gamma = gammaParameters.gammaValue;
            dataConfig.input_source_bit = videoSource;
            dataConfig.data_path_bit_depth = gammaDataDepth;
            dataConfig.panel_bit_depth = grayDepth;
            dataConfig.lumratio = gammaParameters.lumratio;
            dataConfig.lowgray_set = gammaParameters.lowgray_set;
            dataConfig.gamma_max = gammaParameters.gamma_max;
            // From gammaParameters only gammaValue, lumratio, lowgray_set, gamma_max and
            // low_effect are read; the widths, depths and other flags come from the arguments.
            // low_effect is inverted, so an int 0 becomes true.
            dataConfig.precision_gray = Is22BitOpen == 1;
            dataConfig.low_effect = gammaParameters.low_effect == 0;
            dataConfig.new_data_path_process = isMultiModeHighBitGamma == 1;

            int[] newGammaArray;
            // A failed call leaves newGammaArray null while the entry is still added
            // below.
            issucceed = gainGammaTable.GetGammaTable(out newGammaArray, ref dataConfig);

            Dictionary<bool, int[]> gammaTableDic = new Dictionary<bool, int[]>();
            // Calls with Is22BitOpen 1 store their table under true, and calls with 0 store it
            // under false.
            gammaTableDic.Add(dataConfig.precision_gray, newGammaArray);


            return gammaTableDic;
        }

        /// <summary>
        /// Each list holds the precision table first (gray depth 18), then for 8-bit and 10-bit the
        /// table at the card's own gray depth; HDR gets only the precision table.
        /// </summary>
        public Dictionary<GammaSource, List<Dictionary<bool, int[]>>> GetGammaTable()
        {
            Dictionary<GammaSource, List<Dictionary<bool, int[]>>> gammaArr = new Dictionary<GammaSource, List<Dictionary<bool, int[]>>>();

            List<Dictionary<bool, int[]>> sourceTables = new List<Dictionary<bool, int[]>>();
            gammaArr.Clear();
            bool issucceed;
            int[] grayDepths = new int[2];
            grayDepths[0] = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.GrayDepth;
            grayDepths[1] = 18;
            GammaParameter gammaParameters;
            gammaParameters.gamma_max = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.MaxGamma;
            // 1.0 / (1 << 4) is 0.0625, and the same value is assigned again below.
            gammaParameters.lowgray_set = 1.0 / (1 << 4);     // 不用跟屏的最大bit计算，为了后续稳定性总是固定的给16.
            gammaParameters.gammaValue = CommonConstValue.Instance.ReceiverCardInstance.VarData.DisplayParam.Gamma.RGammaInfo.Value;
            // GetGammaArr reads none of these two fields, panel_bit_depth, precision_gray or
            // new_data_path_process; it takes those from its arguments.
            gammaParameters.input_source_bit = -1;
            gammaParameters.data_path_bit_depth = -1;
            gammaParameters.panel_bit_depth = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.GrayDepth;        // 与PWM矫正相关，面板的位宽
            gammaParameters.lumratio = 1;
            gammaParameters.lowgray_set = 1.0 / (1 << 4);
            gammaParameters.precision_gray = ConstFunctionList.Instance.IsSupport18BitGamma ? 1 : 0;
            // Low_effect true gives 0, which for non-precision tables outside the high-bit path
            // makes GetGammaArr recompute the depths and pass low_effect true to the native
            // routine.
            gammaParameters.low_effect = ConstFunctionList.Instance.Low_effect ? 0 : 1;   // (需要 pwm 时为0，不需要 pwm 为1)
            gammaParameters.new_data_path_process = 1;

            // 8bit视频源
            sourceTables.Add(GetGammaArr(out issucceed, gammaParameters, 8, 1, 24, grayDepths[1]));
            // Returning here discards any tables already built.
            if (!issucceed)
                return null;

            sourceTables.Add(GetGammaArr(out issucceed, gammaParameters, 8, 0, 24, grayDepths[0]));
            if (!issucceed)
                return null;

            gammaArr.Add(GammaSource.Bit8, sourceTables);

            // 10bit视频源
            sourceTables = new List<Dictionary<bool, int[]>>();
            sourceTables.Add(GetGammaArr(out issucceed, gammaParameters, 10, 1, 24, grayDepths[1]));
            if (!issucceed)
                return null;
            sourceTables.Add(GetGammaArr(out issucceed, gammaParameters, 10, 0, 24, grayDepths[0]));
            if (!issucceed)
                return null;

            gammaArr.Add(GammaSource.Bit10, sourceTables);

            // 10bit下的HDR
            sourceTables = new List<Dictionary<bool, int[]>>();
            // HDR uses the same arguments as the first 10-bit call, so its table is computed from
            // identical inputs.
            sourceTables.Add(GetGammaArr(out issucceed, gammaParameters, 10, 1, 24, grayDepths[1]));
            if (!issucceed)
                return null;

            gammaArr.Add(GammaSource.Bit10HDR, sourceTables);

            return gammaArr;
        }

        /// <summary>
        /// Maps gamma_max to a bit count over doubling ranges: below 2048 gives 11, [2048, 4096)
        /// gives 12, and so on up to [32768, 65536] inclusive, which gives 16; anything above 65536
        /// falls back to 12.
        /// </summary>
        public byte GetGrayScaleByGclkNumPerRef(int maxGammaValue)
        {
            int maxGammaNumber = maxGammaValue;
            byte grayScale;

            if (maxGammaNumber < (2 << 10))
            {
                grayScale = 11;
            }
            else if (maxGammaNumber >= (2 << 10) && maxGammaNumber < (2 << 11))
            {
                grayScale = 12;
            }
            else if (maxGammaNumber >= (2 << 11) && maxGammaNumber < (2 << 12))
            {
                grayScale = 13;
            }
            else if (maxGammaNumber >= (2 << 12) && maxGammaNumber < (2 << 13))
            {
                grayScale = 14;
            }
            else if (maxGammaNumber >= (2 << 13) && maxGammaNumber < (2 << 14))
            {
                grayScale = 15;
            }
            else if (maxGammaNumber >= (2 << 14) && maxGammaNumber <= (2 << 15))
            {
                grayScale = 16;
            }
            else
            {
                grayScale = 12;
            }
            return grayScale;
        }

    }
}
