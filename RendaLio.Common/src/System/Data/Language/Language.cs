/*
 * Keeps a culture name, its CultureInfo and a table of LanguageEntity values keyed by name, as the
 * base for classes that supply localized display text. Every constructor calls Load, which empties
 * the table and then sets CultureName; the setter lowercases the name, turns null or empty into
 * "en" and builds the CultureInfo from it. Derived classes fill the table through the Set
 * overloads only after Load, because each Load clears whatever was put in before. GetEntity and
 * FindText read the table and fall back to the requested name when no entry exists.
 */
using System;
using System.Collections;
using System.Globalization;

namespace System.Data.Language
{
    /// <summary>
    /// 語系宣告
    /// </summary>
    public abstract class Language
    {
        private string _cultureName;
        private CultureInfo _culture;
        /// <summary>
        /// Created by the first Clear, which every constructor reaches through Load, so it is not
        /// null once construction ends.
        /// </summary>
        private Hashtable _languageTable;

        /// <summary>
        /// 預設語言
        /// </summary>
        private static readonly string _defaultCultureName;

        static Language()
        {
            // Used by the parameterless constructor and as the replacement when CultureName is
            // given null or an empty string.
            _defaultCultureName = "en";
        }


        /// <summary>
        /// 建構函式(給定語言)
        /// </summary>
        /// <param name="cultureName"></param>
        protected Language(string cultureName)
        {
            // Load is virtual, so an override runs here before the derived class's own constructor
            // body has set its fields.
            Load(cultureName); 
        }


        /// <summary>
        /// 建構函式
        /// </summary>
        protected Language()
            : this(_defaultCultureName)
        { }


        /// <summary>
        /// 語系控制器
        /// </summary>
        private void Clear()
        {
            // An existing table is emptied in place rather than replaced.
            if (_languageTable != null)
            {
                _languageTable.Clear(); // 清除
            }
            else
            {
                _languageTable = new Hashtable(); // 宣告
            }
        }


        /// <summary>
        /// 語系放入集合
        /// </summary>
        /// <param name="languageEntity"></param>
        protected void Set(LanguageEntity languageEntity)
        {
            // Indexer assignment, so a second entity with the same name replaces the first instead
            // of throwing as Hashtable.Add would.
            _languageTable[languageEntity.Name] = languageEntity;
        }


        /// <summary>
        /// 語系放入集合
        /// </summary>
        /// <param name="name">全名</param>
        /// <param name="text">鍵值檢視面板顯示文字</param>
        /// <param name="toolTip">鍵值提示文字</param>
        protected void Set(string name, string text, string toolTip)
        {
            Set(new LanguageEntity(name, text, toolTip));
        }

        /// <summary>
        /// 語系放入集合
        /// </summary>
        /// <param name="name">鍵值名稱</param>
        /// <param name="text">鍵值檢視面板顯示文字</param>
        protected void Set(string name, string text)
        {
            Set(name, text, string.Empty);
        }


        /// <summary>
        /// 語系放入集合
        /// </summary>
        /// <param name="name">鍵值名稱</param>
        protected void Set(string name)
        {
            Set(name, string.Empty, string.Empty);
        }


        /// <summary>
        /// 語系載入集合
        /// </summary>
        /// <param name="cultureName">放入語系</param>
        public virtual void Load(string cultureName)
        {
            // Clearing first means entries registered for the previous culture never survive a
            // switch; a derived Load must register its entries after this call.
            Clear();
            CultureName = cultureName;
        }


        /// <summary>
        /// 取得語系實體
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual LanguageEntity GetEntity(string name)
        {
            LanguageEntity entity;
            // The Hashtable indexer returns null for a missing key, which leads to the fallback
            // below.
            entity = (LanguageEntity)_languageTable[name];

            if (entity != null)
            {
                return entity; //找到語系項目
            }
            
            // The fallback has empty Text and ToolTip, so HasText is false and callers that check
            // it leave their current text unchanged.
            return new LanguageEntity(name);
        }



        /// <summary>
        /// 尋找語系資料中指定之名稱，回傳鍵值檢視面板文字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual string FindText(string name)
        {
            LanguageEntity entity;
            entity = (LanguageEntity)_languageTable[name];

            if (entity != null)
            {
                return entity.Text; //找到語系項目
            }

            // A missing entry yields the name itself, e.g. FindText("btnOk") returns "btnOk".
            return name;            
        }



        /// <summary>
        /// 回傳預設語系
        /// </summary>
        public static string DefaultCultureName
        {
            get { return _defaultCultureName; }
        }


        /// <summary>
        /// 設定語系
        /// </summary>
        public virtual string CultureName
        {
            get { return _cultureName; }
            set
            {
                // Lowercases the name, e.g. "zh-TW" becomes "zh-tw"; null is first turned into an
                // empty string.
                _cultureName = (value ?? string.Empty).ToLower();
                if ((null == _cultureName) || (_cultureName.Length == 0))
                {
                    _cultureName = _defaultCultureName;
                }
                // An unknown culture name makes the CultureInfo constructor throw, after
                // _cultureName has already been changed.
                _culture = new CultureInfo(_cultureName);
            }
        }


        /// <summary>
        /// 語言實體
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture; }
        }

    }
}
