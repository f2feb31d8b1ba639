/*
 * Result codes with fixed values; zero means no error, and value 4 has no name.
 */
namespace RendaLio.DATA
{
    public enum FINE_ERROR_CODE
    {
        FINE_ERR_NO_ERROR = 0,
        FINE_ERR_NOT_INITIALIZED = 1,
        FINE_ERR_LICENSE_ERROR = 2,
        FINE_ERR_INVALID_ARGUMENT = 3,
        FINE_ERR_NOT_ENOUGH_MEMORY = 5,
        FINE_ERR_INTERNAL_FAILURE = 6,
        FINE_ERR_TERMINATED_BY_CALLBACK = 7
    }
}
