namespace RendaLio.DATA
{
    /// <summary>
    /// 导出语言
    /// </summary>
    public enum TLanguageID
    {
        /// <summary>
        /// These values map one-to-one onto recognition engine language IDs, so no value may be
        /// renumbered.
        /// </summary>
        LID_Undefined = 0x0, // default value. affects all languages

        LID_Afrikaans = 0x1, // -- LANG_AFRIKAANS
        LID_Albanian = 0x2, // -- LANG_ALBANIAN
        LID_Basque = 0x3, // -- LANG_BASQUE
        LID_Breton = 0x4, // -- LANG_FRENCH (with non-ASCII symbols)
        LID_Bulgarian = 0x5, // -- LANG_BULGARIAN
        LID_Byelorussian = 0x6, // -- LANG_BELORUSSIAN (non-ASCII symbols are present)
        LID_Catalan = 0x7, // -- LANG_CATALAN
        LID_Chechen = 0x8, // -- LANG_RUSSIAN (with non-ASCII symbols)
        LID_CrimeanTatar = 0x9, // -- LANG_TURKISH (but Arabic style: Russian Unicode charset)
        LID_Croatian = 0xa, // -- LANG_CROATIAN (Croatian Unicode charset)
        LID_Czech = 0xb, // -- LANG_CZECH
        LID_Danish = 0xc, // -- LANG_DANISH
        LID_Dutch = 0xd, // -- LANG_DUTCH
        LID_DutchBelgian = 0xe, // -- LANG_DUTCH (DutchBelgian)
        LID_English = 0xf, // -- LANG_ENGLISH
        LID_Estonian = 0x10, // -- LANG_ESTONIAN
        LID_Fijian = 0x11, // -- LANG_ENGLISH (but difference in recognition language packs)
        LID_Finnish = 0x12, // -- LANG_FINNISH
        LID_French = 0x13, // -- LANG_FRENCH
        LID_German = 0x14, // -- LANG_GERMAN
        LID_GermanNewSpelling = 0x15, // -- LANG_GERMAN (very close to LID_German, but very useful to distinguish)
        LID_Greek = 0x16, // -- LANG_GREEK
        LID_Hawaiian = 0x17, // -- LANG_ENGLISH (but difference in recognition language packs)
        LID_Hungarian = 0x18, // -- LANG_HUNGARIAN
        LID_Icelandic = 0x19, // -- LANG_ICELANDIC
        LID_Indonesian = 0x1a, // -- LANG_INDONESIAN
        LID_Irish = 0x1b, // -- LANG_ENGLISH (but Gaelic specific characters)
        LID_Italian = 0x1c, // -- LANG_ITALIAN
        LID_Kabardian = 0x1d, // -- LANG_RUSSIAN (with non-ASCII symbols)
        LID_Latin = 0x1e, // -- LANG_ENGLISH (with non-ASCII symbols?)
        LID_Latvian = 0x1f, // -- LANG_LATVIAN
        LID_Lithuanian = 0x20, // -- LANG_LITHUANIAN
        LID_Macedonian = 0x21, // -- LANG_MACEDONIAN (Russian Unicode charset)
        LID_Malay = 0x22, // -- LANG_MALAY
        LID_Maori = 0x23, // -- LANG_ENGLISH (but difference in recognition language packs)
        LID_Mixed = 0x24, // -- LANGS: English, Polish, Czech, Slovak, Hungarian, Russian, Bulgarian, Ukrainian,
        // -- Serbian, Macedonian, Belorussian, Chechen, Kabardian, Moldavian, Mongol,
        // -- Kirghiz, Tadzhik, Uighur, Bashkir, Tatar, Chuvash, Nogayhan, Yakut,
        // -- Turkmen, Azerbaijani, Adyghe, Inguish, Ossetic, Crimean Tatar, Uzbek,
        // -- Kazakh, Kurdish
        LID_Moldavian = 0x25, // -- LANG_MOLDAVIAN (Russian Unicode charset)
        LID_Mongol = 0x26, // -- LANG_MONGOLIAN
        LID_Norwegian = 0x27, // -- LANG_NORWEGIAN
        LID_NorwegianBokmal = 0x28, // -- LANG_NORWEGIAN - Bokmal
        LID_NorwegianNynorsk = 0x29, // -- LANG_NORWEGIAN - NynorskNHB
        LID_Ossetic = 0x2a, // -- LANG_RUSSIAN (with non-ASCII symbols)
        LID_Polish = 0x2b, // -- LANG_POLISH
        LID_Portuguese = 0x2c, // -- LANG_PORTUGUESE
        LID_PortugueseBrazilian = 0x2d, // -- LANG_PORTUGUESE - Brazilian
        LID_Provencal = 0x2e, // -- LANG_ITALIAN (probably sufficient)
        LID_RhaetoRomanic = 0x2f, // -- LANG_ITALIAN (probably sufficient)
        LID_Romanian = 0x30, // -- LANG_ROMANIAN (with MSI supplement)
        LID_Russian = 0x31, // -- LANG_RUSSIAN
        LID_Samoan = 0x32, // -- LANG_ENGLISH (but difference in recognition language packs)
        LID_Serbian = 0x33, // -- LANG_SERBIAN
        LID_Slovak = 0x34, // -- LANG_SLOVAK
        LID_Slovenian = 0x35, // -- LANG_SLOVENIAN
        LID_Spanish = 0x36, // -- LANG_SPANISH
        LID_Swahili = 0x37, // -- LANG_SWAHILI
        LID_Swedish = 0x38, // -- LANG_SWEDISH
        LID_Tagalog = 0x39, // -- No corresponding LANG_* ID (actually, TAGALOG)
        LID_Tatar = 0x3a, // -- LANG_ENGLISH (but Tatar)
        LID_Turkish = 0x3b, // -- LANG_TURKISH
        LID_Ukrainian = 0x3c, // -- LANG_UKRAINIAN
        LID_Welsh = 0x3d, // -- LANG_ENGLISH
        LID_Yiddish = 0x3e, // -- LANG_ENGLISH (Yiddish is usually written by Hebrew characters)

        // Now, Digits only.
        LID_Digits = 0x3f,

        // A shortcut to use in GetTextLanguages(); not for AddLanguage
        LID_WestEuropean = 0x40,

        // CJK languages
        LID_FirstCJKLanguageID = 0x41,

        LID_ChineseSimplified = 0x41,
        LID_ChineseTraditional = 0x42,
        LID_Japanese = 0x43,
        LID_Korean = 0x44,
        LID_KoreanHangul = 0x45,

        LID_LastCJKLanguageID = 0x45,

        /// <summary>
        /// User-defined languages start at this value, and every ID stays at or below LID_Max.
        /// </summary>
        LID_FirstUserLanguageID = 0x0400,

        LID_Max = 0xffff,
    }

    /// <summary>
    /// 识别等级
    /// </summary>
    public enum TRecognitionConfidenceLevel
    {
        RCL_Level0 = 0,
        RCL_Level1 = 1,
        RCL_Level2 = 2,
        RCL_Level3 = 3,
        RCL_Level4 = 4,
    }

    /// <summary>
    /// 识别模式
    /// </summary>
    public enum TRecognitionMode
    {
        /// <summary>
        /// Passed as an integer to the engine, so values must stay unchanged.
        /// </summary>
        RM_Fast = 0,
        RM_Full = 1,
    }



    /// <summary>
    /// 识别类型
    /// </summary>
    public enum RecognizeType : int
    {
        /// <summary>
        /// The values are fixed; reordering them changes the meaning of stored or passed integers.
        /// </summary>
        PreprocessImage = 0,
        GetTextLines = 1,
        RecognizeBusinessCard = 2
    }
}
