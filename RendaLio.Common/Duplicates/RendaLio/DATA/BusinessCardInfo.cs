/*
 * Holds the text fields of one recognized business card, each starting as an empty string, and
 * reconciles them against the card's full text. CheckData joins the lines of Text into one string
 * with no separators. It then passes each of the nine other fields except Count through
 * GetRightText. GetRightText rebuilds parts written as a prefix, the marker _ABBYY_ and a suffix
 * by filling the gap from that full text. Text must not be null when CheckData runs, since it is
 * split directly; ToString returns Text.
 */
using System;

namespace RendaLio.DATA
{
    public class BusinessCardInfo
    {
        #region 私有字段...
        private string _phone;
        private string _fax;
        private string _mobile;
        private string _email;
        private string _web;
        private string _address;
        private string _name;
        private string _company;
        private string _job;
        private string _text;
        private string _count;
        #endregion

        #region 构造函数...
        /// <summary>
        /// 构造函数
        /// </summary>
        public BusinessCardInfo()
        {
            _phone = string.Empty;
            _fax = string.Empty;
            _mobile = string.Empty;
            _email = string.Empty;
            _web = string.Empty;
            _address = string.Empty;
            _name = string.Empty;
            _company = string.Empty;
            _job = string.Empty;
            _text = string.Empty;
            _count = string.Empty;
        }
        #endregion

        #region 属性...
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Web
        {
            get { return _web; }
            set { _web = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string Job
        {
            get { return _job; }
            set { _job = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Count
        {
            get { return _count; }
            set { _count = value; }
        }
        #endregion

        #region 重写方法...
        public override string ToString()
        {
            return this.Text;
        }
        #endregion

        #region 方法
        public void CheckData()
        {
            // Splitting on \r and \n separately, with empty entries removed, leaves no blank lines
            // from CRLF pairs; joining without a space turns "Tel 123\r\n456" into "Tel 123456".
            string[] lines = this.Text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string fullText = string.Empty;
            foreach (string line in lines)
                fullText = fullText + line;

            // Each call reads only fullText and its own field, so the order of these calls does
            // not matter; Text and Count are left as they are.
            _phone = GetRightText(fullText, _phone);
            _fax = GetRightText(fullText, _fax);
            _mobile = GetRightText(fullText, _mobile);
            _email = GetRightText(fullText, _email);
            _web = GetRightText(fullText, _web);
            _address = GetRightText(fullText, _address);
            _name = GetRightText(fullText, _name);
            _company = GetRightText(fullText, _company);
            _job = GetRightText(fullText, _job);
        }

        /// <summary>
        /// Splits text on CR and LF, turns each line into one space-terminated part, and returns
        /// the joined parts trimmed. Null or empty text returns an empty string. A line without
        /// _ABBYY_ passes through unchanged, so a field with no marker comes back as its lines
        /// joined by single spaces, for example "a\r\nb" becomes "a b".
        /// </summary>
        public string GetRightText(string fullText, string text)
        {
            string newText = string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    string[] srcLines = text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string srcLine in srcLines)
                    {
                        int iStart = 0;
                        // Only the first _ABBYY_ in a line splits it; any later marker stays
                        // inside the suffix.
                        int iEnd = srcLine.IndexOf("_ABBYY_");
                        if (iEnd > -1)
                        {
                            string fLine = srcLine.Substring(iStart, iEnd);
                            // 7 is the length of "_ABBYY_", so this skips past the marker.
                            string lLine = srcLine.Substring(iEnd + 7);
                            int iTempLength = fLine.Length + lLine.Length;
                            // Gap-filling runs only when fullText is longer than prefix, suffix
                            // and 7 more characters together. Example: prefix "ab" and suffix "ef"
                            // need at least 12 characters of fullText, otherwise the line becomes
                            // "ab ef".
                            if (fullText.Length > iTempLength + 7)
                            {
                                // Only the first match of each part is used, the suffix searched
                                // after the prefix; an empty part counts as not found. Example:
                                // "ab_ABBYY_ef" against "abcdef" finds "ab" at 0 and "ef" at 4,
                                // which gives "abcdef".
                                int iFIdx = fLine.Length == 0 ? -1 : fullText.IndexOf(fLine);
                                int iLIdx = lLine.Length == 0 ? -1 : fullText.IndexOf(lLine, iFIdx > -1 ? iFIdx + fLine.Length : 0);
                                // Both found: the text between them is copied. Prefix only: up to
                                // 7 characters after it are taken. Suffix only: up to 7 characters
                                // before it. Neither: the marker becomes a space. Example: the
                                // line "Tel:_ABBYY_" against "Tel:5551234xyz" finds the prefix at
                                // 0 and yields "Tel:5551234".
                                if (iFIdx > -1 && iLIdx > -1)
                                    newText += fLine + fullText.Substring(iFIdx + fLine.Length, iLIdx - iFIdx - fLine.Length) + lLine + " ";
                                else if (iFIdx > -1)
                                    newText += fLine + fullText.Substring(iFIdx + fLine.Length, Math.Min(7, fullText.Length - iFIdx - fLine.Length)) + lLine + " ";
                                else if (iLIdx > -1)
                                    newText += fLine + fullText.Substring(Math.Max(0, iLIdx - 7), Math.Min(7, iLIdx)) + lLine + " ";
                                else
                                    newText += fLine + " " + lLine + " ";
                            }
                            else
                                newText += fLine + " " + lLine + " ";
                        }
                        else
                            newText += srcLine + " ";
                    }
                }
                catch (Exception)
                {
                    // Any exception discards the partial result and keeps the field's original
                    // text, which is then trimmed.
                    newText = text;
                }
            }
            // Trim removes the trailing space each part appends.
            return newText.Trim();
        }
        #endregion
    }
}
