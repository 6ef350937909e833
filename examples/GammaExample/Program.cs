/*
 * Fills the shared receiver-card singleton from up to three optional command-line arguments, asks
 * GammaCommon for the gamma tables of every video source, and prints each table under its source
 * and key. It exits with 1 when no tables come back and 0 otherwise.
 */
using System;
using Common.Params;
using TBSGamma;

namespace GammaExample
{
    /// <summary>
    /// Sets a receiver card's gray depth, max gamma and gamma value, then prints the gamma tables
    /// of every video source.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var card = CommonConstValue.Instance.ReceiverCardInstance;
            // The arguments are positional: gray depth, max gamma, then gamma value. A missing one
            // takes its default (16, 3000, 2.8), and a non-numeric one makes Parse throw.
            card.ConstData.CapabilityParam.GrayDepth = args.Length > 0 ? int.Parse(args[0]) : 16;
            card.ConstData.CapabilityParam.MaxGamma = args.Length > 1 ? int.Parse(args[1]) : 3000;
            card.VarData.DisplayParam.Gamma.RGammaInfo.Value = args.Length > 2 ? double.Parse(args[2]) : 2.8;

            var gammaTable = GammaCommon.Instance.GetGammaTable();
            if (gammaTable == null)
            {
                Console.WriteLine("The gamma tables could not be computed.");
                return 1;
            }

            foreach (var source in gammaTable)
            {
                Console.WriteLine(source.Key);
                foreach (var tables in source.Value)
                {
                    foreach (var table in tables)
                    {
                        Console.WriteLine(table.Key);
                        // Prints the table's values with a line break after every 16.
                        Console.WriteLine(GainGammaTable.IntArrayToString(table.Value, 16));
                    }
                }
            }
            return 0;
        }
    }
}
