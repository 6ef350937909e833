using System;

namespace TBSGamma
{
    /// <summary>
    /// Passed by ref to the native GammaTable call, so field order and types must stay as they are
    /// to match the native layout.
    /// </summary>
    public struct DataConfig
    {
        /// <summary>
        /// 屏幕的伽玛曲线值
        /// </summary>
        public double gamma;
        /// <summary>
        /// 视频源的位宽
        /// </summary>
        public Int32 input_source_bit;
        /// <summary>
        /// 数据通路的位宽
        /// </summary>
        public Int32 data_path_bit_depth;
        /// <summary>
        /// 屏驱动IC的位宽
        /// </summary>
        public Int32 panel_bit_depth;
        /// <summary>
        /// 亮度系数，系数越大屏幕越亮，BLA 输出 L = L0*lumratio*((X/max)^gamma)
        /// </summary>
        public double lumratio;
        /// <summary>
        /// Low-gray setting; GammaCommon always feeds it 1/16.
        /// </summary>
        public double lowgray_set;
        /// <summary>
        /// true  for new mode low gray.
        /// false for orignal mode low gray.
        /// </summary>
        public bool low_effect;
        /// <summary>
        /// 最大gamma值
        /// </summary>
        public Int32 gamma_max;
        /// <summary>
        /// 数据路径位宽是否增加2位， 20->22， 16-> 18.
        /// </summary>
        public bool precision_gray;
        /// <summary>
        /// 是否是HDMI上HDR模式 ，和之前的低位宽，高位宽处理一样，对数据进行处理
        /// </summary>
        // 如果高位宽的模式也要使用GAMMA校正，直接输出拉伸的数据；
        public bool new_data_path_process;
    }

    /// <summary>
    /// 内部gamma数据的参数
    /// </summary>
    public struct GammaParameter
    {
        /// <summary>
        /// 屏幕的伽玛曲线值
        /// </summary>
        public double gammaValue;
        /// <summary>
        /// 视频源的位宽
        /// </summary>
        public Int32 input_source_bit;
        /// <summary>
        /// 数据通路的位宽
        /// </summary>
        public Int32 data_path_bit_depth;
        /// <summary>
        /// 屏驱动IC的位宽
        /// </summary>
        public Int32 panel_bit_depth;
        /// <summary>
        /// 亮度系数，系数越大屏幕越亮，BLA 输出 L = L0*lumratio*((X/max)^gamma)
        /// </summary>
        public double lumratio;
        /// <summary>
        /// Copied unchanged into DataConfig.lowgray_set.
        /// </summary>
        public double lowgray_set;
        /// <summary>
        /// 最大gamma值
        /// </summary>
        public Int32 gamma_max;
        /// <summary>
        /// 数据路径位宽是否增加2位， 20->22， 16-> 18.
        /// </summary>
        public Int32 precision_gray;
        /// <summary>
        /// true  for new mode low gray.
        /// false for orignal mode low gray.
        /// </summary>
        public Int32 low_effect;
        /// <summary>
        /// 是否是HDMI上HDR模式 ，和之前的低位宽，高位宽处理一样，对数据进行处理
        /// </summary>
        // 如果高位宽的模式也要使用GAMMA校正，直接输出拉伸的数据；
        public Int32 new_data_path_process;
    }

    /// <summary>
    /// G表的枚举源，这里的枚举要与外部写入的枚举保持一致
    /// </summary>
    public enum GammaSource
    {
        /// <summary>
        /// Values are fixed from 0 upward and must match the enumeration written outside; add new
        /// members only at the end.
        /// </summary>
        Bit8 = 0,
        Bit10,
        Bit10HDR,
        unkown
    }
}
