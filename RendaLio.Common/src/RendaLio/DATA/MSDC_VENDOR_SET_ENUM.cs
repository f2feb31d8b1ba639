namespace RendaLio.DATA
{
    /// <summary>
    /// 设置函数训态结构
    /// </summary>
    public enum MSDC_VENDOR_SET_ENUM
    {
        /// <summary>
        /// The values are implicit, 0 and 1.
        /// </summary>
        MSDC_VENDOR_SET_COMMAND,			//Execute command (MSDC_VENDOR_COMMAND_ENUM)
        MSDC_VENDOR_SET_VERIFY_DATA,		//Set verification data (int)
    }
}
