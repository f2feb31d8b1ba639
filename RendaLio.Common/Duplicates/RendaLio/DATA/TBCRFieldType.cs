/*
 * Business-card field kinds numbered 0 to 9; BFT_Count is 10, counting them.
 */
namespace RendaLio.DATA
{
    public enum TBCRFieldType
    {
        BFT_Phone,
        BFT_Fax,
        BFT_Mobile,
        BFT_Email,
        BFT_Web,
        BFT_Address,
        BFT_Name,
        BFT_Company,
        BFT_Job,
        BFT_Text,
        BFT_Count
    }
}
