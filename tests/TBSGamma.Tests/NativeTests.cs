/*
 * Runs the native-backed gamma jobs on fixed inputs and checks table sizes and end values. It
 * covers the full per-source build from the card singleton, GetGammaArr in each flag and precision
 * mode, and GainGammaTable sizing. Each test resets the static flags first, because they persist
 * between tests.
 */
using System.Collections.Generic;
using Common.Params;
using TBSGamma;
using Xunit;

namespace TBSGamma.Tests
{
    /// <summary>
    /// The jobs that call the native library. They set the shared singletons, so they stay in this
    /// one class, whose tests xunit never runs in parallel with one another.
    /// </summary>
    public class NativeTests
    {
        /// <summary>
        /// Only the multi-mode switch varies; 18-bit support and low effect are always cleared.
        /// </summary>
        private static void SetFlags(bool multiModeHighBit)
        {
            ConstFunctionList.Instance.IsMultiModeHighBitGamma = multiModeHighBit;
            ConstFunctionList.Instance.IsSupport18BitGamma = false;
            ConstFunctionList.Instance.Low_effect = false;
        }

        /// <summary>
        /// Each source must give two tables. The first is keyed true and ends at 2^18-1 (262143),
        /// the second is keyed false and ends at 2^16-1 (65535), and both have the given entry
        /// count.
        /// </summary>
        private static void AssertTables(List<Dictionary<bool, int[]>> tables, int entries)
        {
            Assert.Equal(2, tables.Count);
            Assert.Equal(entries, tables[0][true].Length);
            Assert.Equal((1 << 18) - 1, tables[0][true][entries - 1]);
            Assert.Equal(entries, tables[1][false].Length);
            Assert.Equal((1 << 16) - 1, tables[1][false][entries - 1]);
        }

        [Fact]
        public void GetGammaTableBuildsEverySource()
        {
            SetFlags(false);
            var card = CommonConstValue.Instance.ReceiverCardInstance;
            card.ConstData.CapabilityParam.GrayDepth = 16;
            card.ConstData.CapabilityParam.MaxGamma = 3000;
            card.VarData.DisplayParam.Gamma.RGammaInfo.Value = 2.8;

            var tables = GammaCommon.Instance.GetGammaTable();

            // 8-bit input gives 256 entries, and 10-bit and HDR give 1024. HDR yields a single
            // table, keyed true.
            AssertTables(tables[GammaSource.Bit8], 256);
            AssertTables(tables[GammaSource.Bit10], 1024);
            var hdr = Assert.Single(tables[GammaSource.Bit10HDR]);
            Assert.Equal(1024, hdr[true].Length);

            // A zero gamma value makes the whole build return null.
            card.VarData.DisplayParam.Gamma.RGammaInfo.Value = 0;
            Assert.Null(GammaCommon.Instance.GetGammaTable());
        }

        [Fact]
        public void GetGammaArrTakesDepthFromGammaMaxOnlyOutsidePrecisionAndMultiMode()
        {
            SetFlags(false);
            GammaParameter parameters = new GammaParameter();
            parameters.gammaValue = 2.8;
            parameters.lumratio = 1;
            parameters.lowgray_set = 1.0 / 16;
            parameters.gamma_max = 3000;
            parameters.low_effect = 0;
            bool issucceed;

            // With precision 0 and multi-mode off, 3000 fits in 12 bits, so the last entry is 4095
            // rather than the 16-bit maximum.
            var derived = GammaCommon.Instance.GetGammaArr(out issucceed, parameters, 8, 0, 24, 16);
            Assert.True(issucceed);
            Assert.Equal(4095, derived[false][255]);

            // Precision 1 keys the table true and reaches the 18-bit depth passed last.
            var precision = GammaCommon.Instance.GetGammaArr(out issucceed, parameters, 8, 1, 24, 18);
            Assert.Equal((1 << 18) - 1, precision[true][255]);

            SetFlags(true);
            // Multi-mode reaches the passed 16-bit maximum, 65535, despite gamma_max; the flags
            // are reset afterwards.
            var multiMode = GammaCommon.Instance.GetGammaArr(out issucceed, parameters, 8, 0, 24, 16);
            Assert.Equal(65535, multiMode[false][255]);
            SetFlags(false);

            parameters.gammaValue = 0;
            // Zero gamma clears issucceed and leaves the false entry null.
            var refused = GammaCommon.Instance.GetGammaArr(out issucceed, parameters, 8, 0, 24, 16);
            Assert.False(issucceed);
            Assert.Null(refused[false]);
        }

        [Fact]
        public void GainGammaTableSizesTheTableByInputBits()
        {
            DataConfig config = new DataConfig();
            config.gamma = 2.8;
            config.lumratio = 1;
            config.panel_bit_depth = 16;
            config.input_source_bit = 8;
            int[] table;

            Assert.True(new GainGammaTable().GetGammaTable(out table, ref config));
            Assert.Equal(256, table.Length);

            // A negative input bit count is refused and leaves the table null.
            config.input_source_bit = -1;
            Assert.False(new GainGammaTable().GetGammaTable(out table, ref config));
            Assert.Null(table);
        }
    }
}
