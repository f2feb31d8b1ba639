/*
 * Holds one localized entry, a name with display text and tooltip. The main constructor accepts
 * text written as text~tip: Find checks for a '~', the text is split on it, and the parts are
 * stored as FoundTextValue and FoundTipValue before Text and ToolTip are set from them. The
 * shorter constructors pass empty strings, so an entity made from a name alone has no text, and
 * HasText being false is what callers use to keep a control's existing text.
 */
using System;

namespace System.Data.Language
{
    /// <summary>
    /// 語系實體
    /// </summary>
    public class LanguageEntity
    {
        private string _name;   //名稱
        private string _text;   //外觀
        private string _toolTip;//提示

        public LanguageEntity(string name, string text, string toolTip)
        {
            // Assigned directly rather than through Name, so a null name stays null here.
            _name = name;

            //檢查text有沒有含有有效的Tip
            if (this.Find(text))
            {
                String[] values;
                // E.g. "Open~Open a file" gives ["Open", "Open a file"].
                values = text.Split(new char[] { '~' });
                if (values.Length == 2)
                {
                    _foundText = values[0];
                    _foundTip = values[1];
                }
                else
                {
                    // More than one '~', e.g. "a~b~c", keeps only "a" and drops the tip; "a~"
                    // gives an empty tip, so the toolTip argument is used.
                    _foundText = values[0];
                    _foundTip = string.Empty;
                }
            }
            else
            {                
                // Reached for text with no '~', including null, so _foundText can be null.
                _foundText = text;
                _foundTip = string.Empty;
            }

            // Null or empty found text becomes string.Empty, so Text is never null after
            // construction.
            if (_foundText == "" || _foundText == null)
            {
                Text = string.Empty;
            }
            else
            {
                Text = _foundText;
            }

            // The '~' suffix of text wins; without one the toolTip argument is the tooltip.
            ToolTip = string.IsNullOrEmpty(_foundTip) ? toolTip : _foundTip;
            
        }


        #region Setter和Getter   

        /// <summary>
        /// 診斷
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool Find(string text)
        {
            // Returns true once a '~' is found; null or empty text returns false.
            bool result = false;
            if (text == null || text == "")
            {
                result = false;
            }
            else
            {
                int len = text.Length;
                string currStr = string.Empty;

                // Stops at the first '~'; e.g. "Save~Save file" returns true at index 4.
                for (int i = 0; i < len; i++)
                {
                    currStr = text.Substring(i, 1);
                    if (currStr == "~")
                    {
                        result = true;
                        break;
                    }
                    else
                    {
                        result = false;
                        continue;
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 建構函示
        /// </summary>
        /// <param name="name">名稱</param>
        /// <param name="text">外觀</param>
        public LanguageEntity(string name, string text)
            :this(name, text, string.Empty)
        { }


        /// <summary>
        /// 建構函式(名稱相關)
        /// </summary>
        /// <param name="name">名稱</param>
        public LanguageEntity(string name)
            : this(name, string.Empty, string.Empty)
        { }


        /// <summary>
        /// 取得實際顯示的文字
        /// </summary>
        private string _foundText;
        /// <summary>
        /// Unlike Text, this can be null when the constructor was given null text.
        /// </summary>
        public string FoundTextValue
        {
            get { return _foundText; }
        }


        /// <summary>
        /// 取得實際顯示的提示
        /// </summary>
        private string _foundTip;
        /// <summary>
        /// Empty when the text had no '~' or more than one.
        /// </summary>
        public string FoundTipValue
        {
            get { return _foundTip; }
        }


        /// <summary>
        /// 名稱
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null is stored as string.Empty; any other value, including an empty string, is
                // stored as given.
                switch (value)
                {
                    default:
                        _name = value;
                        break;

                    case null:
                        value = string.Empty; // 換索引值為空
                        _name = value;
                        break;
                }
            }
        }


        /// <summary>
        /// 外觀
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                // Same rule as Name: null becomes string.Empty.
                switch (value)
                {
                    default:
                        _text = value;
                        break;

                    case null:
                        value = string.Empty; // 換索引值為空
                        _text = value;
                        break;
                }
            }
        }



        /// <summary>
        /// 提示
        /// </summary>
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                // Same null rule, so HasTip can read Length without a null check.
                switch (value)
                {
                    default:
                        _toolTip = value;
                        break;

                    case null:
                        value = string.Empty; // 換索引值為空
                        _toolTip = value;
                        break;
                }
            }
        }

        public bool HasText
        {
            get
            {
                // Relies on _text being non-null, which the constructor ensures by going through
                // the Text setter.
                return (_text.Length > 0);
            }
        }

        public bool HasTip
        {
            get
            {
                return (_toolTip.Length > 0);
            }
        }

        #endregion


        public override string ToString()
        {
            // Lets an entity placed in a list control display its text.
            return _text;
        }
    }
}
