/*
 * Translates a Windows Forms control tree by looking up each control's, menu item's or column's
 * Name in one Language object and replacing the visible text. ChangeLanguage or the two-argument
 * SetPrimaryInterface loads a culture into that object first and then walks the tree. The walk
 * hands menus, tool strips and grids to typed setters, because their captions live in item or
 * column collections rather than child controls. LanguageEntity turns one raw pack value into Text
 * and ToolTip, and its property setters turn null into an empty string, so HasText and HasTip can
 * test Length directly. Every lookup result is dereferenced without a null check, so GetEntity
 * must return an entity for any name asked.
 */
using System;
using System.Linq;

using System.Windows.Forms;

namespace System.Data.Language
{
    /// <summary>
    /// Applies texts from a Language pack to Windows Forms controls, looked up by control or column
    /// Name.
    /// </summary>
    public class LanguageManagement
    {
        private bool _showToolTip;
        private Language _language;

        public bool ShowToolTip { set { _showToolTip = value; } }

        public LanguageManagement(Language language, bool showToolTip)
        {
            _showToolTip = showToolTip;
            _language = language;
        }
        /// <summary>
        /// Tooltips start switched off with this constructor.
        /// </summary>
        public LanguageManagement(Language language)
            : this(language, false)
        {
        }
        /// <summary>
        /// Controls whose current text is empty are left untouched, and so is a control whose entry
        /// has no text.
        /// </summary>
        public void SetControlText(Control ctr)
        {
            if (!String.IsNullOrEmpty(ctr.Text))
            {
                // The key is the control's Name, not its current Text, so renaming a control in
                // the designer separates it from its pack entry.
                LanguageEntity item = _language.GetEntity(ctr.Name);
                if (item.HasText)
                {
                    ctr.Text = item.Text;
                }
            }
        }
        public void SetMenuStrip(MenuStrip ctr)
        {
            LanguageEntity item;

            // OfType keeps only menu items at the top level, so top-level separators, text boxes
            // or combo boxes keep their designer text.
            foreach (ToolStripMenuItem TSMI in ctr.Items.OfType<ToolStripMenuItem>())
            {
                item = _language.GetEntity(TSMI.Name);
                if (item.HasText)
                {
                    TSMI.Text = item.Text;
                }

                if (TSMI.DropDownItems.Count > 0)
                {
                    // The recursive helper descends any number of submenu levels, unlike the tool
                    // strip path.
                    SetToolStripMenuItem(TSMI);
                }
            }
        }
        public void SetToolStripMenuItem(ToolStripMenuItem ctr)
        {
            ToolStripMenuItem TSMI;
            LanguageEntity item;

            // Only menu items are translated; separators and other item types are skipped.
            foreach (ToolStripItem TSI in ctr.DropDownItems)
            {
                if (TSI is ToolStripMenuItem)
                {
                    TSMI = TSI as ToolStripMenuItem;
                    item = _language.GetEntity(TSMI.Name);
                    if (item.HasText)
                    {
                        TSMI.Text = item.Text;
                    }

                    if (TSMI.DropDownItems.Count > 0)
                    {
                        SetToolStripMenuItem(TSMI);
                    }
                }
            }
        }
        public void SetToolStrip(ToolStrip ctr)
        {
            LanguageEntity item;

            // Labels and buttons are translated directly. Split and drop-down buttons are
            // translated one level deep through their drop-down items.
            foreach (ToolStripItem TSL in ctr.Items)
            {
                if (TSL is ToolStripLabel || TSL is ToolStripButton)
                {
                    item = _language.GetEntity(TSL.Name);
                    if (item.HasText)
                    {
                        TSL.Text = item.Text;
                    }
                }
                else if (TSL is ToolStripSplitButton)
                {
                    // The split button's own Text is not looked up; only its menu items are
                    // translated.
                    ToolStripSplitButton TSSB = TSL as ToolStripSplitButton;
                    foreach (ToolStripMenuItem TSMI in TSSB.DropDownItems.OfType<ToolStripMenuItem>())
                    {
                        item = _language.GetEntity(TSMI.Name);
                        if (item.HasText)
                        {
                            TSMI.Text = item.Text;
                        }
                    }
                }
                else if (TSL is ToolStripDropDownButton)
                {
                    // As with split buttons, the drop-down button's own caption is left as it is.
                    ToolStripDropDownButton TSDDB = TSL as ToolStripDropDownButton;
                    foreach (ToolStripMenuItem TSMI in TSDDB.DropDownItems.OfType<ToolStripMenuItem>())
                    {
                        item = _language.GetEntity(TSMI.Name);
                        if (item.HasText)
                        {
                            TSMI.Text = item.Text;
                        }
                    }
                }
            }
        }
        public void SetStatusStrip(StatusStrip ctr)
        {
        }
        public void SetDataGridView(DataGridView ctr)
        {
            LanguageEntity item;

            // Only HeaderText changes; cell values and the column Name key stay as they are.
            foreach (DataGridViewColumn column in ctr.Columns)
            {
                item = _language.GetEntity(column.Name);
                if (item.HasText)
                {
                    column.HeaderText = item.Text;
                }
            }
        }
        /// <summary>
        /// Loads the culture into the shared Language before walking, so every later lookup,
        /// including FindText, uses the new pack.
        /// </summary>
        public void SetPrimaryInterface(Control control, string cultureName)
        {
            _language.Load(cultureName);
            SetPrimaryInterface(control);
        }
        /// <summary>
        /// Recursion only enters children not handled by the branches above. Any exception goes to
        /// the console and stops translation partway through.
        /// </summary>
        public void SetPrimaryInterface(Control mainControl)
        {
            if (mainControl == null) return;

            try
            {
                // The root is passed through SetControlText first, so a form caption is translated
                // even though the form is none of the four types tested below.
                SetControlText(mainControl);

                foreach (Control item in mainControl.Controls)
                {
                    // Other controls with children, such as a GroupBox, reach the last branch, and
                    // the recursive call translates their own caption through its first
                    // SetControlText. A TextBox or an empty Panel matches no branch and is
                    // skipped.
                    if (item is Label
                    || item is RadioButton
                    || item is CheckBox
                    || item is Button)
                    {
                        SetControlText(item);
                    }
                    else if (item is MenuStrip)
                    {
                        SetMenuStrip(item as MenuStrip);
                    }
                    else if (item is ToolStrip)
                    {
                        SetToolStrip(item as ToolStrip);
                    }
                    else if (item is StatusStrip)
                    {
                        SetStatusStrip(item as StatusStrip);
                    }
                    else if (item is DataGridView)
                    {
                        SetDataGridView(item as DataGridView);
                    }
                    else if (item.Controls.Count > 0)
                    {
                        SetPrimaryInterface(item);
                    }
                }

                // Pumps pending messages so the updated texts repaint.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Same effect as the two-argument SetPrimaryInterface, with the arguments in the other
        /// order.
        /// </summary>
        public void ChangeLanguage(string cultureName, Control control)
        {
            _language.Load(cultureName);
            SetPrimaryInterface(control);
        }

        public LanguageEntity GetEntity(string name)
        {
            return _language.GetEntity(name);
        }

        /// <summary>
        /// 查找语言包中对应的值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string FindText(string name)
        {
            LanguageEntity entity = _language.GetEntity(name);
            if (!String.IsNullOrEmpty(entity.Text))
            {
                return entity.Text;
            }

            // With no text in the entry the key itself is returned, so a missing translation shows
            // the name rather than a blank string.
            return name;
        }
    }

    /// <summary>
    /// One pack entry. Text written as "Caption~Tip" is split into Text and ToolTip.
    /// </summary>
    public class LanguageEntity
    {
        private string _name;
        private string _text;
        private string _toolTip;

        private string _foundText;
        private string _foundTip;

        public LanguageEntity(string name, string text, string toolTip)
        {
            _name = name;

            if (Find(text))
            {
                // Only an exact two-part split yields a tip. For example, "Open~Open a file" gives
                // Text "Open" and ToolTip "Open a file", while "a~b~c" gives Text "a" and an empty
                // tip.
                string[] values = text.Split(new char[] { '~' });

                if (values.Length == 2)
                {
                    _foundText = values[0];
                    _foundTip = values[1];
                }
                else
                {
                    _foundText = values[0];
                    _foundTip = string.Empty;
                }
            }
            else
            {
                // With no '~' the whole raw value is the text, which may be null when null was
                // passed in.
                _foundText = text;
                _foundTip = string.Empty;
            }

            // A null or empty text leaves Text empty and HasText false. For example, "~Tip" splits
            // into "" and "Tip", giving an empty Text and ToolTip "Tip", so SetControlText leaves
            // the control unchanged.
            if (_foundText == "" || _foundText == null)
                this.Text = string.Empty;
            else
                this.Text = _foundText;
            // A tip embedded after '~' takes precedence over the toolTip argument. For example,
            // text "Save" with toolTip "Save file" keeps "Save file", while "Save~Store it" gives
            // "Store it".
            ToolTip = string.IsNullOrEmpty(_foundTip) ? toolTip : _foundTip;
        }

        /// <summary>
        /// Returns true when the text contains at least one '~'.
        /// </summary>
        public bool Find(string text)
        {
            bool rel = false;

            if (text == null || text == "")
                rel = false;
            else
            {
                int length = text.Length;
                string at = string.Empty;
                // Scanning stops at the first '~', so the result only says whether one exists, not
                // where or how many.
                for (int j = 0; j < length; j++)
                {
                    at = text.Substring(j, 1);
                    if (at == "~")
                    {
                        rel = true;
                        break;
                    }
                    else
                    {
                        rel = false;
                    }
                }
            }

            return rel;
        }

        public LanguageEntity(string name, string text)
            : this(name, text, String.Empty)
        {
        }
        public LanguageEntity(string name)
            : this(name, String.Empty, string.Empty)
        {
        }

        /// <summary>
        /// 不带"~"的值
        /// </summary>
        public string FoundTextValue
        {
            // Unlike Text, this can be null when the entity was built from a null text.
            get { return _foundText; }
        }

        /// <summary>
        /// 不带"~"的tip值
        /// </summary>
        public string FoundTipValue
        {
            get { return _foundTip; }
        }

        public string Name
        {
            get { return _name; }
            // The constructor assigns _name directly, so a null passed to the constructor stays
            // null; only this setter replaces it with an empty string.
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                _name = value;
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                _text = value;
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                _toolTip = value;
            }
        }

        /// <summary>
        /// This relies on the Text setter replacing null with an empty string.
        /// </summary>
        public bool HasText
        {
            get
            {
                return _text.Length > 0;
            }
        }

        public bool HasTip
        {
            // The constructor always assigns ToolTip through its setter, so _toolTip is never null
            // and Length is safe to read.
            get
            {
                return _toolTip.Length > 0;
            }
        }

        public override string ToString()
        {
            // An entity used as a string shows its translated text, which is empty when the pack
            // had none.
            return _text;
        }
    }
}
