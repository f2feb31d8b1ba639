/*
 * Each value is a distinct bit, so attributes combine with OR; UNCERTAIN is bit 16.
 */
namespace RendaLio.DATA
{
    public enum CharacterAttributes
    {
        FINE_ATTR_ITALIC = 1,
        FINE_ATTR_BOLD = 2,
        FINE_ATTR_UNDERLINED = 4,
        FINE_ATTR_STRIKETHROUGH = 8,
        FINE_ATTR_SMALLCAPS = 16,
        FINE_ATTR_SUPERSCRIPT = 32,
        FINE_ATTR_UNCERTAIN = 0x10000
    }
}
