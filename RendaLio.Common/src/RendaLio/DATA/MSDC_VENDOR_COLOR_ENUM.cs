namespace RendaLio.DATA
{
    /// <summary>
    /// 颜色设置类型结构
    /// </summary>
    public enum MSDC_VENDOR_COLOR_ENUM
    {
        /// <summary>
        /// 灰阶
        /// </summary>
        MSDC_VENDOR_COLOR_GRAY = 0,
        /// <summary>
        /// 彩阶
        /// </summary>
        MSDC_VENDOR_COLOR_COLOR = 1,
    }

}
