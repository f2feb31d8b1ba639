/*
 * Applies the text supplied by a Language object to a Windows Forms control tree.
 * SetPrimaryInterface walks a control and its children, looks each one up by its Name through
 * Language.GetEntity, and replaces the visible text only when the entity has text; menu strips,
 * tool strips and grid columns each have their own walker. ChangeLanguage and the two-argument
 * SetPrimaryInterface reload the Language for a new culture first, so lookups use that culture
 * before any text is applied. A caught exception ends the walk of the current container only.
 */
using System;
using System.Windows.Forms;

namespace System.Data.Language
{
    /// <summary>
    /// 語系管理
    /// </summary>
    public class LanguageManagement
    {
        private bool _showToolTip;

        /// <summary>
        /// 是否顯示提示
        /// </summary>
        public bool ShowToolTip
        {
            set { _showToolTip = value; }
        }


        /// <summary>
        /// Shared by every lookup; ChangeLanguage reloads this same object, so the caller's
        /// Language instance changes culture too.
        /// </summary>
        private Language _language;


        /// <summary>
        /// 建構函式
        /// </summary>
        /// <param name="language"></param>
        /// <param name="showToolTip"></param>
        public LanguageManagement(Language language, bool showToolTip)
        {
            _showToolTip = showToolTip; // 顯示提示
            _language = language; // 語系

        }


        /// <summary>
        /// 建構函式
        /// </summary>
        /// <param name="language"></param>
        public LanguageManagement(Language language)
            : this(language, false) // 建構自己
        { }



        /// <summary>
        /// 設置單一控制項文字
        /// </summary>
        /// <param name="ctr"></param>
        public void SetControlText(Control ctr)
        {
            // 如果控制項沒有文字
            LanguageEntity entity;
            // Controls whose Text is null or empty are skipped without a lookup, so their text
            // stays empty.
            if (string.IsNullOrEmpty(ctr.Text))
            {
                return;
            }
            else // 有文字
            {
                // The lookup key is the control's Name, not its current text.
                entity = _language.GetEntity(ctr.Name);
            }


            // 找到該介面註冊過的語系文字
            switch (entity.HasText)
            {
                // Only an entity with text overwrites the control; with ResourceLanguage a missing
                // resource gives empty text, so the designer text stays.
                case true: 
                ctr.Text = entity.Text; // 設定文字
                break;
            }
        }



        /// <summary>
        /// 設定功能表
        /// </summary>
        /// <param name="ctr">MenuStrip</param>
        public void SetMenuStrip(MenuStrip ctr)
        {

            LanguageEntity entity;

            // Items are looked up by their Name, the same way as controls.
            foreach (object obj in ctr.Items)
            {
                // A top-level item that is not a ToolStripMenuItem, such as a separator or combo
                // box, is skipped.
                ToolStripMenuItem item = obj as ToolStripMenuItem;
                if (item == null)
                {
                    continue;
                }

                entity = _language.GetEntity(item.Name);

                // 找到該介面註冊過的語系文字
                if (entity.HasText)
                {
                    // 設定文字
                    item.Text = entity.Text;
                }

                // Items with children go to SetToolStripMenuItem, which descends to any depth.
                if (item.DropDownItems.Count > 0)
                {
                    SetToolStripMenuItem(item);
                }     

            }
        }


        /// <summary>
        /// 設定功能表
        /// </summary>
        /// <param name="ctr">ToolStripMenuItem</param>
        public void SetToolStripMenuItem(ToolStripMenuItem ctr)
        {
            LanguageEntity entity;

            foreach (object obj in ctr.DropDownItems)
            {

                if (obj is ToolStripMenuItem)
                {

                    ToolStripMenuItem nextLayer = obj as ToolStripMenuItem;

                    entity = _language.GetEntity(nextLayer.Name);

                    // 找到該介面註冊過的語系文字
                    if (entity.HasText)
                    {
                        // 設定文字
                        nextLayer.Text = entity.Text;
                    }

                    if (nextLayer.DropDownItems.Count > 0)
                    {
                        SetToolStripMenuItem(nextLayer);
                    }
                }
            }

        }


        /// <summary>
        /// 設定工具標籤
        /// </summary>
        /// <param name="ctr">ToolStrip</param>
        public void SetToolStrip(ToolStrip ctr)
        {
            LanguageEntity entity;
            foreach (object obj in ctr.Items)
            {
                // Every entry of a ToolStrip's Items collection is a ToolStripItem, so this cast
                // does not fail.
                ToolStripItem Item = (ToolStripItem)obj;

                // Only labels and buttons get their own text replaced; combo boxes, text boxes and
                // separators are left as they are.
                if (Item is ToolStripLabel || Item is ToolStripButton)
                {

                    entity = _language.GetEntity(Item.Name);

                    // 找到該介面註冊過的語系文字
                    if (entity.HasText)
                    {
                        // 設定文字
                        Item.Text = entity.Text;
                    }

                }
                else if (Item is ToolStripSplitButton)
                {
                    // Only the first level of the split button's drop-down menu items is looked
                    // up; the button's own text is not.
                    ToolStripSplitButton splitButton = Item as ToolStripSplitButton;
                    foreach(object subObj in splitButton.DropDownItems)
                    {
                        ToolStripMenuItem Subitem = subObj as ToolStripMenuItem;
                        if (Subitem == null)
                        {
                            continue;
                        }
                        entity = _language.GetEntity(Subitem.Name);

                        // 找到該介面註冊過的語系文字
                        if (entity.HasText)
                        {
                            // 設定文字
                            Subitem.Text = entity.Text;
                        }   
                    }
                   
                }
                else if (Item is ToolStripDropDownButton)
                {           

                    // Same handling as the split button: first-level menu items only, and the
                    // button's own text is not looked up.
                    ToolStripDropDownButton dropDownButton = Item as ToolStripDropDownButton;
                    foreach (object subObj in dropDownButton.DropDownItems)
                    {
                        ToolStripMenuItem Subitem = subObj as ToolStripMenuItem;
                        if (Subitem == null)
                        {
                            continue;
                        }
                        entity = _language.GetEntity(Subitem.Name);

                        // 找到該介面註冊過的語系文字
                        if (entity.HasText)
                        {
                            // 設定文字
                            Subitem.Text = entity.Text;
                        }   
                    }
                    
                }
                
            }

        }


        /// <summary>
        /// 設定狀態列
        /// </summary>
        /// <param name="ctr">StatusStrip</param>
        public void SetStatusStrip(StatusStrip ctr)
        {
        }


        /// <summary>
        /// 設定表格
        /// </summary>
        /// <param name="ctr">DataGrid</param>
        public void SetDataGridView(DataGridView ctr)
        {
            LanguageEntity entity;

            // Columns are matched by column Name, and only HeaderText changes.
            foreach (DataGridViewColumn column in ctr.Columns)
            {
                entity = _language.GetEntity(column.Name);

                // 找到該介面註冊過的語系文字
                if (entity.HasText)
                {
                    // 設定文字
                    column.HeaderText = entity.Text;
                }
            }
        }


        /// <summary>
        /// 設定語系初始
        /// </summary>
        /// <param name="control">控制項組件</param>
        /// <param name="cultureName">語系</param>
        public void SetPrimaryInterface(Control control, string cultureName)
        {
            // Loading before the walk makes every lookup in it use the new culture.
            _language.Load(cultureName);
            SetPrimaryInterface(control);
        }


        /// <summary>
        /// 設定語系初始
        /// </summary>
        /// <param name="mainControl">未指定控制項組件</param>
        public void SetPrimaryInterface(Control mainControl)
        {
            // A null control ends the call silently, which also covers a null passed down by a
            // caller.
            if (mainControl == null) // 沒有找到資料
            {
                return;
            }

            try
            {
                // Sets the container's own text first, e.g. a form caption, or a group box's
                // caption when this is a recursive call.
                SetControlText(mainControl); // 設定語系主文字

                // Only direct children are visited here; containers reach their own children
                // through the recursive call in the last branch.
                foreach (Control control in mainControl.Controls) // 迴圈巡覽主歸類控制項
                {
                    if (control is Label) // 標籤
                    {
                        SetControlText(control);
                    }
                    else if (control is RadioButton) // 選取
                    {
                        SetControlText(control);
                    }
                    else if (control is CheckBox) // 勾選
                    {
                        SetControlText(control);
                    }
                    else if (control is Button) // 按鈕
                    {
                        SetControlText(control);
                    }
                    else if (control is MenuStrip) // 功能表
                    {
                        SetMenuStrip(control as MenuStrip);
                    }
                    else if (control is ToolStrip) // 功能表
                    {
                        SetToolStrip(control as ToolStrip);
                    }
                    else if (control is StatusStrip) // 狀態列
                    {
                        SetStatusStrip(control as StatusStrip);
                    }
                    else if (control is DataGridView) // 表格
                    {
                        SetDataGridView(control as DataGridView);
                    }
                    else if (control.Controls.Count > 0) // 如果該子控制項內含有控制組件
                    {
                        SetPrimaryInterface(control); // 遞迴執行
                    }
                }

                // Processes pending window messages so the form can repaint; it runs once for
                // every container level that finishes.
                Application.DoEvents(); // 程序巡覽
            }
            catch (Exception e)
            {
                // Each recursive call catches its own exceptions, so an error inside a nested
                // container stops only that container's walk and the outer loop continues.
                Console.WriteLine(e.ToString()); // 呈現錯誤訊息
            }
        }


        /// <summary>
        /// 更改語系
        /// </summary>
        /// <param name="cultureName">語系</param>
        /// <param name="control">控制項組件</param>
        public void ChangeLanguage(string cultureName, Control control)
        {
            // Same order as the two-argument SetPrimaryInterface: load the culture, then apply it.
            _language.Load(cultureName); // 讀取語系
            SetPrimaryInterface(control); // 設定語系主要介面
        }



        /// <summary>
        /// 取得為語系實體
        /// </summary>
        /// <param name="name">名稱</param>
        /// <returns></returns>
        public LanguageEntity GetEntity(string name)
        {
            return _language.GetEntity(name);
        }


        /// <summary>
        /// 尋找語系文字
        /// </summary>
        /// <param name="name">名稱</param>
        /// <returns></returns>
        public string FindText(string name)
        {
            // Uses GetEntity rather than FindText, so a missing name or an entry with empty text
            // both return the name, e.g. "lblTitle".
            LanguageEntity entity = _language.GetEntity(name);
            if (string.IsNullOrEmpty(entity.Text))
            {
                return name;
            }
            return entity.Text;            
        }
    }
}
