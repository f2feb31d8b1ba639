/*
 * Wraps the native recognition library Data\Bin\FREmbed.dll for GDI+ bitmaps. Bitmaps are copied
 * into the engine's FINE_IMAGE layout, and pattern, dictionary and keyword files are loaded into
 * engine-allocated buffers. The engine then preprocesses the image, finds text lines, recognises a
 * page, or recognises a business card, and the native result structures are walked back into
 * bitmaps, rectangles, strings or a BusinessCardInfo. The constructor initialises the engine and
 * creates one callback delegate, which every native call shares and which forwards progress to
 * OnProcessedPercentage. Synchronous methods return a result plus an error message, and a dispatch
 * method runs three of them on the thread pool and reports through the Done events. Native buffers
 * come from AllocMemory and are released through FreeMemory in finally blocks, including the
 * buffers the engine hands back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using DATA = RendaLio.DATA;

namespace RendaLio.DAL
{
    /// <summary>
    /// Holds no recognition state of its own besides the callback delegate and the event handlers.
    /// The engine's state lives in the native library, so every instance works against that same
    /// library.
    /// </summary>
    public class FREmbedHelper
    {
        #region File path
        /// <summary>
        /// Data file paths relative to the application base directory. LoadApplicationData combines
        /// them with AppStartPath, and a file that is not there yields IntPtr.Zero rather than an
        /// error.
        /// </summary>
        static string EnglishDictionary = "Data\\Dictionaries\\English.edc";
        static string EnglishKeywords = "Data\\Keywords\\English.akw";
        static string ChineseSimplifiedKeywords = "Data\\Keywords\\ChineseSimplified.akw";
        static string ChineseTraditionalKeywords = "Data\\Keywords\\ChineseTraditional.akw";
        #endregion File path

        #region Languages
        /// <summary>
        /// Each language array passed to the engine puts LID_Undefined last, and the native call
        /// receives no separate count. DefaultLanguages and ChineseSimplifiedLanguages hold the
        /// same three entries.
        /// </summary>
        static DATA.TLanguageID[] DefaultLanguages = {DATA.TLanguageID.LID_FirstCJKLanguageID, DATA.TLanguageID.LID_English, DATA.TLanguageID.LID_Undefined};
        static DATA.TLanguageID[] EnglishLanguages = {DATA.TLanguageID.LID_English, DATA.TLanguageID.LID_Undefined};
        /// <summary>
        /// LID_FirstCJKLanguageID is the identifier used for simplified Chinese here. The keyword
        /// switch in InitRecognizeInfo maps it to ChineseSimplified.akw.
        /// </summary>
        static DATA.TLanguageID[] ChineseSimplifiedLanguages = { DATA.TLanguageID.LID_FirstCJKLanguageID, DATA.TLanguageID.LID_English, DATA.TLanguageID.LID_Undefined };
        static DATA.TLanguageID[] ChineseTraditionalLanguages = { DATA.TLanguageID.LID_ChineseTraditional, DATA.TLanguageID.LID_English, DATA.TLanguageID.LID_Undefined };
        static string[] EuropeanRomSupportLanguage = {
                                                         "LID_Afrikaans",
                                                         "LID_Albanian",
                                                         "LID_Basque",
                                                         "LID_Breton",
                                                         "LID_Bulgarian",
                                                         "LID_Byelorussian",
                                                         "LID_Catalan",
                                                         "LID_Chechen",
                                                         "LID_CrimeanTatar",
                                                         "LID_Croatian",
                                                         "LID_Czech",
                                                         "LID_Danish",
                                                         "LID_Dutch",
                                                         "LID_DutchBelgian",
                                                         "LID_English",
                                                         "LID_Estonian",
                                                         "LID_Fijian",
                                                         "LID_Finnish",
                                                         "LID_French",
                                                         "LID_German",
                                                         "LID_GermanNewSpelling",
                                                         "LID_Greek",
                                                         "LID_Hawaiian",
                                                         "LID_Hungarian",
                                                         "LID_Icelandic",
                                                         "LID_Indonesian",
                                                         "LID_Irish",
                                                         "LID_Italian",
                                                         "LID_Kabardian",
                                                         "LID_Latin",
                                                         "LID_Latvian",
                                                         "LID_Lithuanian",
                                                         "LID_Macedonian",
                                                         "LID_Malay",
                                                         "LID_Maori",
                                                         "LID_Mixed",
                                                         "LID_Moldavian",
                                                         "LID_Mongol",
                                                         "LID_Norwegian",
                                                         "LID_NorwegianBokmal",
                                                         "LID_NorwegianNynorsk",
                                                         "LID_Ossetic",
                                                         "LID_Polish",
                                                         "LID_Portuguese",
                                                         "LID_PortugueseBrazilian",
                                                         "LID_Provencal",
                                                         "LID_RhaetoRomanic",
                                                         "LID_Romanian",
                                                         "LID_Russian",
                                                         "LID_Samoan",
                                                         "LID_Serbian",
                                                         "LID_Slovak",
                                                         "LID_Slovenian",
                                                         "LID_Spanish",
                                                         "LID_Swahili",
                                                         "LID_Swedish",
                                                         " LID_Tagalog",
                                                         "LID_Tatar",
                                                         "LID_Turkish",
                                                         "LID_Ukrainian",
                                                         "LID_Welsh",
                                                         "LID_Yiddish",
                                                         "LID_Digits",
                                                         "LID_WestEuropean"
                                                     };
        
        /// <summary>
        /// Matched by name. InitRecognizeInfo compares language.ToString() against these strings,
        /// so an entry only takes effect when it spells an enum member name exactly. A language
        /// found here gets the Chinese-Japanese pattern ROM.
        /// </summary>
        static string[] ChineseJapaneseRomSupportLanguage = {
                                                                "LID_ChineseSimplified",
                                                                "LID_ChineseTraditional",
                                                                "LID_Japanese",
                                                                "LID_Korean"
                                                            };
        /// <summary>
        /// LID_Korean is also in the list above, so Korean loads both ROMs: the Chinese-Japanese
        /// one first, then this one.
        /// </summary>
        static string[] KoreanSpecificRomSupportLanguage = { "LID_Korean" };
        static string EuropeanPatternsRomFilePath = "Data\\Patterns\\European.rom";
        static string ChineseJapanesePatternsRomFilePath = "Data\\Patterns\\ChineseJapanese.rom";
        static string KoreanSpecificPatternsRomFilePath = "Data\\Patterns\\KoreanSpecific.rom";
        /// <summary>
        /// Base directory of the current AppDomain, read once in the static initialiser. All data
        /// file paths are resolved against it rather than against the process working directory.
        /// </summary>
        static string AppStartPath = AppDomain.CurrentDomain.BaseDirectory;
        #endregion Languages

        #region Delegate And Event
        /// <summary>
        /// Raised with the engine's progress value from the callback. Each image method
        /// (preprocess, text lines, page and card recognition) also raises it with 100 from its
        /// finally block, including when that method fails or throws.
        /// </summary>
        public delegate void ProcessedPercentageHandle(int processedPercentage);
        /// <summary>
        /// The Done handlers receive an empty message on success. On failure they receive a
        /// non-empty message together with a null bitmap or card, or an empty rectangle list. They
        /// run on the thread-pool thread that did the work.
        /// </summary>
        public delegate void PreprocessImageDoneHandle(Bitmap outBmp, string errorMessage);
        public delegate void GetTextLinesDoneHandle(IList<Rectangle> textLinesRect, string errorMessage);
        public delegate void RecognizeBusinessCardDoneHandle(DATA.BusinessCardInfo cardInfo, string errorMessage);

        /// <summary>
        /// Signature of the progress callback that the engine calls during long operations. Cdecl
        /// matches the imports, and the int returned goes back to the engine on every call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int TCallbackFunction(int processedPercentage, DATA.FINE_WARNING_CODE warning, IntPtr warningData);

        public event ProcessedPercentageHandle OnProcessedPercentage;
        public event PreprocessImageDoneHandle OnPreprocessImageDone;
        public event GetTextLinesDoneHandle OnGetTextLinesDone;
        public event RecognizeBusinessCardDoneHandle OnRecognizeBusinessCardDone;
        #endregion Delegate And Event

        #region fields
        /// <summary>
        /// Created once in the constructor and passed to every native call. Holding the delegate in
        /// a field keeps it reachable, so the garbage collector does not reclaim it while native
        /// code may still call through the function pointer made from it.
        /// </summary>
        private TCallbackFunction callBack;
        #endregion fields

        #region FR Function Import
        /// <summary>
        /// Most imports return FINE_ERROR_CODE, and FINE_ERR_NO_ERROR means success. Results come
        /// back through out pointers, and this class releases them with FreeMemory once it has read
        /// them.
        /// </summary>
        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineAllocMemory", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineAllocMemory(int size, out IntPtr ptr);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineFreeMemory", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineFreeMemory(IntPtr ptr);

        /// <summary>
        /// Initialize passes IntPtr.Zero for all three pointer arguments.
        /// </summary>
        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineInitialize", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineInitialize(IntPtr allocFunction, IntPtr freeFunction, IntPtr executionLogFunction);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineAddCustomerKey", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineAddCustomerKey([In][MarshalAs(UnmanagedType.LPWStr)] string customerKey);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineDeinitialize", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineDeinitialize();

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineGetVersionInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FineGetVersionInfo(out int major, out int minor, out int modification, out int build);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineGetLicenseInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineGetLicenseInfo(out IntPtr licenseInfo);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineGetLastErrorMessage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineGetLastErrorMessage(out IntPtr log);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FinePreprocessImage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FinePreprocessImage(IntPtr image,
                                                                       DATA.TFineImageProcessingOptionsFlags imageProcessingOptions,
                                                                       out IntPtr preprocessedImageBuff,
                                                                       out IntPtr transformationInfo,
                                                                       TCallbackFunction callback);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineGetTextLines", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineGetTextLines(IntPtr image,
                                                                    DATA.TFineImageProcessingOptionsFlags imageProcessingOptions,
                                                                    out IntPtr linesBuff,
                                                                    TCallbackFunction callback);

        /// <summary>
        /// The language list and the three pointer arrays are passed as plain arrays, which the
        /// default marshaller hands over as a pointer to their first element. No length travels
        /// with them, so every array built for this call carries its own terminator at the end.
        /// </summary>
        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineRecognizeBusinessCard", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineRecognizeBusinessCard(DATA.TLanguageID[] languages,
                                                                             IntPtr patterns,
                                                                             IntPtr[] cjkPatterns,
                                                                             IntPtr[] dictionaries,
                                                                             IntPtr[] keywords,
                                                                             IntPtr image,
                                                                             DATA.TFineImageProcessingOptionsFlags imageProcessingOptions,
                                                                             DATA.TRecognitionMode recMode,
                                                                             DATA.TRecognitionConfidenceLevel confidenceLevel,
                                                                             out IntPtr businessCardBuffer,
                                                                             out DATA.TFineRotationType rotation,
                                                                             TCallbackFunction callback);

        [DllImport("Data\\Bin\\FREmbed.dll", EntryPoint = "FineRecognizeImage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern DATA.FINE_ERROR_CODE FineRecognizeImage(DATA.TLanguageID[] languages,
                                                                      IntPtr patterns,
                                                                      IntPtr[] cjkPatterns,
                                                                      IntPtr[] dictionaries,
                                                                      IntPtr image,
                                                                      DATA.TFineImageProcessingOptionsFlags imageProcessingOptions,
                                                                      DATA.TRecognitionMode recMode,
                                                                      DATA.TRecognitionConfidenceLevel confidenceLevel,
                                                                      out IntPtr layoutBuff,
                                                                      out DATA.TFineRotationType rotation,
                                                                      TCallbackFunction callback);
        #endregion FR Function Import

        /// <summary>
        /// The engine is initialised and the customer key is added before the callback is created.
        /// Either step throws on a non-success code, in which case construction fails and no
        /// instance is returned.
        /// </summary>
        public FREmbedHelper()
        {
            this.Initialize();
            this.AddCustomerKey();
            callBack = new TCallbackFunction(this.FREmbedHelper_callBack);
        }

        #region FR Function Exposed Function
        /// <summary>
        /// Queues one operation on the thread pool and returns at once, and the result arrives
        /// through the matching Done event. Only PreprocessImage, GetTextLines and
        /// RecognizeBusinessCard are mapped, so any other type queues nothing and no event fires.
        /// language matters only for business-card recognition, where InitRecognizeInfo reads it.
        /// </summary>
        public void StartABBYYWork(RendaLio.DATA.RecognizeType type, RendaLio.DATA.TLanguageID language, object state)
        {
            WaitCallback waitCallback = null;
            switch (type)
            {
                case RendaLio.DATA.RecognizeType.PreprocessImage:
                    waitCallback = new WaitCallback(AsyncPreprocessImage);
                    break;
                case RendaLio.DATA.RecognizeType.GetTextLines:
                    waitCallback = new WaitCallback(AsyncGetTextLines);
                    break;
                case RendaLio.DATA.RecognizeType.RecognizeBusinessCard:
                    waitCallback = new WaitCallback(AsyncRecognizeBusinessCard);
                    break;
                default:
                    break;
            }

            if (waitCallback != null)
            {
                // The wait cursor is set before queuing. Nothing in this method resets it.
                AppGlobalFunction.UseWaitCursor();
                RecognizeCardEntity cardEntity = new RecognizeCardEntity();
                // A state that is not a Bitmap throws InvalidCastException here, on the caller's
                // thread, before anything is queued. A null state leaves CardImage as the entity
                // was constructed.
                if (state != null)
                {
                    cardEntity.CardImage = (Bitmap)state;
                }
                cardEntity.TLanguage = language;
                // The entity carries both the image and the language to the worker. Because the
                // worker runs on a pool thread, the progress and Done events it triggers are
                // raised on that thread as well.
                ThreadPool.QueueUserWorkItem(waitCallback, cardEntity);
            }
        }
        /// <summary>
        /// Copies the bitmap into engine memory and wraps it in a FINE_IMAGE placed in its own
        /// engine buffer. After the engine preprocesses it, the returned FINE_IMAGE is turned back
        /// into a 24bpp bitmap by LoadImage. On an engine error it returns null with a message.
        /// Exceptions from allocation or conversion propagate after the finally block has cleaned
        /// up.
        /// </summary>
        public Bitmap PreprocessImage(Bitmap inBmp, out string errorMessage)
        {
            // Each pointer starts as IntPtr.Zero and each struct starts with default fields, so
            // the finally block can free whatever was reached before a failure. FreeMemory ignores
            // Zero.
            Bitmap outBmp = null;
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr finePtrPreprocessedImageBuff = IntPtr.Zero;
            IntPtr transformationInfo = IntPtr.Zero;
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_IMAGE fineImageOut = new DATA.FINE_IMAGE();
            try
            {
                fineImage = LoadFineImage(inBmp);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                // The struct holds the pixel pointer, so the struct itself is copied into native
                // memory and the engine receives a pointer to that copy.
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);

                // The engine reports progress through callBack during this call. The preprocessed
                // image and a transformation-info buffer come back through the two out pointers.
                DATA.FINE_ERROR_CODE errorCode = FinePreprocessImage(fineImagePtr,
                                                             DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                             out finePtrPreprocessedImageBuff,
                                                             out transformationInfo,
                                                             this.callBack);
                // errorMessage is assigned only after the native call returns. C# requires an out
                // parameter only on normal return, so a path that throws before this line needs no
                // value for it.
                errorMessage = string.Empty;

                // Three outcomes follow: a stop reported as FINE_ERR_TERMINATED_BY_CALLBACK, any
                // other error code with the engine's message appended, or success.
                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    // The engine's message is read right after the failing call, before any other
                    // engine call. The result reads as "Error <code>: <text>".
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    // On success the out pointer holds a FINE_IMAGE whose Image field is a second
                    // engine buffer. Both are freed in the finally block.
                    fineImageOut = (DATA.FINE_IMAGE)Marshal.PtrToStructure(finePtrPreprocessedImageBuff, typeof(DATA.FINE_IMAGE));

                    outBmp = LoadImage(fineImageOut);
                }
                return outBmp;
            }
            finally
            {
                // Runs on success, on error and on exception alike, so a subscribed listener gets
                // 100 at the end.
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }

                // Frees the input pixels and input struct, then the output pixels and the output
                // struct. transformationInfo is released without being read.
                FreeMemory(fineImage.Image);
                FreeMemory(fineImagePtr);
                FreeMemory(fineImageOut.Image);
                FreeMemory(finePtrPreprocessedImageBuff);
                FreeMemory(transformationInfo);
            }
        }
        /// <summary>
        /// Returns one Rectangle per text line that the engine finds. On an engine error the list
        /// is empty and errorMessage says why.
        /// </summary>
        public IList<Rectangle> GetTextLines(Bitmap inBmp, out string errorMessage)
        {
            IList<Rectangle> rectsRect = new List<Rectangle>();
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_RECTS fineRect = new DATA.FINE_RECTS();
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr finePtrLinesRect = IntPtr.Zero;
            try
            {
                fineImage = LoadFineImage(inBmp);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);
                // Same image preparation as PreprocessImage. The only output is a pointer to a
                // FINE_RECTS buffer.
                DATA.FINE_ERROR_CODE errorCode = FineGetTextLines(fineImagePtr,
                                                                  DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                                  out finePtrLinesRect,
                                                                  this.callBack);
                errorMessage = string.Empty;

                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    // FINE_RECTS gives a count and a pointer to a contiguous array of FINE_RECT
                    // records.
                    fineRect = (DATA.FINE_RECTS)Marshal.PtrToStructure(finePtrLinesRect, typeof(DATA.FINE_RECTS));

                    // Each record is read as four 32-bit integers at offsets 0, 4, 8 and 12, taken
                    // as left, top, right and bottom, then turned into width and height. Example:
                    // left 10, top 20, right 110, bottom 50 gives Rectangle(10, 20, 100, 30).
                    Int32 size = Marshal.SizeOf(typeof(DATA.FINE_RECT));
                    for (int i = 0; i < fineRect.RectsCount; i++)
                    {
                        // Record i starts i * size bytes after the array start. With a 16-byte
                        // record, the third one (i = 2) starts 32 bytes in.
                        IntPtr offset = new IntPtr(fineRect.RectsPtrs.ToInt32() + (i * size));
                        int left = Marshal.ReadInt32(new IntPtr(offset.ToInt32()));
                        int top = Marshal.ReadInt32(new IntPtr(offset.ToInt32() + 4));
                        int right = Marshal.ReadInt32(new IntPtr(offset.ToInt32() + 8));
                        int bottom = Marshal.ReadInt32(new IntPtr(offset.ToInt32() + 12));
                        rectsRect.Add(new Rectangle(left, top, right - left, bottom - top));
                    }
                }
                return rectsRect;
            }
            finally
            {
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }

                FreeMemory(fineImage.Image);
                FreeMemory(fineImagePtr);
                // RectsPtrs is freed before the FINE_RECTS buffer that held it. If the call
                // failed, fineRect is still default, so its Zero pointer is skipped.
                FreeMemory(fineRect.RectsPtrs);
                FreeMemory(finePtrLinesRect);
            }
        }

        /// <summary>
        /// Recognises a whole page with the fixed default language list, the European and
        /// Chinese-Japanese pattern ROMs, and the English dictionary. The returned layout is
        /// flattened into text through ReadFineLayout. On an engine error it returns null with a
        /// message.
        /// </summary>
        public string RecognizeImage(Bitmap inBmp, out string errorMessage)
        {
            string text = null;
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr finePtrPatterns = IntPtr.Zero;
            IntPtr finePtrCjkPattern = IntPtr.Zero;
            IntPtr finePtrDictionary = IntPtr.Zero;
            IntPtr[] finePtrCjkPatterns = new IntPtr[] { };
            IntPtr[] finePtrDictionaries = new IntPtr[] { };
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_LAYOUT outLayout = new DATA.FINE_LAYOUT();
            IntPtr outLayoutPtr = IntPtr.Zero;
            DATA.TFineRotationType rotationType = DATA.TFineRotationType.FRT_NoRotation;

            try
            {
                // A missing data file is not an error here. LoadApplicationData returns Zero, and
                // that Zero is passed to the engine in the file's place; inside an array it sits
                // before the terminator.
                finePtrPatterns = LoadApplicationData(EuropeanPatternsRomFilePath);
                finePtrCjkPattern = LoadApplicationData(ChineseJapanesePatternsRomFilePath);
                finePtrDictionary = LoadApplicationData(EnglishDictionary);
                // Both arrays end in IntPtr.Zero, and the native side receives no separate length.
                finePtrCjkPatterns = new IntPtr[] { finePtrCjkPattern, IntPtr.Zero };
                finePtrDictionaries = new IntPtr[] { finePtrDictionary, IntPtr.Zero };
                fineImage = LoadFineImage(inBmp);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);

                // Uses full recognition mode and confidence level 0, the same settings as the
                // business-card calls.
                DATA.FINE_ERROR_CODE errorCode = FineRecognizeImage(DefaultLanguages,
                                                            finePtrPatterns,
                                                            finePtrCjkPatterns,
                                                            finePtrDictionaries,
                                                            fineImagePtr,
                                                            DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                            DATA.TRecognitionMode.RM_Full,
                                                            DATA.TRecognitionConfidenceLevel.RCL_Level0,
                                                            out outLayoutPtr,
                                                            out rotationType,
                                                            this.callBack);
                errorMessage = string.Empty;

                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    // Only reached on success. On failure outLayout keeps its default fields, so
                    // the TextBlocks pointer freed below is Zero and skipped.
                    outLayout = (DATA.FINE_LAYOUT)Marshal.PtrToStructure(outLayoutPtr, typeof(DATA.FINE_LAYOUT));
                    text = this.ReadFineLayout(outLayout);
                }
                return text;
            }
            finally
            {
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }
                this.FreeMemory(finePtrPatterns);
                this.FreeMemory(finePtrCjkPattern);
                this.FreeMemory(finePtrDictionary);
                this.FreeMemory(fineImage.Image);
                this.FreeMemory(fineImagePtr);
                this.FreeMemory(outLayout.TextBlocks);
                this.FreeMemory(outLayoutPtr);
            }
        }

        /// <summary>
        /// Builds every input for business-card recognition from one language. Output: a
        /// three-entry language list (the chosen language, English, LID_Undefined), the European
        /// pattern ROM, and Zero-terminated arrays of CJK pattern ROMs, dictionaries and keyword
        /// files. Files that are not found are left out, and the caller owns every returned buffer.
        /// Example for LID_Korean: CJK patterns [Chinese-Japanese ROM, Korean ROM, Zero];
        /// dictionaries [English, Zero], since Korean has no dictionary case; keywords [Korean.akw,
        /// English.akw, Zero].
        /// </summary>
        public void InitRecognizeInfo(DATA.TLanguageID language,
                                      out DATA.TLanguageID[] recognizeLanguages,
                                      out IntPtr pattern,
                                      out IntPtr[] cjkPatterns,
                                      out IntPtr[] dictionaries,
                                      out IntPtr[] keywords)
        {
            IntPtr buffer = IntPtr.Zero;
            IList<IntPtr> cjkList = new List<IntPtr>();
            IList<IntPtr> dictionaryList = new List<IntPtr>();
            IList<IntPtr> keywordList = new List<IntPtr>();

            // For LID_English this list holds English twice.
            recognizeLanguages = new DATA.TLanguageID[]{language, DATA.TLanguageID.LID_English, DATA.TLanguageID.LID_Undefined };
            pattern = LoadApplicationData(EuropeanPatternsRomFilePath);
            // buffer is reused for each load. Only non-Zero buffers are added, so a missing ROM
            // shortens the array instead of leaving a Zero before the terminator.
            if (Array.IndexOf<string>(ChineseJapaneseRomSupportLanguage, language.ToString()) > -1)
            {
                buffer = LoadApplicationData(ChineseJapanesePatternsRomFilePath);
                if (buffer != IntPtr.Zero)
                {
                    cjkList.Add(buffer);
                }
            }
            if (Array.IndexOf<string>(KoreanSpecificRomSupportLanguage, language.ToString()) > -1)
            {
                buffer = LoadApplicationData(KoreanSpecificPatternsRomFilePath);
                if (buffer != IntPtr.Zero)
                {
                    cjkList.Add(buffer);
                }
            }

            // A language without a case keeps its initial path, which names no data file. No
            // language dictionary is added for it, and English becomes the only dictionary.
            string dictionaryFilePath = string.Empty;
            switch (language)
            {
                case DATA.TLanguageID.LID_Bulgarian:
                    dictionaryFilePath = "Data\\Dictionaries\\Bulgar.edc";
                    break;
                case DATA.TLanguageID.LID_Czech:
                    dictionaryFilePath = "Data\\Dictionaries\\Czech.edc";
                    break;
                case DATA.TLanguageID.LID_Danish:
                    dictionaryFilePath = "Data\\Dictionaries\\Danish.edc";
                    break;
                case DATA.TLanguageID.LID_Dutch:
                    dictionaryFilePath = "Data\\Dictionaries\\Dutch.edc";
                    break;
                case DATA.TLanguageID.LID_Estonian:
                    dictionaryFilePath = "Data\\Dictionaries\\Eston.edc";
                    break;
                case DATA.TLanguageID.LID_Finnish:
                    dictionaryFilePath = "Data\\Dictionaries\\Finnish.edc";
                    break;
                case DATA.TLanguageID.LID_French:
                    dictionaryFilePath = "Data\\Dictionaries\\French.edc";
                    break;
                case DATA.TLanguageID.LID_German:
                    dictionaryFilePath = "Data\\Dictionaries\\German.edc";
                    break;
                case DATA.TLanguageID.LID_GermanNewSpelling:
                    dictionaryFilePath = "Data\\Dictionaries\\GermanNS.edc";
                    break;
                case DATA.TLanguageID.LID_Greek:
                    dictionaryFilePath = "Data\\Dictionaries\\Greek.edc";
                    break;
                case DATA.TLanguageID.LID_Indonesian:
                    dictionaryFilePath = "Data\\Dictionaries\\Indones.edc";
                    break;
                case DATA.TLanguageID.LID_Italian:
                    dictionaryFilePath = "Data\\Dictionaries\\Italian.edc";
                    break;
                case DATA.TLanguageID.LID_NorwegianBokmal:
                    dictionaryFilePath = "Data\\Dictionaries\\NorwBok.edc";
                    break;
                case DATA.TLanguageID.LID_NorwegianNynorsk:
                    dictionaryFilePath = "Data\\Dictionaries\\NorwNyn.edc";
                    break;
                case DATA.TLanguageID.LID_Polish:
                    dictionaryFilePath = "Data\\Dictionaries\\Polish.edc";
                    break;
                case DATA.TLanguageID.LID_Portuguese:
                    dictionaryFilePath = "Data\\Dictionaries\\Portug.edc";
                    break;
                case DATA.TLanguageID.LID_Russian:
                    dictionaryFilePath = "Data\\Dictionaries\\Russian.edc";
                    break;
                case DATA.TLanguageID.LID_Spanish:
                    dictionaryFilePath = "Data\\Dictionaries\\Spanish.edc";
                    break;
                case DATA.TLanguageID.LID_Swedish:
                    dictionaryFilePath = "Data\\Dictionaries\\Swedish.edc";
                    break;
                case DATA.TLanguageID.LID_Turkish:
                    dictionaryFilePath = "Data\\Dictionaries\\Turkish.edc";
                    break;
                case DATA.TLanguageID.LID_Ukrainian:
                    dictionaryFilePath = "Data\\Dictionaries\\Ukrain.edc";
                    break;
                case DATA.TLanguageID.LID_WestEuropean:
                    dictionaryFilePath = "Data\\Dictionaries\\WestEuropean.edc";
                    break;
                default:
                    break;
            }
            buffer = LoadApplicationData(dictionaryFilePath);
            if (buffer != IntPtr.Zero)
            {
                dictionaryList.Add(buffer);
            }
            // The English dictionary is loaded after the language dictionary, so it comes second
            // when both exist. LID_English has no case above, so English is not loaded twice.
            dictionaryFilePath = "Data\\Dictionaries\\English.edc";
            buffer = LoadApplicationData(dictionaryFilePath);
            if (buffer != IntPtr.Zero)
            {
                dictionaryList.Add(buffer);
            }

            // Keyword cases match the dictionary cases except Bulgarian, Czech and German new
            // spelling, which get only the English keyword file. The four CJK languages, which
            // have no dictionary, do have keyword files.
            string keywordFilePath = string.Empty;
            switch (language)
            {
                case DATA.TLanguageID.LID_Danish:
                    keywordFilePath = "Data\\Keywords\\Danish.akw";
                    break;
                case DATA.TLanguageID.LID_Dutch:
                    keywordFilePath = "Data\\Keywords\\Dutch.akw";
                    break;
                case DATA.TLanguageID.LID_Estonian:
                    keywordFilePath = "Data\\Keywords\\Eston.akw";
                    break;
                case DATA.TLanguageID.LID_Finnish:
                    keywordFilePath = "Data\\Keywords\\Finnish.akw";
                    break;
                case DATA.TLanguageID.LID_French:
                    keywordFilePath = "Data\\Keywords\\French.akw";
                    break;
                case DATA.TLanguageID.LID_German:
                    keywordFilePath = "Data\\Keywords\\German.akw";
                    break;
                case DATA.TLanguageID.LID_Greek:
                    keywordFilePath = "Data\\Keywords\\Greek.akw";
                    break;
                case DATA.TLanguageID.LID_Indonesian:
                    keywordFilePath = "Data\\Keywords\\Indones.akw";
                    break;
                case DATA.TLanguageID.LID_Italian:
                    keywordFilePath = "Data\\Keywords\\Italian.akw";
                    break;
                case DATA.TLanguageID.LID_NorwegianBokmal:
                    keywordFilePath = "Data\\Keywords\\NorwBok.akw";
                    break;
                case DATA.TLanguageID.LID_NorwegianNynorsk:
                    keywordFilePath = "Data\\Keywords\\NorwNyn.akw";
                    break;
                case DATA.TLanguageID.LID_Polish:
                    keywordFilePath = "Data\\Keywords\\Polish.akw";
                    break;
                case DATA.TLanguageID.LID_Portuguese:
                    keywordFilePath = "Data\\Keywords\\Portug.akw";
                    break;
                case DATA.TLanguageID.LID_Russian:
                    keywordFilePath = "Data\\Keywords\\Russian.akw";
                    break;
                case DATA.TLanguageID.LID_Spanish:
                    keywordFilePath = "Data\\Keywords\\Spanish.akw";
                    break;
                case DATA.TLanguageID.LID_Swedish:
                    keywordFilePath = "Data\\Keywords\\Swedish.akw";
                    break;
                case DATA.TLanguageID.LID_Turkish:
                    keywordFilePath = "Data\\Keywords\\Turkish.akw";
                    break;
                case DATA.TLanguageID.LID_Ukrainian:
                    keywordFilePath = "Data\\Keywords\\Ukrain.akw";
                    break;
                case DATA.TLanguageID.LID_WestEuropean:
                    keywordFilePath = "Data\\Keywords\\WestEuropean.akw";
                    break;
                case DATA.TLanguageID.LID_FirstCJKLanguageID:
                    keywordFilePath = "Data\\Keywords\\ChineseSimplified.akw";
                    break;
                case DATA.TLanguageID.LID_ChineseTraditional:
                    keywordFilePath = "Data\\Keywords\\ChineseTraditional.akw";
                    break;
                case DATA.TLanguageID.LID_Japanese:
                    keywordFilePath = "Data\\Keywords\\Japanese.akw";
                    break;
                case DATA.TLanguageID.LID_Korean:
                    keywordFilePath = "Data\\Keywords\\Korean.akw";
                    break;
                default:
                    break;
            }
            buffer = LoadApplicationData(keywordFilePath);
            if (buffer != IntPtr.Zero)
            {
                keywordList.Add(buffer);
            }
            // English keywords are added after the language's own file, so the language file comes
            // first when both are present.
            keywordFilePath = "Data\\Keywords\\English.akw";
            buffer = LoadApplicationData(keywordFilePath);
            if (buffer != IntPtr.Zero)
            {
                keywordList.Add(buffer);
            }

            // Terminators are appended last, after every real buffer. The smallest possible array
            // is one element holding Zero.
            cjkList.Add(IntPtr.Zero);
            dictionaryList.Add(IntPtr.Zero);
            keywordList.Add(IntPtr.Zero);

            // The lists are copied to arrays because the import takes IntPtr[]. The array lengths
            // include the terminator.
            cjkPatterns = new IntPtr[cjkList.Count];
            dictionaries = new IntPtr[dictionaryList.Count];
            keywords = new IntPtr[keywordList.Count];
            cjkList.CopyTo(cjkPatterns, 0);
            dictionaryList.CopyTo(dictionaries, 0);
            keywordList.CopyTo(keywords, 0);
        }

        /// <summary>
        /// Recognises a card in the language carried by recognizeCard, using the inputs built by
        /// InitRecognizeInfo. The fields returned by the engine fill a new BusinessCardInfo. On an
        /// engine error it returns null with a message.
        /// </summary>
        public DATA.BusinessCardInfo RecognizeBusinessCard(RecognizeCardEntity recognizeCard, out string errorMessage)
        {
            DATA.BusinessCardInfo cardInfo = null;
            DATA.TLanguageID[] recognizeLanguages = new DATA.TLanguageID[] { };
            IntPtr pattern = IntPtr.Zero;
            IntPtr[] cjkPatterns = new IntPtr[] { };
            IntPtr[] dictionaries = new IntPtr[] { };
            IntPtr[] keywords = new IntPtr[] { };
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_BUSINESS_CARD outBC = new DATA.FINE_BUSINESS_CARD();
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr outBCPtr = IntPtr.Zero;
            DATA.TFineRotationType rotationType = DATA.TFineRotationType.FRT_NoRotation;

            try
            {
                // Out arguments write straight into these locals. If InitRecognizeInfo throws
                // after loading the pattern ROM, pattern already holds that buffer and the finally
                // block frees it, while the three arrays are still empty.
                this.InitRecognizeInfo(recognizeCard.TLanguage, 
                                       out recognizeLanguages, 
                                       out pattern, 
                                       out cjkPatterns, 
                                       out dictionaries, 
                                       out keywords);
                fineImage = LoadFineImage(recognizeCard.CardImage);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);

                // The language list, the pattern ROM and the three terminated arrays go to the
                // engine exactly as InitRecognizeInfo built them.
                DATA.FINE_ERROR_CODE errorCode = FineRecognizeBusinessCard(recognizeLanguages,
                                                                   pattern,
                                                                   cjkPatterns,
                                                                   dictionaries,
                                                                   keywords,
                                                                   fineImagePtr,
                                                                   DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                                   DATA.TRecognitionMode.RM_Full,
                                                                   DATA.TRecognitionConfidenceLevel.RCL_Level0,
                                                                   out outBCPtr,
                                                                   out rotationType,
                                                                   this.callBack);
                errorMessage = string.Empty;

                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    // FINE_BUSINESS_CARD gives a field count and a pointer to the field records.
                    // ReadFineBcrField fills cardInfo from them.
                    outBC = (DATA.FINE_BUSINESS_CARD)Marshal.PtrToStructure(outBCPtr, typeof(DATA.FINE_BUSINESS_CARD));
                    cardInfo = new DATA.BusinessCardInfo();
                    this.ReadFineBcrField(outBC, ref cardInfo);
                }
                return cardInfo;
            }
            finally
            {
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }
                this.FreeMemory(pattern);
                // The arrays include their Zero terminators, which FreeMemory skips, so each
                // loaded buffer is released once.
                foreach (IntPtr buffer in cjkPatterns)
                {
                    this.FreeMemory(buffer);
                }
                foreach (IntPtr buffer in dictionaries)
                {
                    this.FreeMemory(buffer);
                }
                foreach (IntPtr buffer in keywords)
                {
                    this.FreeMemory(buffer);
                }
                this.FreeMemory(fineImage.Image);
                this.FreeMemory(fineImagePtr);
                // outBC is default unless recognition succeeded, so Fields is Zero on the error
                // paths.
                this.FreeMemory(outBC.Fields);
                this.FreeMemory(outBCPtr);
            }
        }

        /// <summary>
        /// Same flow as RecognizeBusinessCard, but with fixed English inputs: the European ROM, the
        /// English dictionary and English keywords. The CJK array holds only its terminator.
        /// </summary>
        public DATA.BusinessCardInfo RecognizeEnglishBusinessCard(Bitmap inBmp, out string errorMessage)
        {
            DATA.BusinessCardInfo cardInfo = null;
            IntPtr pattern = IntPtr.Zero;
            IntPtr dictionary = IntPtr.Zero;
            IntPtr keyword = IntPtr.Zero;
            IntPtr[] dictionaries = new IntPtr[] { };
            IntPtr[] keywords = new IntPtr[] { };
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_BUSINESS_CARD outBC = new DATA.FINE_BUSINESS_CARD();
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr outBCPtr = IntPtr.Zero;
            DATA.TFineRotationType rotationType = DATA.TFineRotationType.FRT_NoRotation;

            try
            {
                pattern = LoadApplicationData(EuropeanPatternsRomFilePath);
                dictionary = LoadApplicationData(EnglishDictionary);
                keyword = LoadApplicationData(EnglishKeywords);
                // Each array holds one buffer and a Zero terminator. If a file is missing, its
                // slot is Zero as well.
                dictionaries = new IntPtr[] { dictionary, IntPtr.Zero };
                keywords = new IntPtr[] { keyword, IntPtr.Zero };
                fineImage = LoadFineImage(inBmp);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);

                // EnglishLanguages is [English, Undefined], and the CJK argument is a one-element
                // array holding only Zero.
                DATA.FINE_ERROR_CODE errorCode = FineRecognizeBusinessCard(EnglishLanguages,
                                                                           pattern,
                                                                           new IntPtr[]{ IntPtr.Zero },
                                                                           dictionaries,
                                                                           keywords,
                                                                           fineImagePtr,
                                                                           DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                                           DATA.TRecognitionMode.RM_Full,
                                                                           DATA.TRecognitionConfidenceLevel.RCL_Level0,
                                                                           out outBCPtr,
                                                                           out rotationType,
                                                                           this.callBack);
                errorMessage = string.Empty;

                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    outBC = (DATA.FINE_BUSINESS_CARD)Marshal.PtrToStructure(outBCPtr, typeof(DATA.FINE_BUSINESS_CARD));
                    cardInfo = new DATA.BusinessCardInfo();
                    this.ReadFineBcrField(outBC, ref cardInfo);
                }
                return cardInfo;
            }
            finally
            {
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }
                this.FreeMemory(pattern);
                this.FreeMemory(dictionary);
                this.FreeMemory(keyword);
                this.FreeMemory(fineImage.Image);
                this.FreeMemory(fineImagePtr);
                this.FreeMemory(outBC.Fields);
                this.FreeMemory(outBCPtr);
            }
        }
        /// <summary>
        /// Fixed simplified-Chinese variant. It adds the Chinese-Japanese ROM and the
        /// ChineseSimplified keyword file and uses the language list [FirstCJK, English,
        /// Undefined].
        /// </summary>
        public DATA.BusinessCardInfo RecognizeChineseSimplifiedBusinessCard(Bitmap inBmp, out string errorMessage)
        {
            DATA.BusinessCardInfo cardInfo = null;
            IntPtr pattern = IntPtr.Zero;
            IntPtr cjkpattern = IntPtr.Zero;
            IntPtr dictionary = IntPtr.Zero;
            IntPtr keyword = IntPtr.Zero;
            IntPtr keyword2 = IntPtr.Zero;
            IntPtr[] cjkPatterns = new IntPtr[] { };
            IntPtr[] dictionaries = new IntPtr[] { };
            IntPtr[] keywords = new IntPtr[] { };
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_BUSINESS_CARD outBC = new DATA.FINE_BUSINESS_CARD();
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr outBCPtr = IntPtr.Zero;
            DATA.TFineRotationType rotationType = DATA.TFineRotationType.FRT_NoRotation;

            try
            {
                pattern = LoadApplicationData(EuropeanPatternsRomFilePath);
                cjkpattern = LoadApplicationData(ChineseJapanesePatternsRomFilePath);
                dictionary = LoadApplicationData(EnglishDictionary);
                keyword = LoadApplicationData(EnglishKeywords);
                keyword2 = LoadApplicationData(ChineseSimplifiedKeywords);
                cjkPatterns = new IntPtr[] { cjkpattern, IntPtr.Zero };
                dictionaries = new IntPtr[] { dictionary, IntPtr.Zero };
                // English keywords come first and the Chinese file second. InitRecognizeInfo puts
                // the language's own file first instead.
                keywords = new IntPtr[] { keyword, keyword2, IntPtr.Zero };
                fineImage = LoadFineImage(inBmp);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);

                DATA.FINE_ERROR_CODE errorCode = FineRecognizeBusinessCard(ChineseSimplifiedLanguages,
                                                                           pattern,
                                                                           cjkPatterns,
                                                                           dictionaries,
                                                                           keywords,
                                                                           fineImagePtr,
                                                                           DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                                           DATA.TRecognitionMode.RM_Full,
                                                                           DATA.TRecognitionConfidenceLevel.RCL_Level0,
                                                                           out outBCPtr,
                                                                           out rotationType,
                                                                           this.callBack);
                errorMessage = string.Empty;

                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    outBC = (DATA.FINE_BUSINESS_CARD)Marshal.PtrToStructure(outBCPtr, typeof(DATA.FINE_BUSINESS_CARD));
                    cardInfo = new DATA.BusinessCardInfo();
                    this.ReadFineBcrField(outBC, ref cardInfo);
                }
                return cardInfo;
            }
            finally
            {
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }
                // The individual buffers are freed rather than the arrays, so each buffer is
                // released once even though it also appears in an array.
                this.FreeMemory(pattern);
                this.FreeMemory(cjkpattern);
                this.FreeMemory(dictionary);
                this.FreeMemory(keyword);
                this.FreeMemory(keyword2);
                this.FreeMemory(fineImage.Image);
                this.FreeMemory(fineImagePtr);
                this.FreeMemory(outBC.Fields);
                this.FreeMemory(outBCPtr);
            }
        }
        /// <summary>
        /// Same as the simplified variant, but with LID_ChineseTraditional and the
        /// ChineseTraditional keyword file.
        /// </summary>
        public DATA.BusinessCardInfo RecognizeChineseTraditionalBusinessCard(Bitmap inBmp, out string errorMessage)
        {
            DATA.BusinessCardInfo cardInfo = null;
            IntPtr pattern = IntPtr.Zero;
            IntPtr cjkpattern = IntPtr.Zero;
            IntPtr dictionary = IntPtr.Zero;
            IntPtr keyword = IntPtr.Zero;
            IntPtr keyword2 = IntPtr.Zero;
            IntPtr[] cjkPatterns = new IntPtr[] { };
            IntPtr[] dictionaries = new IntPtr[] { };
            IntPtr[] keywords = new IntPtr[] { };
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            DATA.FINE_BUSINESS_CARD outBC = new DATA.FINE_BUSINESS_CARD();
            IntPtr fineImagePtr = IntPtr.Zero;
            IntPtr outBCPtr = IntPtr.Zero;
            DATA.TFineRotationType rotationType = DATA.TFineRotationType.FRT_NoRotation;

            try
            {
                pattern = LoadApplicationData(EuropeanPatternsRomFilePath);
                cjkpattern = LoadApplicationData(ChineseJapanesePatternsRomFilePath);
                dictionary = LoadApplicationData(EnglishDictionary);
                keyword = LoadApplicationData(EnglishKeywords);
                keyword2 = LoadApplicationData(ChineseTraditionalKeywords);
                cjkPatterns = new IntPtr[] { cjkpattern, IntPtr.Zero };
                dictionaries = new IntPtr[] { dictionary, IntPtr.Zero };
                keywords = new IntPtr[] { keyword, keyword2, IntPtr.Zero };
                fineImage = LoadFineImage(inBmp);
                fineImagePtr = AllocMemory(Marshal.SizeOf(fineImage));
                Marshal.StructureToPtr(fineImage, fineImagePtr, true);

                DATA.FINE_ERROR_CODE errorCode = FineRecognizeBusinessCard(ChineseTraditionalLanguages,
                                                                           pattern,
                                                                           cjkPatterns,
                                                                           dictionaries,
                                                                           keywords,
                                                                           fineImagePtr,
                                                                           DATA.TFineImageProcessingOptionsFlags.FIPO_Default,
                                                                           DATA.TRecognitionMode.RM_Full,
                                                                           DATA.TRecognitionConfidenceLevel.RCL_Level0,
                                                                           out outBCPtr,
                                                                           out rotationType,
                                                                           this.callBack);
                errorMessage = string.Empty;

                if (errorCode == DATA.FINE_ERROR_CODE.FINE_ERR_TERMINATED_BY_CALLBACK)
                {
                    errorMessage = "User manually stop ...";
                }
                else if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), this.GetLastErrorMessage());
                }
                else
                {
                    outBC = (DATA.FINE_BUSINESS_CARD)Marshal.PtrToStructure(outBCPtr, typeof(DATA.FINE_BUSINESS_CARD));
                    cardInfo = new DATA.BusinessCardInfo();
                    this.ReadFineBcrField(outBC, ref cardInfo);
                }
                return cardInfo;
            }
            finally
            {
                if (this.OnProcessedPercentage != null)
                {
                    this.OnProcessedPercentage(100);
                }
                this.FreeMemory(pattern);
                this.FreeMemory(cjkpattern);
                this.FreeMemory(dictionary);
                this.FreeMemory(keyword);
                this.FreeMemory(keyword2);
                this.FreeMemory(fineImage.Image);
                this.FreeMemory(fineImagePtr);
                this.FreeMemory(outBC.Fields);
                this.FreeMemory(outBCPtr);
            }
        }

        /// <summary>
        /// Reads the engine's last error text as UTF-16 and then releases the engine's buffer. If
        /// the engine cannot supply the message, it returns a text naming that failure code instead
        /// of throwing. That lets AllocMemory, FreeMemory and the other error paths call it while
        /// building their own messages.
        /// </summary>
        public string GetLastErrorMessage()
        {
            string log = string.Empty;
            IntPtr logBuffer = IntPtr.Zero;
            try
            {
                DATA.FINE_ERROR_CODE errorCode = FineGetLastErrorMessage(out logBuffer);
                if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    return "Get Last Error Message Error: " + errorCode.ToString();
                }
                else
                {
                    // PtrToStringUni reads up to the first null character in the engine buffer.
                    log = Marshal.PtrToStringUni(logBuffer);
                }
                return log;
            }
            finally
            {
                FreeMemory(logBuffer);
            }
        }

        /// <summary>
        /// Allocates through the engine, so the same memory can be released with FineFreeMemory and
        /// handed to calls that take engine buffers. It throws on failure, in which case the caller
        /// holds no buffer.
        /// </summary>
        public IntPtr AllocMemory(int size)
        {
            IntPtr ptr = IntPtr.Zero;
            DATA.FINE_ERROR_CODE errorCode = FineAllocMemory(size, out ptr);
            if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
            {
                string errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), GetLastErrorMessage());
                throw new Exception(errorMessage);
            }
            return ptr;
        }

        /// <summary>
        /// Never throws. Zero is ignored, a failure code is logged with the engine's message, and
        /// any exception is logged. Because of this, finally blocks can call it many times in a row
        /// without hiding the exception that is already leaving the method.
        /// </summary>
        public void FreeMemory(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                return;
            }
            try
            {
                DATA.FINE_ERROR_CODE errorCode = FineFreeMemory(ptr);
                if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    string errorMessage = string.Format("ABBYY OCR Engine Error {0}: {1}",
                                                        errorCode.ToString(),
                                                        this.GetLastErrorMessage());
                    Log4NetHelper.ApplicationLog(errorMessage);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.ApplicationLog(ex);
            }
        }

        /// <summary>
        /// Throws with the engine's message when the engine does not return FINE_ERR_NO_ERROR.
        /// </summary>
        public void Initialize()
        {
            DATA.FINE_ERROR_CODE errorCode = FineInitialize(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
            {
                string errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), GetLastErrorMessage());
                throw new Exception(errorMessage);
            }
        }

        /// <summary>
        /// Called from the constructor right after Initialize. It throws on a non-success code,
        /// which makes construction fail.
        /// </summary>
        public void AddCustomerKey()
        {
            DATA.FINE_ERROR_CODE errorCode = FineAddCustomerKey("");
            if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
            {
                string errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), GetLastErrorMessage());
                throw new Exception(errorMessage);
            }
            return;
        }

        /// <summary>
        /// Calls the engine's deinitialise entry point and throws with the engine's message on
        /// failure.
        /// </summary>
        public void Deinitialize()
        {
            DATA.FINE_ERROR_CODE errorCode = FineDeinitialize();
            if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
            {
                string errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), GetLastErrorMessage());
                throw new Exception(errorMessage);
            }
            return;
        }

        /// <summary>
        /// Maps the four engine numbers onto System.Version as major, minor, build and revision, so
        /// "modification" becomes Version.Build and "build" becomes Version.Revision. Example: 12,
        /// 0, 3, 45 gives 12.0.3.45. A negative value makes the Version constructor throw.
        /// </summary>
        public Version GetVersionInfo()
        {
            int major = 0;
            int minor = 0;
            int modification = 0;
            int build = 0;
            FineGetVersionInfo(out major, out minor, out modification, out build);
            return new Version(major, minor, modification, build);
        }

        /// <summary>
        /// Returns the license text read as UTF-16. It throws on an engine error, and the finally
        /// block still frees any buffer the engine returned.
        /// </summary>
        public string GetLicenseInfo()
        {
            string info = string.Empty;
            IntPtr licenseInfo = IntPtr.Zero;
            try
            {

                DATA.FINE_ERROR_CODE errorCode = FineGetLicenseInfo(out licenseInfo);
                if (errorCode != DATA.FINE_ERROR_CODE.FINE_ERR_NO_ERROR)
                {
                    string errorMessage = string.Format("Error {0}: {1}", errorCode.ToString(), GetLastErrorMessage());
                    throw new Exception(errorMessage);
                }
                info = Marshal.PtrToStringUni(licenseInfo);
                return info;
            }
            finally
            {
                FreeMemory(licenseInfo);
            }
        }
        #endregion FR Function Exposed Function

        #region FR Function Asynchronous implement
        /// <summary>
        /// Worker for PreprocessImage. An exception here is reported through the Done event as its
        /// error message.
        /// </summary>
        private void AsyncPreprocessImage(object state)
        {
            string errorMessage = string.Empty;
            RecognizeCardEntity cardEntity = (RecognizeCardEntity)state;
            Bitmap outBitmap = null;
            try
            {
                outBitmap = this.PreprocessImage(cardEntity.CardImage, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            // The event is raised outside the try, so an exception thrown by a handler is not
            // caught here.
            if (this.OnPreprocessImageDone != null)
            {
                OnPreprocessImageDone(outBitmap, errorMessage);
            }
        }
        /// <summary>
        /// Starts with an empty list, so the Done event gets an empty list rather than null when
        /// GetTextLines throws.
        /// </summary>
        private void AsyncGetTextLines(object state)
        {
            string errorMessage = string.Empty;
            RecognizeCardEntity cardEntity = (RecognizeCardEntity)state;
            IList<Rectangle> rectsRect = new List<Rectangle>();
            try
            {
                rectsRect = this.GetTextLines(cardEntity.CardImage, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            if (this.OnGetTextLinesDone != null)
            {
                OnGetTextLinesDone(rectsRect, errorMessage);
            }
        }
        /// <summary>
        /// Passes the whole entity so RecognizeBusinessCard can read both the image and the
        /// language. An exception leaves cardInfo null and puts its message into the event.
        /// </summary>
        private void AsyncRecognizeBusinessCard(object state)
        {
            string errorMessage = string.Empty;
            RecognizeCardEntity cardEntity = (RecognizeCardEntity)state;
            DATA.BusinessCardInfo cardInfo = null;
            try
            {
                cardInfo = this.RecognizeBusinessCard(cardEntity, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            if (this.OnRecognizeBusinessCardDone != null)
            {
                OnRecognizeBusinessCardDone(cardInfo, errorMessage);
            }
        }
        /// <summary>
        /// Unlike the three workers above, this one and the two below do not catch exceptions. The
        /// Done event is raised only if the recognition call returns.
        /// </summary>
        private void AsyncRecognizeEnglishBusinessCard(object state)
        {
            string errorMessage = string.Empty;
            RecognizeCardEntity cardEntity = (RecognizeCardEntity)state;
            DATA.BusinessCardInfo cardInfo = this.RecognizeEnglishBusinessCard(cardEntity.CardImage, out errorMessage);
            if (this.OnRecognizeBusinessCardDone != null)
            {
                OnRecognizeBusinessCardDone(cardInfo, errorMessage);
            }
        }
        private void AsyncRecognizeChineseSimplifiedBusinessCard(object state)
        {
            string errorMessage = string.Empty;
            RecognizeCardEntity cardEntity = (RecognizeCardEntity)state;
            DATA.BusinessCardInfo cardInfo = this.RecognizeChineseSimplifiedBusinessCard(cardEntity.CardImage, out errorMessage);

            if (this.OnRecognizeBusinessCardDone != null)
            {
                OnRecognizeBusinessCardDone(cardInfo, errorMessage);
            }
        }
        private void AsyncRecognizeChineseTraditionalBusinessCard(object state)
        {
            string errorMessage = string.Empty;
            RecognizeCardEntity cardEntity = (RecognizeCardEntity)state;
            DATA.BusinessCardInfo cardInfo = this.RecognizeChineseTraditionalBusinessCard(cardEntity.CardImage, out errorMessage);

            if (this.OnRecognizeBusinessCardDone != null)
            {
                OnRecognizeBusinessCardDone(cardInfo, errorMessage);
            }
        }
        #endregion FR Function Asynchronous implement
        #region FR Read Out implement
        /// <summary>
        /// Stores each field's text in the BusinessCardInfo property for its type. A later field of
        /// the same type overwrites an earlier one, so a card with two phone fields keeps only the
        /// last. Types without a case are skipped. Each stored string ends with one line break per
        /// text line.
        /// </summary>
        private void ReadFineBcrField(DATA.FINE_BUSINESS_CARD fineBusinessCard, 
                                      ref DATA.BusinessCardInfo cardInfo)
        {
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_BCR_FIELD));
            for (int i = 0; i < fineBusinessCard.FieldsCount; i++)
            {
                // Fields points to FieldsCount records of FINE_BCR_FIELD size laid out back to
                // back, and record i starts i * size bytes after it.
                IntPtr offset = new IntPtr(fineBusinessCard.Fields.ToInt32() + (i * size));
                DATA.FINE_BCR_FIELD fineBcrField = (DATA.FINE_BCR_FIELD)Marshal.PtrToStructure(offset, typeof(DATA.FINE_BCR_FIELD));
                // Text is taken from the field's own text lines. Its components are not read here.
                string result = this.ReadFineTextLines(fineBcrField);
                switch (fineBcrField.Type)
                {
                    case DATA.TBCRFieldType.BFT_Phone:
                        cardInfo.Phone = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Fax:
                        cardInfo.Fax = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Mobile:
                        cardInfo.Mobile = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Email:
                        cardInfo.Email = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Web:
                        cardInfo.Web = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Address:
                        cardInfo.Address = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Name:
                        cardInfo.Name = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Company:
                        cardInfo.Company = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Job:
                        cardInfo.Job = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Text:
                        cardInfo.Text = result;
                        break;
                    case DATA.TBCRFieldType.BFT_Count:
                        cardInfo.Count = result;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Each block's text already ends every line with a line break, and AppendLine adds one
        /// more per block, so blocks are separated by an empty line. Example: two blocks with
        /// single lines "A" and "B" give A, break, break, B, break, break.
        /// </summary>
        private string ReadFineLayout(DATA.FINE_LAYOUT outLayout)
        {
            StringBuilder result = new StringBuilder();
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_TEXT_BLOCK));
            // A layout with no text blocks gives an empty string.
            for (int i = 0; i < outLayout.TextBlocksCount; i++)
            {
                IntPtr offset = new IntPtr(outLayout.TextBlocks.ToInt32() + (i * size));
                DATA.FINE_TEXT_BLOCK outTextBlock = (DATA.FINE_TEXT_BLOCK)Marshal.PtrToStructure(offset, typeof(DATA.FINE_TEXT_BLOCK));
                result.AppendLine(this.ReadFineTextBlock(outTextBlock));
            }

            return result.ToString();
        }
        /// <summary>
        /// Reads LinesCount FINE_TEXT_LINE records from Lines, one output line per record.
        /// </summary>
        private string ReadFineTextBlock(DATA.FINE_TEXT_BLOCK fineTextBlock)
        {
            StringBuilder result = new StringBuilder();
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_TEXT_LINE));
            for (int i = 0; i < fineTextBlock.LinesCount; i++)
            {
                IntPtr offset = new IntPtr(fineTextBlock.Lines.ToInt32() + (i * size));
                DATA.FINE_TEXT_LINE outTextLine = (DATA.FINE_TEXT_LINE)Marshal.PtrToStructure(offset, typeof(DATA.FINE_TEXT_LINE));
                result.AppendLine(this.ReadFineChars(outTextLine));
            }
            return result.ToString();
        }
        /// <summary>
        /// Same line walk as ReadFineTextBlock, but over the lines attached to a card field. The
        /// overload further down does the same for a field component.
        /// </summary>
        private string ReadFineTextLines(DATA.FINE_BCR_FIELD fineBcrField)
        {
            StringBuilder result = new StringBuilder();
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_TEXT_LINE));
            for (int i = 0; i < fineBcrField.TextLinesCount; i++)
            {
                IntPtr offset = new IntPtr(fineBcrField.TextLines.ToInt32() + (i * size));
                DATA.FINE_TEXT_LINE outTextLine = (DATA.FINE_TEXT_LINE)Marshal.PtrToStructure(offset, typeof(DATA.FINE_TEXT_LINE));
                result.AppendLine(this.ReadFineChars(outTextLine));
            }
            return result.ToString();
        }
        /// <summary>
        /// Concatenates CharCount characters with no separator. A line with no characters gives an
        /// empty string, which the callers still turn into an empty line.
        /// </summary>
        private string ReadFineChars(DATA.FINE_TEXT_LINE fineTextLine)
        {
            StringBuilder result = new StringBuilder();
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_TEXT_CHARACTER));
            for (int i = 0; i < fineTextLine.CharCount; i++)
            {
                IntPtr offset = new IntPtr(fineTextLine.Chars.ToInt32() + (i * size));
                DATA.FINE_TEXT_CHARACTER fineTextChar = (DATA.FINE_TEXT_CHARACTER)Marshal.PtrToStructure(offset, typeof(DATA.FINE_TEXT_CHARACTER));
                result.Append(this.GetUnicodeText(fineTextChar.Unicode));
            }
            return result.ToString();
        }
        /// <summary>
        /// Turns one UTF-16 code unit from the engine into a string. The value is split into its
        /// upper and lower 8 bits as text, and the lower byte is placed first. That matches the
        /// little-endian order Encoding.Unicode expects, so the result is the original code unit.
        /// Example: 0x4E2D gives upper "01001110" (0x4E) and lower "00101101" (0x2D). The byte
        /// array is {0x2D, 0x4E}, which decodes to U+4E2D.
        /// </summary>
        private string GetUnicodeText(UInt16 unicodeValue)
        {

            string unicodeStr = Convert.ToString(unicodeValue, 2).PadLeft(16, '0');
            string high = unicodeStr.Substring(0, 8);
            string low = unicodeStr.Substring(8, 8);
            byte unicodeHigh = Convert.ToByte(high, 2);
            byte unicodeLow = Convert.ToByte(low, 2);
            byte[] utf16Bytes = new byte[] { unicodeLow, unicodeHigh };
            return Encoding.Unicode.GetString(utf16Bytes);

        }
        /// <summary>
        /// Labels each component's text with its type name. Example: one component with a single
        /// line "Smith" gives the type name, " =&gt; ", "Smith" and two line breaks, one from the
        /// inner line and one from AppendLine.
        /// </summary>
        private string ReadFineFieldComponents(DATA.FINE_BCR_FIELD fineBcrField)
        {
            StringBuilder result = new StringBuilder();
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_FIELD_COMPONENT));
            for (int i = 0; i < fineBcrField.ComponentsCount; i++)
            {
                IntPtr offset = new IntPtr(fineBcrField.Components.ToInt32() + (i * size));
                DATA.FINE_FIELD_COMPONENT fineFieldComponent = (DATA.FINE_FIELD_COMPONENT)Marshal.PtrToStructure(offset, typeof(DATA.FINE_FIELD_COMPONENT));
                result.Append(fineFieldComponent.Type.ToString()).Append(" => ").AppendLine(this.ReadFineTextLines(fineFieldComponent));
            }

            return result.ToString();
        }
        /// <summary>
        /// Component counterpart of the field overload above, with the same offset arithmetic over
        /// TextLines.
        /// </summary>
        private string ReadFineTextLines(DATA.FINE_FIELD_COMPONENT fineFieldComponent)
        {
            StringBuilder result = new StringBuilder();
            Int32 size = Marshal.SizeOf(typeof(DATA.FINE_TEXT_LINE));
            for (int i = 0; i < fineFieldComponent.TextLinesCount; i++)
            {
                IntPtr offset = new IntPtr(fineFieldComponent.TextLines.ToInt32() + (i * size));
                DATA.FINE_TEXT_LINE outTextLine = (DATA.FINE_TEXT_LINE)Marshal.PtrToStructure(offset, typeof(DATA.FINE_TEXT_LINE));
                result.AppendLine(this.ReadFineChars(outTextLine));
            }
            return result.ToString();
        }
        #endregion FR Read Out implement
        #region FR Function Inner implement
        /// <summary>
        /// Reads a whole data file and copies it into engine memory, returning a buffer that the
        /// caller must free. A missing file returns IntPtr.Zero without error, and callers either
        /// skip that Zero or pass it on. The file is opened read-only with shared read access, so
        /// other readers are not blocked.
        /// </summary>
        private IntPtr LoadApplicationData(string fileName)
        {
            IntPtr buffer = IntPtr.Zero;
            // Path.Combine makes the relative path absolute, so "Data\Patterns\European.rom" is
            // looked up under the application base directory.
            string fullPath = Path.Combine(AppStartPath, fileName);
            if (File.Exists(fullPath))
            {
                using (FileStream stream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    int size = (Int32)stream.Length;
                    Byte[] bytes = new Byte[size];
                    stream.Read(bytes, 0, size);
                    // The bytes pass through a managed array because the stream can only read into
                    // one. If AllocMemory throws here, the using block still closes the stream.
                    buffer = AllocMemory(size);
                    Marshal.Copy(bytes, 0, buffer, size);
                    stream.Close();
                    stream.Dispose();
                }
            }
            return buffer;
        }
        /// <summary>
        /// Produces a FINE_IMAGE whose Image field points to a new engine buffer holding a copy of
        /// the pixel rows, and the caller must free that buffer. Bitmaps that are already 1bpp,
        /// 8bpp or 24bpp are read as they are.
        /// </summary>
        private DATA.FINE_IMAGE LoadFineImage(Bitmap inBmp)
        {
            DATA.FINE_IMAGE fineImage = new DATA.FINE_IMAGE();
            Bitmap sourceBmp = inBmp;
            #region Support Resolution works
            // Formats such as 32bpp ARGB, 16-bit or 4bpp indexed take this branch and are redrawn
            // as 24bpp.
            if (inBmp.PixelFormat != PixelFormat.Format1bppIndexed &&
                inBmp.PixelFormat != PixelFormat.Format8bppIndexed &&
                inBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                // The new bitmap copies the source's dpi before drawing. The draw uses pixel units
                // with equal source and destination rectangles, so the image keeps its size and
                // resolution.
                using (Bitmap tempBmp = new Bitmap(inBmp.Width, inBmp.Height, PixelFormat.Format24bppRgb))
                {
                    tempBmp.SetResolution(inBmp.HorizontalResolution, inBmp.VerticalResolution);
                    using (Graphics completeDraw = Graphics.FromImage(tempBmp))
                    {
                        completeDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        completeDraw.DrawImage(inBmp, new Rectangle(0, 0, inBmp.Width, inBmp.Height), 0, 0, inBmp.Width, inBmp.Height, GraphicsUnit.Pixel);
                    }
                    // A clone is taken because tempBmp is disposed at the end of the using block.
                    // The clone replaces only the local reference, so the caller's bitmap is left
                    // unchanged; the clone is disposed once its pixels are copied.
                    inBmp = (Bitmap)tempBmp.Clone();
                }
            }
            #endregion Support Resolution works

            int width = inBmp.Width;
            int height = inBmp.Height;
            BitmapData imageData = inBmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, inBmp.PixelFormat);

            IntPtr imagePtr;
            // The copy covers Stride * Height bytes, padding included, and ImageByteWidth is set
            // to the stride so the engine steps rows by the same amount. Example: a 101-pixel
            // 24bpp row needs 303 bytes and GDI+ pads the stride to 304, so a 50-row image copies
            // 15,200 bytes.
            int len = imageData.Stride * imageData.Height;
            byte[] bytes = new byte[len];

            fineImage.ImageWidth = imageData.Width;
            fineImage.ImageHeight = imageData.Height;
            // Only the vertical resolution is passed, and Convert.ToInt32 rounds it to an integer,
            // so 299.7 dpi becomes 300.
            fineImage.Resolution = Convert.ToInt32(inBmp.VerticalResolution);
            fineImage.ImageByteWidth = imageData.Stride;
            // 24 is the default, and the two indexed formats override it. After the conversion
            // above, no other format reaches this point.
            fineImage.BitsPerPixel = 24;
            if (inBmp.PixelFormat == PixelFormat.Format1bppIndexed)
            {
                fineImage.BitsPerPixel = 1;
            }
            else if (inBmp.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                fineImage.BitsPerPixel = 8;
            }
            imagePtr = this.AllocMemory(len);
            fineImage.Image = imagePtr;

            Marshal.Copy(imageData.Scan0, bytes, 0, len);

            Marshal.Copy(bytes, 0, imagePtr, len);
            // The caller's bitmap is only locked read-only and is unlocked here, so it stays
            // usable after the call.
            inBmp.UnlockBits(imageData);
            if (inBmp != sourceBmp) inBmp.Dispose();

            return fineImage;
        }
        /// <summary>
        /// Builds a GDI+ bitmap from an engine FINE_IMAGE. It picks 1bpp, 8bpp or 24bpp from
        /// BitsPerPixel, and any other value falls back to 24bpp. Pixel bytes are copied from the
        /// engine buffer, and indexed results are redrawn to 24bpp, so callers receive a 24bpp
        /// bitmap. The engine buffer is not freed here; PreprocessImage frees it.
        /// </summary>
        private Bitmap LoadImage(DATA.FINE_IMAGE inFineImage)
        {
            int width = inFineImage.ImageWidth;
            int height = inFineImage.ImageHeight;
            PixelFormat pixelFormat = PixelFormat.Format24bppRgb;
            #region Find out support pixel format(Recognition SDK not support)
            if (inFineImage.BitsPerPixel == 1)
            {
                pixelFormat = PixelFormat.Format1bppIndexed;
            }
            else if (inFineImage.BitsPerPixel == 8)
            {
                pixelFormat = PixelFormat.Format8bppIndexed;
            }
            #endregion Find out support pixel format(Recognition SDK not support)
            // A new 1bpp bitmap keeps GDI+'s default black-and-white palette; only the 8bpp case
            // gets a replacement.
            Bitmap outBmp = new Bitmap(width, height, pixelFormat);
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                // An 8-bit engine image holds grey levels, not indexes into the default palette.
                ColorPalette palette = outBmp.Palette;
                for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
                outBmp.Palette = palette;
            }
            BitmapData imageData = outBmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, outBmp.PixelFormat);
            // The byte count uses the new bitmap's stride times its height. The engine buffer is
            // read as if its rows had that same stride.
            int len = imageData.Stride * imageData.Height;
            byte[] bytes = new byte[len];
            // Two copies through a managed array move the pixels from the engine buffer into the
            // locked bitmap.
            Marshal.Copy(inFineImage.Image, bytes, 0, len);
            Marshal.Copy(bytes, 0, imageData.Scan0, len);
            outBmp.UnlockBits(imageData);

            #region Support Resolution works
            // Graphics.FromImage does not accept indexed formats, so after this redraw the result
            // can be drawn on, as DrawLinesRect does.
            if (outBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                using (Bitmap tempBmp = new Bitmap(outBmp.Width, outBmp.Height, PixelFormat.Format24bppRgb))
                {
                    tempBmp.SetResolution(outBmp.HorizontalResolution, outBmp.VerticalResolution);
                    using (Graphics completeDraw = Graphics.FromImage(tempBmp))
                    {
                        completeDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        completeDraw.DrawImage(outBmp, new Rectangle(0, 0, outBmp.Width, outBmp.Height), 0, 0, outBmp.Width, outBmp.Height, GraphicsUnit.Pixel);
                    }
                    // The indexed bitmap is disposed before its reference is replaced by the clone
                    // of the 24bpp copy.
                    outBmp.Dispose();
                    outBmp = (Bitmap)tempBmp.Clone();
                }
            }
            #endregion Support Resolution works
            return outBmp;
        }
        #endregion FR Function Inner implement

        /// <summary>
        /// Opens an image file and returns an independent 24bpp copy. GDI+ keeps the file locked
        /// while an Image from FromFile is alive, so drawing into a new bitmap and disposing the
        /// loaded one releases the file. The copy is also a format that LoadFineImage accepts
        /// without conversion.
        /// </summary>
        public Bitmap LoadBitmap(string fileName)
        {
            Bitmap convertBmp = null;
            using (Bitmap bmp = (Bitmap)Bitmap.FromFile(fileName))
            {
                convertBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
                // A file that stores no resolution reports 0 dpi under Mono, and SetResolution(0, 0)
                // throws; the new bitmap then keeps its own.
                if (bmp.HorizontalResolution > 0 && bmp.VerticalResolution > 0)
                    convertBmp.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                using (Graphics completeDraw = Graphics.FromImage(convertBmp))
                {
                    completeDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    completeDraw.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                }
                bmp.Dispose();
            }
            return convertBmp;
        }
        /// <summary>
        /// Draws an outline for each rectangle directly onto inBmp and returns the same object, so
        /// no copy is made. inBmp must not use an indexed format, since Graphics.FromImage rejects
        /// those.
        /// </summary>
        public Bitmap DrawLinesRect(Bitmap inBmp, IList<Rectangle> lines)
        {
            using (Graphics completeDraw = Graphics.FromImage(inBmp))
            {
                // The pen width is set to 1 for each rectangle, and the pen is disposed once after
                // the loop.
                Pen rectsPen = new Pen(Color.Red);
                foreach (Rectangle lineRect in lines)
                {
                    rectsPen.Width = 1;
                    completeDraw.DrawRectangle(rectsPen, lineRect);
                }
                rectsPen.Dispose();
            }
            return inBmp;
        }

        /// <summary>
        /// Called by the engine from inside a native call, on the thread that made that call, so
        /// OnProcessedPercentage handlers run there too. For queued work that thread is a pool
        /// thread.
        /// </summary>
        private int FREmbedHelper_callBack(int processedPercentage, DATA.FINE_WARNING_CODE warning, IntPtr warningData)
        {
            string logMsg = string.Empty;
            // warningData is read as a UTF-16 string only when a warning is present. With
            // FINE_WARN_NO_WARNING the pointer is not touched.
            if (warning != DATA.FINE_WARNING_CODE.FINE_WARN_NO_WARNING)
            {
                logMsg = warning.ToString() + ": " + Marshal.PtrToStringUni(warningData);
            }

            if (this.OnProcessedPercentage != null)
            {
                OnProcessedPercentage(processedPercentage);
            }
            // Always returns 1, and no path here ever asks the engine to stop. The
            // FINE_ERR_TERMINATED_BY_CALLBACK branches in the callers handle the engine
            // reporting a stop.
            return 1;
        }
    }
}
