/*
 * Warning codes numbered 0 to 3; zero means no warning.
 */
namespace RendaLio.DATA
{
    public enum FINE_WARNING_CODE
    {
        FINE_WARN_NO_WARNING = 0,
        FINE_WARN_SLOW_RECOGNITION = 1,
        FINE_WARN_PROBABLY_BAD_IMAGE = 2,
        FINE_WARN_PROBABLY_WRONG_LANGUAGES = 3
    }
}
