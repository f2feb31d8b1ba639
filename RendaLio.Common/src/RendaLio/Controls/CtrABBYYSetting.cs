/*
 * Fills a checked list with recognition languages, turns the checks into an ABBYYSettingEntity and
 * back, and shows the checked display names as one comma-joined line in a rich text box above the
 * list. InitLanguageList must run before the ABBYYSetting setter is used, because the setter can
 * only check items that are already in the list. Clicks update the text through the ItemCheck
 * handler, and assigning a setting rebuilds it in the setter. CheckLanguage is static and checks a
 * language array without reading the control's state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using FREngine;
using RendaLio.DAL;
using RendaLio.DATA;

namespace RendaLio.Controls
{
    /// <summary>
    /// User control listing recognition languages as check boxes, with a text box showing the names
    /// of the checked ones.
    /// </summary>
    public class CtrABBYYSetting : CtrBase
    {
        private CheckedListBox checkedListBox1;
        private GroupBox CtrABBYY_gbox_Lanugage;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the checked names joined by commas; the ItemCheck handler and the ABBYYSetting
        /// setter both rebuild it from scratch.
        /// </summary>
        private RichTextBox lblCurrentSelected;
        public CtrABBYYSetting()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds one item per known recognition language, shown by its localized "Lanugage_" text.
        /// Each call appends again, so call it once.
        /// </summary>
        public void InitLanguageList()
        {
            foreach (string language in ABBYYSettingEntity.AllABBYYLanguages)
            {
                // Value keeps the language key that the entity stores, and Text keeps the
                // localized name that the user sees; the getter, the setter and the ItemCheck
                // handler all cast items back to TextValueEntity.
                TextValueEntity item = new TextValueEntity();
            	item.Value=language;
            	item.Text=AppGlobalVariable.Language.FindText("Lanugage_"+language);
            	checkedListBox1.Items.Add(item);
            }
        }
        private void CtrABBYYSetting_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Reads and writes the checked recognition languages as an entity; the getter fills only
        /// SelectedLanguages.
        /// </summary>
        public ABBYYSettingEntity ABBYYSetting
        {
            get
            {
                ABBYYSettingEntity setting = new ABBYYSettingEntity();
                // When nothing is checked, the array is empty rather than null, and CheckLanguage
                // accepts an empty array.
                setting.SelectedLanguages = new string[this.checkedListBox1.CheckedItems.Count];
                for (int i = 0; i < this.checkedListBox1.CheckedItems.Count; i++)
                {
                    // CheckedItems follows list order, not the order in which items were clicked,
                    // so the stored languages keep the list's order.
                    TextValueEntity item = this.checkedListBox1.CheckedItems[i] as TextValueEntity;
                    setting.SelectedLanguages[i] = item.Value;
                }
                return setting;
            }
            set
            {
                // A null value is ignored. Languages not in the list are skipped. Existing checks
                // are never cleared, only added.
                if (value != null)
                {
                    string displayNames = string.Empty;
                    for (int i = 0; i < value.SelectedLanguages.Length; i++)
                    {
                        string languageName = value.SelectedLanguages[i];
                        // A linear search by Value; the break stops at the first item whose key
                        // matches.
                        for (int j = 0; j < this.checkedListBox1.Items.Count; j++)
                        {
                            TextValueEntity item = this.checkedListBox1.Items[j] as TextValueEntity;
                            if (item.Value == languageName)
                            {
                                // SetItemChecked also raises ItemCheck, which rewrites the text
                                // box; the assignment after the loop replaces that text with the
                                // names matched here.
                                this.checkedListBox1.SetItemChecked(j, true);
                                displayNames += item.Text + ",";
                                break;
                            }
                        }
                    }
                    // Example: "English" and "German" become "English,German", with the trailing
                    // comma trimmed.
                    this.lblCurrentSelected.Text = displayNames.TrimEnd(',');
                }
            }

        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedItems still holds the old
        /// state. The changed item is left out of that list and added back only if it is becoming
        /// checked.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string displayNames = string.Empty;
            TextValueEntity currentItem = this.checkedListBox1.Items[e.Index] as TextValueEntity;
            for (int i = 0; i < this.checkedListBox1.CheckedItems.Count; i++)
            {
                // Items are compared by Value rather than by reference, so the item being toggled
                // is left out whatever its old state was.
                if ((this.checkedListBox1.CheckedItems[i] as TextValueEntity).Value != currentItem.Value)
                {
                    TextValueEntity item = this.checkedListBox1.CheckedItems[i] as TextValueEntity;
                    displayNames += item.Text + ",";
                }
            }
            if (e.NewValue == CheckState.Checked)
            {
                // The toggled item always goes last; with A, B, C listed and C checked, checking A
                // gives "C,A".
                displayNames += currentItem.Text + ",";
            }
            this.lblCurrentSelected.Text = displayNames.TrimEnd(',');
        }

        /// <summary>
        /// Arabic or Vietnamese may only be picked alone. With two or more languages, the first
        /// match shows a message and returns false. A single language or an empty array passes.
        /// </summary>
        public static bool CheckLanguage(string[] _selectedLanguages)
        {
            // Contains matches any key that holds the word, and the entries are checked in array
            // order, so the first offending entry picks the message; for example
            // ["Vietnamese","Arabic"] shows the Vietnamese message.
            if (_selectedLanguages.Length > 1)
            {
                for (int index = 0; index < _selectedLanguages.Length; index++)
                {
                    if (_selectedLanguages[index].Contains("Arabic"))
                    {
                        new FrmMsgBox().Show(AppGlobalVariable.Language.FindText("MSG_Error_ArabicCombination"));
                        return false;
                    }
                    else if (_selectedLanguages[index].Contains("Vietnamese"))
                    {
                        // Only the Vietnamese message is passed through string.Format, with
                        // "Vietnamese" as its argument.
                        new FrmMsgBox().Show(string.Format(AppGlobalVariable.Language.FindText("MSG_Error_VietnameseCombination"), "Vietnamese"));
                        return false;    
                    }
                }
            }
            return true;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// CheckOnClick lets a single click toggle an item, and the ItemCheck handler is attached
        /// here, which keeps the text box in step with each toggle.
        /// </summary>
        private void InitializeComponent()
        {
        	this.CtrABBYY_gbox_Lanugage = new System.Windows.Forms.GroupBox();
        	this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
        	this.lblCurrentSelected = new System.Windows.Forms.RichTextBox();
        	this.CtrABBYY_gbox_Lanugage.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// CtrABBYY_gbox_Lanugage
        	// 
        	this.CtrABBYY_gbox_Lanugage.Controls.Add(this.lblCurrentSelected);
        	this.CtrABBYY_gbox_Lanugage.Controls.Add(this.checkedListBox1);
        	this.CtrABBYY_gbox_Lanugage.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.CtrABBYY_gbox_Lanugage.Location = new System.Drawing.Point(0, 0);
        	this.CtrABBYY_gbox_Lanugage.Name = "CtrABBYY_gbox_Lanugage";
        	this.CtrABBYY_gbox_Lanugage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
        	this.CtrABBYY_gbox_Lanugage.Size = new System.Drawing.Size(318, 250);
        	this.CtrABBYY_gbox_Lanugage.TabIndex = 4;
        	this.CtrABBYY_gbox_Lanugage.TabStop = false;
        	this.CtrABBYY_gbox_Lanugage.Text = "识别语言";
        	// 
        	// checkedListBox1
        	// 
        	this.checkedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.checkedListBox1.CheckOnClick = true;
        	this.checkedListBox1.FormattingEnabled = true;
        	this.checkedListBox1.Location = new System.Drawing.Point(3, 65);
        	this.checkedListBox1.Name = "checkedListBox1";
        	this.checkedListBox1.Size = new System.Drawing.Size(312, 180);
        	this.checkedListBox1.TabIndex = 0;
        	this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
        	// 
        	// lblCurrentSelected
        	// 
        	this.lblCurrentSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.lblCurrentSelected.Location = new System.Drawing.Point(3, 15);
        	this.lblCurrentSelected.Name = "lblCurrentSelected";
        	this.lblCurrentSelected.Size = new System.Drawing.Size(311, 43);
        	this.lblCurrentSelected.TabIndex = 2;
        	this.lblCurrentSelected.Text = "";
        	// 
        	// CtrABBYYSetting
        	// 
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        	this.Controls.Add(this.CtrABBYY_gbox_Lanugage);
        	this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.Name = "CtrABBYYSetting";
        	this.Size = new System.Drawing.Size(318, 250);
        	this.Load += new System.EventHandler(this.CtrABBYYSetting_Load);
        	this.CtrABBYY_gbox_Lanugage.ResumeLayout(false);
        	this.ResumeLayout(false);
        }
        #endregion
    }
}
