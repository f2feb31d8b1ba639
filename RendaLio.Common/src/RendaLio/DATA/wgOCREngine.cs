using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    /// <summary>
    /// 错误警告编号枚举
    /// </summary>
    public enum FINE_WARNING_CODE
    {
        FINE_WARN_NO_WARNING = 0,
        FINE_WARN_SLOW_RECOGNITION = 1,
        FINE_WARN_PROBABLY_BAD_IMAGE = 2,
        /// <summary>
        /// Takes the implicit value 3.
        /// </summary>
        FINE_WARN_PROBABLY_WRONG_LANGUAGES
    }

    /// <summary>
    /// 错误信息编号
    /// </summary>
    public enum FINE_ERROR_CODE
    {
        FINE_ERR_NO_ERROR = 0,
        FINE_ERR_NOT_INITIALIZED = 1,
        FINE_ERR_LICENSE_ERROR = 2,
        FINE_ERR_INVALID_ARGUMENT = 3,
        /// <summary>
        /// There is no code 4; values follow the engine's numbering.
        /// </summary>
        FINE_ERR_NOT_ENOUGH_MEMORY = 5,
        FINE_ERR_INTERNAL_FAILURE = 6, // internal fail like wrong license or so
        FINE_ERR_TERMINATED_BY_CALLBACK = 7  // FInedImage2TextEx call aborted by callback
    }

    /// <summary>
    /// 图像处理属性
    /// </summary>
    [Flags]
    public enum TFineImageProcessingOptionsFlags
    {
        FIPO_Default = 0x0,
        FIPO_DisableDeskew = 0x1,
        /// <summary>
        /// An alias that shares a bit with FIPO_DisableDeskew, so both names test the same flag.
        /// </summary>
        FIPO_DisableImageGeometricTransform = FIPO_DisableDeskew, // compatibility alias
        FIPO_DetectPageOrientation = 0x2,
        FIPO_HasCjk = 0x10,		// 'image has CJK characters for sure' means that CJK recognition language is selected
        FIPO_FindAllText = 0x20,		// useful in some subsequent operations, especially for catalogs
        FIPO_IsEuropeanWithSomeCjk = 0x40,		// sets a hint for recognition and preprocessing (efficient processing of mixed European and CJK text)
        FIPO_ProhibitVerticalCjkText = 0x80,     // true, if its necessary to avoid detection of vertical Chinese/Japanese/KoreanT ext (in cases prone to mistakes in shapes)
        FIPO_MicrMode = 0x100
    }

    /// <summary>
    /// 旋转类型
    /// </summary>
    public enum TFineRotationType
    {
        FRT_NoRotation = 0,
        FRT_Clockwise = 1,
        FRT_UpsideDown = 2,
        FRT_Counterclockwise = 3
    }

    /// <summary>
    /// 字符属性
    /// </summary>
    [Flags]
    public enum CharacterAttributes
    {
        FINE_ATTR_ITALIC = 0x00000001,
        FINE_ATTR_BOLD = 0x00000002,
        FINE_ATTR_UNDERLINED = 0x00000004,
        FINE_ATTR_STRIKETHROUGH = 0x00000008,
        FINE_ATTR_SMALLCAPS = 0x00000010,
        FINE_ATTR_SUPERSCRIPT = 0x00000020,
        FINE_ATTR_UNCERTAIN = 0x00010000
    }

    /// <summary>
    /// 角度
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_ANGLE
    {
        /// <summary>
        /// The angle is stored as a fraction, Numerator over Denominator.
        /// </summary>
        public System.Int32 Numerator;
        public System.Int32 Denominator;
    }

    /// <summary>
    /// 矩形
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_RECT
    {
        public System.Int32 left;
        public System.Int32 top;
        public System.Int32 right;
        public System.Int32 bottom;
    }


    /// <summary>
    /// 图像转换信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_IMAGE
    {
        public System.Int32 ImageWidth;
        public System.Int32 ImageHeight;
        public System.Int32 ImageByteWidth;
        public System.Int32 BitsPerPixel;
        public System.Int32 Resolution;
        public System.IntPtr Image;
    };

    /// <summary>
    /// 图像转换信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_IMAGE_TRANSFORMATION_INFO
    {
        public FINE_ANGLE SkewAngle;
    }

    /// <summary>
    /// 识别文本
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct FINE_TEXT_CHARACTER
    {
        /// <summary>
        /// The layout is explicit: 2 + 4 + 16 gives Rect at 6 and Attributes at 22. Attributes
        /// overlaps Quality and the reserved bytes at 23 to 26, so changing any offset changes how
        /// the engine's memory is read.
        /// </summary>
        [FieldOffset(0)]
        public System.UInt16 Unicode;
        [FieldOffset(2)]
        public System.Int32 SmallLetterHeight; // for determining x-height of the text line
        [FieldOffset(6)]
        public FINE_RECT Rect;
        [FieldOffset(22)]
        public System.IntPtr Attributes;
        [FieldOffset(23)]
        public System.Byte Quality; // 0..100, 0 means undefined
        [FieldOffset(24)]
        public System.Byte Reserved1;
        [FieldOffset(25)]
        public System.Byte Reserved2;
        [FieldOffset(26)]
        public System.Byte Reserved3;
    }

    /// <summary>
    /// 文本区域
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_TEXT_LINE
    {
        /// <summary>
        /// Chars points to CharCount elements in engine memory and must be read with marshalling,
        /// not owned.
        /// </summary>
        public System.IntPtr Chars;  // pointer to array FINE_TEXT_CHARACTER
        public System.Int32 CharCount; // number of characters in array
        public System.IntPtr ReservedPointer;
        public System.Int32 ReservedInteger;
        public FINE_RECT Rect;
    };

    /// <summary>
    /// 文本块
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_TEXT_BLOCK
    {
        public System.IntPtr Lines;
        public System.Int32 LinesCount;
        public System.IntPtr RegionRects;    // array of rectangles constituting the general region of text
        public System.Int32 RegionRectsCount;
        public System.Int32 Attributes;
    };

    /// <summary>
    /// 矩阵区域
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_RECTS
    {
        /// <summary>
        /// A pointer to an array of RectsCount rectangles.
        /// </summary>
        public System.IntPtr RectsPtrs; // it is POINTER TO ARRAY OF RECTS (that's why ***)
        public System.Int32 RectsCount; // size of the array
    };

    /// <summary>
    /// 文本布局格式
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_LAYOUT
    {
        public System.IntPtr TextBlocks;
        public System.Int32 TextBlocksCount;
    };

    /// <summary>
    /// 识别字段类型
    /// </summary>
    public enum TBCRFieldType
    {
        /// <summary>
        /// The implicit values 0 to 10 match BusinessCardInfo's field order. BFT_Count is the count
        /// of field types, not a field.
        /// </summary>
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
    };

    /// <summary>
    /// 字段组件类型
    /// </summary>
    public enum TBCRComponentType
    {
        /// <summary>
        /// Values are implicit, starting at 0. BCT_Count is the count of component types.
        /// </summary>
        BCT_FirstName,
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
    };

    /// <summary>
    /// 名片字段
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_BCR_FIELD
    {
        public TBCRFieldType Type;
        public System.Int32 TextLinesCount;
        public System.IntPtr TextLines;
        public System.Int32 ComponentsCount;
        public System.IntPtr Components;
    };

    /// <summary>
    /// 字段组件
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_FIELD_COMPONENT
    {
        public TBCRComponentType Type;
        public System.Int32 TextLinesCount;
        public System.IntPtr TextLines;
    };

    /// <summary>
    /// 名片信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_BUSINESS_CARD
    {
        public IntPtr Fields;
        public Int32 FieldsCount;
    };
}
