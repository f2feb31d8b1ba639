/*
 * Looks up display strings by name for a chosen culture. Each LanguageEntity holds a name, text
 * and tooltip, and Language keeps them in a hashtable keyed by name. Subclasses fill the table
 * with Set after Load, which empties it and switches culture. A lookup that misses falls back to
 * the name itself rather than failing.
 */
using System;
using System.Collections;
using System.Resources;
using System.Globalization;

namespace System.Data.Language
{
    public class LanguageEntity
    {
        private string _name;
        private string _text;
        private string _toolTip;

        public LanguageEntity(string name):this(name,"","")
        {
        }
  
        public LanguageEntity(string name,string text):this(name,text,"")
        {
        }

        public LanguageEntity(string name, string text, string toolTip)
        {
            _name = name;
            _text = text;
            _toolTip = toolTip;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Text
        {
            get { return _text; }
        }

        public string ToolTip
        {
            get { return _toolTip; }
        }
    }

    public abstract class Language
    {
        /// <summary>
        /// Used when no culture is given, and when CultureName receives null or empty.
        /// </summary>
        private static readonly string _defaultCultureName;

        private string _cultureName;
        private CultureInfo _culture;
        private Hashtable _languageTable;

        static Language()
        {
            _defaultCultureName = "en";
        }

        protected Language(string cultureName)
        {
            // Load is virtual and runs from this constructor, so a subclass override executes
            // before the subclass constructor body.
            Load(cultureName); 
        }

        protected Language():this(_defaultCultureName)
        {
        }

        private void Clear()
        {
            if (_languageTable == null)
            {
                _languageTable = new Hashtable();
            }
            else
                _languageTable.Clear();      
        }

        protected void Set(LanguageEntity languageEntity)
        {
            // Indexer assignment replaces any entry with the same name, so the last Set wins.
            _languageTable[languageEntity.Name] = languageEntity; 
        }

        protected void Set(string name, string text, string toolTip)
        {
            Set(new LanguageEntity(name, text, toolTip));
        }

        protected void Set(string name, string text)
        {
            Set(name, text, string.Empty);
        }

        protected void Set(string name)
        {
            Set(name, string.Empty, string.Empty);
        }

        public virtual void Load(string cultureName)
        { 
            // Clearing before the culture switch drops every entry set for the previous culture.
            Clear();
            CultureName = cultureName;
        }

        public virtual LanguageEntity GetEntity(string name)
        {
            LanguageEntity languageEntity = (LanguageEntity)_languageTable[name];
            // A missing name gives a fresh entity with empty text and tooltip instead of null.
            if (languageEntity == null)
            {
                return new LanguageEntity(name);
            }
            return languageEntity;
        }

        public static string DefaultCultureName
        {
            get { return _defaultCultureName; }
        }

        public virtual string FindText(string name)
        {
            LanguageEntity languageEntity = (LanguageEntity)_languageTable[name];
            if (languageEntity == null)
            {
                // A missing name returns the name itself, so an untranslated key shows as-is.
                return name;
            }
            return languageEntity.Text;
        }

        public virtual string CultureName
        {
            get { return _cultureName; }
            set 
            { 
                // Names are lower-cased, so "ZH-TW" becomes "zh-tw", and null or empty falls back
                // to the default. The CultureInfo constructor throws for a name it does not
                // recognise.
                _cultureName = value == null ? null : value.ToLower();
                if (_cultureName == null || _cultureName.Length == 0) 
                {
                    _cultureName = _defaultCultureName;
                }
                _culture = new CultureInfo(_cultureName);
            }
        }

        public CultureInfo Culture
        {
            get { return _culture; }
        }
    }
}
