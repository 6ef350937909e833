/*
 * Stand-in for the native gamma correction library GammaOpt0201.dll, written from its callers
 * (GainGammaTable.GammaTable and DataConfig in src/GammaDLL.cs). It fills the table with the plain
 * curve of the DataConfig.lumratio comment, L = L0 * lumratio * (x / max)^gamma.
 */
#include <math.h>

/* Matches DataConfig in src/GammaDLL.cs field for field; its bools are marshalled as 4-byte ints. */
typedef struct
{
    double gamma;
    int input_source_bit;
    int data_path_bit_depth;
    int panel_bit_depth;
    double lumratio;
    double lowgray_set;
    int low_effect;
    int gamma_max;
    int precision_gray;
    int new_data_path_process;
} DataConfig;

/*
 * Writes 2^input_source_bit entries, x -> round(L0 * lumratio * (x / (2^input_source_bit - 1))^gamma)
 * with L0 = 2^panel_bit_depth - 1 and no entry above L0. Returns 0, or 1 without writing anything
 * when the configuration is out of range.
 */
int GammaTable(int *GammaLUT, DataConfig *dataConfig)
{
    if (!(dataConfig->gamma > 0) || !(dataConfig->lumratio > 0)
        || dataConfig->input_source_bit < 1 || dataConfig->input_source_bit > 16
        || dataConfig->panel_bit_depth < 1 || dataConfig->panel_bit_depth > 30)
    {
        return 1;
    }

    int count = 1 << dataConfig->input_source_bit;
    double top = (double)((1 << dataConfig->panel_bit_depth) - 1);
    for (int x = 0; x < count; x++)
    {
        double value = top * dataConfig->lumratio * pow((double)x / (count - 1), dataConfig->gamma);
        GammaLUT[x] = (int)lround(value > top ? top : value);
    }
    return 0;
}
