/*
 * Business-card components numbered from 0 in declaration order; BCT_Count is 14, the number of
 * components before it.
 */
namespace RendaLio.DATA
{
    public enum TBCRComponentType
    {
        BCT_FirstName = 0,
        BCT_MiddleName,
        BCT_LastName,
        BCT_ExtraName,
        BCT_PhonePrefix,
        BCT_PhoneCountryCode,
        BCT_PhoneCode,
        BCT_PhoneBody,
        BCT_PhoneExtension,
        BCT_ZipCode,
        BCT_Country,
        BCT_City,
        BCT_StreetAddress,
        BCT_StateUS,
        BCT_Count
    }
}
