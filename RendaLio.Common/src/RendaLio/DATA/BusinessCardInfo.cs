/*
 * Holds the fields recognized on one business card as strings, with Text as the full recognized
 * text. CheckData joins Text's lines with no separator. It then passes each field through
 * GetRightText, which fills the seven-character marker inside a field with the characters found
 * around it in that joined text. Every field starts as an empty string, so a field that was never
 * set stays empty after CheckData.
 */
using System;

namespace RendaLio.DATA
{
    public class BusinessCardInfo
    {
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

        /// <summary>
        /// Anywhere the object is turned into a string, the full recognized text appears rather
        /// than any single field.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

        public void CheckData()
        {
            // Splitting on the '\r' and '\n' characters with RemoveEmptyEntries drops blank lines.
            // Joining without a space turns "ACME\r\nLtd" into "ACMELtd", and fields are then
            // matched against that joined form.
            string[] sourceList = Text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string text = string.Empty;
            foreach (string line in sourceList)
            {
                text += line;
            }

            // Text and Count are not rewritten; only the nine field values are.
            _phone = GetRightText(text, _phone);
            _fax = GetRightText(text, _fax);
            _mobile = GetRightText(text, _mobile);
            _email = GetRightText(text, _email);
            _web = GetRightText(text, _web);
            _address = GetRightText(text, _address);
            _name = GetRightText(text, _name);
            _company = GetRightText(text, _company);
            _job = GetRightText(text, _job);
        }

        /// <summary>
        /// Each non-blank line of the field is handled on its own, and the results are joined with
        /// single spaces. Null or empty input gives an empty string. Any exception returns the
        /// field as it came in, trimmed.
        /// </summary>
        public string GetRightText(string fullText, string text)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    string[] sourceList = text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string line in sourceList)
                    {
                        int start = 0;
                        int index = line.IndexOf("_ABBYY_");
                        if (index > -1)
                        {
                            // Only the first marker in a line is handled; "after" skips the seven
                            // marker characters, so a second marker stays inside it.
                            string before = line.Substring(start, index);
                            string after = line.Substring(index + 7);
                            int length = before.Length + after.Length;
                            // A search is tried only when the joined text is longer than the whole
                            // line, marker included; otherwise the marker just becomes a space.
                            if (fullText.Length > length + 7)
                            {
                                // Only the first match is used, and "after" is searched behind
                                // "before"; an empty part counts as not found.
                                int beforeIndex = before.Length == 0 ? -1 : fullText.IndexOf(before);
                                int afterIndex = after.Length == 0 ? -1 : fullText.IndexOf(after, beforeIndex > -1 ? beforeIndex + before.Length : 0);
                                if (beforeIndex > -1 && afterIndex > -1)
                                {
                                    // Example: before "Tel ", after " Fax", full text "Tel
                                    // 555-1234 Fax 1". Here beforeIndex is 0 and afterIndex is 12,
                                    // so Substring(4, 8) gives "Tel 555-1234 Fax ".
                                    result += before +
                                              fullText.Substring(beforeIndex + before.Length,
                                                  afterIndex - beforeIndex - before.Length) + after + " ";
                                }
                                else if (beforeIndex > -1)
                                {
                                    // Only the prefix matched, so up to 7 characters after it
                                    // are taken, the same width as the marker.
                                    result += before + fullText.Substring(beforeIndex + before.Length, Math.Min(7, fullText.Length - beforeIndex - before.Length)) + after + " ";
                                }
                                else if (afterIndex > -1)
                                {
                                    // Only the suffix matched, so up to 7 characters just before
                                    // it are taken.
                                    result += before + fullText.Substring(Math.Max(0, afterIndex - 7), Math.Min(7, afterIndex)) + after + " ";
                                }
                                else
                                {
                                    // Neither part was found, so the marker is replaced by a
                                    // single space.
                                    result += before + " " + after + " ";
                                }
                            }
                            else
                            {
                                result += before + " " + after + " ";
                            }
                        }
                        else
                        {
                            // Lines without a marker pass through unchanged.
                            result += line + " ";
                        }
                    }
                }
                catch (Exception)
                {
                    result = text;
                }
            }

            // Trimming removes the space added after the last line.
            return result.Trim();
        }
    }
}
