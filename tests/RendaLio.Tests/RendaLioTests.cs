/*
 * Drives the card program's main window end to end against a private copy of the shipped Jet
 * database. The constructor copies the database into a fresh folder and points the global config,
 * language, connection string, image folder and list state at it, so no two tests share cards.
 * Cards are seeded through CardDataAccess.SaveCard, the window is opened the way startup does, and
 * toolbar and menu items are clicked through their private fields. A modal dialog blocks the click
 * that opens it, so Answer must be called before that click; its timer then plays the user's part
 * inside the dialog's own message loop. The last test runs the built executable under mono
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using RendaLio.MainForms;
using Xunit;

namespace RendaLio.Tests
{
    /// <summary>RendaLio's main window and card list on a copy of the database it ships; dialogs are answered as a user would.</summary>
    public class RendaLioTests : IDisposable
    {
        /// <summary>
        /// Per-test folder used as the program folder; the database copy, App.cfg and the card
        /// image folder all live under it.
        /// </summary>
        private readonly string folder;
        /// <summary>
        /// Set by OpenMainUI and closed in Dispose; it stays null in tests that never open the
        /// window.
        /// </summary>
        private FrmMainUI mainUI;
        /// <summary>
        /// Created by Answer and kept here so Dispose can end its ticks with the test.
        /// </summary>
        private System.Windows.Forms.Timer answerTimer;

        public RendaLioTests()
        {
            // xUnit builds a new instance for every test, so each test gets its own folder and an
            // untouched copy of the database.
            folder = TestPaths.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "Data", "DB"));
            File.Copy(Path.Combine(TestPaths.OutputFolder, "Data", "DB", "BusinessCard.mdb"), Path.Combine(folder, "Data", "DB", "BusinessCard.mdb"));

            // As ApplicationStart sets them, with the temp folder as the program folder.
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(folder, "Config", "App.cfg"));
            AppGlobalVariable.InitializeLanguage("en", "RendaLio.Languages.Language", typeof(FrmMainUI).Assembly);
            // The folder is passed with a trailing separator because the format string appends
            // Data\DB\BusinessCard.mdb straight after it.
            OleDbHelper.ConnectionStringLocal =
            string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}Data\\DB\\BusinessCard.mdb;Jet OLEDB:Database Password=YOUR_DB_PASSWORD",
                folder + Path.DirectorySeparatorChar);
            AppGlobalVariable.ImagePath = Path.Combine(folder, "Data", "CardImages");
            // Search, index and sort state is static and outlives a test in the same process, so
            // it is reset to an unfiltered first page of 50 rows; the paging test counts on that
            // page size.
            AppGlobalVariable.SearchKeyWord = string.Empty;
            AppGlobalVariable.SearchConditions = new List<string>();
            AppGlobalVariable.ABCIndexConditions = new List<string>();
            AppGlobalVariable.OrderConditions = new List<string>();
            AppGlobalVariable.PageCount = 50;
            AppGlobalVariable.CurrentPageIndex = 1;
        }

        public void Dispose()
        {
            // The timer is disposed first, so no tick can answer forms while the window is
            // closing.
            if (answerTimer != null) answerTimer.Dispose();
            if (mainUI != null) mainUI.Close();
        }

        /// <summary>
        /// Looks the field up on the object's runtime type, private or public, and returns null
        /// when there is none; Answer relies on that null to tell dialogs apart without throwing.
        /// Private fields declared on a base class are not found.
        /// </summary>
        private static object Member(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return field == null ? null : field.GetValue(owner);
        }

        /// <summary>
        /// A wrong name gives null from Member; the cast passes and PerformClick then throws a
        /// NullReferenceException.
        /// </summary>
        private static void Click(object owner, string name)
        {
            ((ToolStripItem)Member(owner, name)).PerformClick();
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; it throws when nothing matches.
        /// </summary>
        private static void ClickButton(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        private static void Save(string name, string company, int minutes)
        {
            CardDataAccess.SaveCard(new CardEntity { CName = name, Company = company, Email = name.Replace(" ", "") + "@mail.test",
                ImageName1 = name + ".bmp", EditDate = new DateTime(2024, 1, 1).AddMinutes(minutes) }, new Bitmap(40, 24), null);
        }

        /// <summary>Opens the main window as ApplicationStart does (MainUIForm set before it shows).</summary>
        private FrmCardList OpenMainUI()
        {
            mainUI = new FrmMainUI();
            // The window is stored in ApplicationStart's private static field, so code that goes
            // through ApplicationStart.MainUIForm, such as the modify test, reaches this instance.
            typeof(ApplicationStart).GetField("frmMainUI", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, mainUI);
            mainUI.Show();
            // DoEvents runs the pending load and paint messages so the card list is filled before
            // the test reads it.
            Application.DoEvents();
            // The card list form is a private field of the main window.
            return (FrmCardList)Member(mainUI, "frmCardList");
        }

        /// <summary>Answers each modal window that opens with the given action.</summary>
        private void Answer(Action<Form> answer)
        {
            // A window still open after 30 s is cancelled, so a fault fails the test instead of hanging it.
            DateTime giveUp = DateTime.Now.AddSeconds(30);
            // A WinForms timer ticks on the UI thread, so it keeps firing while a modal dialog
            // runs its own message loop, which is how a blocked click gets its answer.
            answerTimer = new System.Windows.Forms.Timer { Interval = 100 };
            answerTimer.Tick += (s, e) =>
            {
                // The open forms are copied with ToArray because answering a form can close it and
                // change Application.OpenForms mid-walk. Every visible modal form is answered on
                // each 100 ms tick, so nested dialogs are handled as well.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    if (DateTime.Now > giveUp) form.DialogResult = DialogResult.Cancel;
                    else answer(form);
                }
            };
            answerTimer.Start();
        }

        private static string[] ListedNames()
        {
            // Column 1 holds the card name, read in display order, so the assertions check the
            // sort as well as the content.
            return AppGlobalVariable.CardListDataGridView.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
        }

        [Fact]
        public void CardListPagesSearchesAndSortsTheCards()
        {
            // 55 cards, Card 00 to Card 54, edited a minute apart; every tenth one (00, 10 … 50)
            // has company Acme, six in all.
            for (int i = 0; i < 55; i++) Save("Card " + i.ToString("00"), i % 10 == 0 ? "Acme" : "Other", i);
            FrmCardList list = OpenMainUI();

            // Newest first, 50 a page.
            Assert.Equal(50, ListedNames().Length);
            // Card 54 has the latest EditDate and leads; 55 cards at 50 a page give two pages, 50
            // and 5.
            Assert.Equal("Card 54", ListedNames()[0]);
            Assert.Equal("2", ((ToolStripLabel)Member(list, "txtTotalPage")).Text);
            Click(list, "FrmCardList_nextPage");
            // The second page holds the five oldest cards, still newest first.
            Assert.Equal(new[] { "Card 04", "Card 03", "Card 02", "Card 01", "Card 00" }, ListedNames());

            ((ToolStripTextBox)Member(list, "tstxtSearchKey")).Text = " ACME ";
            // The search text is padded and upper case, yet all six Acme cards are expected back
            // in newest-first order.
            Click(list, "FrmCardList_tsbtnSearch");
            Assert.Equal(new[] { "Card 50", "Card 40", "Card 30", "Card 20", "Card 10", "Card 00" }, ListedNames());

            // Clicking the name header sorts by name, descending first, then ascending.
            MethodInfo headerClick = typeof(FrmCardList).GetMethod("dataGridViewCardList_ColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // Column 1 with row -1 is the header cell of the name column.
            DataGridViewCellMouseEventArgs nameHeader = new DataGridViewCellMouseEventArgs(1, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // Closing the search restores the full list, so the sort below covers all 55 cards,
            // not the six Acme ones.
            Click(list, "FrmCardList_tsbtnCloseSearch");
            // The header handler is private, so it is invoked through reflection with a null
            // sender.
            headerClick.Invoke(list, new object[] { null, nameHeader });
            Assert.Equal("Card 54", ListedNames()[0]);
            headerClick.Invoke(list, new object[] { null, nameHeader });
            // Ascending by name, Card 00 comes first; descending put Card 54 there.
            Assert.Equal("Card 00", ListedNames()[0]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ExportWritesTheSelectedCardsAsVCardOrTextWithPhotos(bool vCard)
        {
            // Minutes 1, 2 and 0 put Bob Wu in row 0, Ann Lee in row 1 and Not Selected last, so
            // selecting rows 0 and 1 leaves Not Selected out of the export.
            Save("Ann Lee", "Acme", 1);
            Save("Bob Wu", "Other", 2);
            Save("Not Selected", "Other", 0);
            string target = TestPaths.NewFolder();
            OpenMainUI();
            DataGridView grid = AppGlobalVariable.CardListDataGridView;
            grid.Rows[0].Selected = true;
            grid.Rows[1].Selected = true;
            // The export item has to be enabled by the selection before the click can do anything.
            Assert.True(((ToolStripItem)Member(mainUI, "exportToolStripMenuItem")).Enabled);

            // Three kinds of modal form can appear: the export options, the folder dialog and any
            // other form, which is confirmed with OK.
            Answer(form =>
            {
                if (form is FrmCardExport)
                {
                    ((RadioButton)form.Controls.Find(vCard ? "FrmCardExport_rbtnvCard" : "FrmCardExport_rbtnText", true)[0]).Checked = true;
                    ClickButton(form, "Frm_BtnOK");
                }
                else if (Member(form, "owner") is FolderBrowserDialog)
                {
                    // Mono's folder dialog: the folder is chosen as if picked in its tree.
                    FolderBrowserDialog dialog = (FolderBrowserDialog)Member(form, "owner");
                    // Writing the private selectedPath field makes the dialog report the target
                    // folder as its SelectedPath.
                    typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, target);
                    form.DialogResult = DialogResult.OK;
                }
                else
                {
                    form.DialogResult = DialogResult.OK;
                }
            });
            Click(mainUI, "exportToolStripMenuItem");

            if (vCard)
            {
                // A vCard export writes one .vcf per selected card, named after CName; the text
                // export writes a folder per card instead.
                Assert.Equal(new[] { "Ann Lee.vcf", "Bob Wu.vcf" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
                string text = File.ReadAllText(Path.Combine(target, "Ann Lee.vcf"));
                Assert.Contains("FN:Ann Lee", text);
                Assert.Contains("ORG:Acme;", text);
                // The address comes from Save dropping the space in "Ann Lee".
                Assert.Contains("EMAIL;PREF;INTERNET:AnnLee@mail.test", text);
            }
            else
            {
                Assert.Equal(new[] { "Ann Lee", "Bob Wu" }, Directory.GetDirectories(target).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Contains("Company: Acme", File.ReadAllText(Path.Combine(target, "Ann Lee", "Ann Lee.txt")));
                // Card photos are written next to the text file, named after the card with " -
                // Card Photo 1" and the image's extension.
                Assert.True(File.Exists(Path.Combine(target, "Bob Wu", "Bob Wu - Card Photo 1.bmp")));
            }
        }

        [Fact]
        public void ModifyCardSavesTheEditedFieldsAndKeepsTheImage()
        {
            Save("Ann Lee", "Acme", 1);
            OpenMainUI();
            // Single also checks that the database holds exactly the one seeded card.
            int id = CardDataAccess.GetAllCard().Single().Id.Value;

            Answer(form =>
            {
                form.Controls.Find("txtCompany", true)[0].Text = "Acme Ltd";
                form.Controls.Find("txtEName", true)[0].Text = "Ann";
                ClickButton(form, "Frm_BtnOK");
            });
            // ModifyCard opens the card dialog modally and returns only after Answer has clicked
            // OK.
            ApplicationStart.MainUIForm.ModifyCard(id);

            CardEntity card = CardDataAccess.GetCardById(id);
            Assert.Equal("Acme Ltd", card.Company);
            Assert.Equal("Ann", card.EName);
            // CName was not touched in the dialog and must keep its value.
            Assert.Equal("Ann Lee", card.CName);
            Assert.True(File.Exists(AppGlobalVariable.GetImagePath("Ann Lee.bmp")));
            // Column 10 shows the company, so this checks the list was refreshed after the save.
            Assert.Equal("Acme Ltd", AppGlobalVariable.CardListDataGridView.Rows[0].Cells[10].Value);
        }

        [Fact]
        public void DeleteRemovesTheSelectedCardAndItsImage()
        {
            Save("Ann Lee", "Acme", 1);
            Save("Bob Wu", "Other", 2);
            OpenMainUI();
            // Row 1 is Ann Lee, the older edit; row 0 is deselected so that only Ann Lee is
            // deleted.
            AppGlobalVariable.CardListDataGridView.Rows[1].Selected = true;
            AppGlobalVariable.CardListDataGridView.Rows[0].Selected = false;

            // The delete confirmation is answered Yes.
            Answer(form => form.DialogResult = DialogResult.Yes);
            Click(mainUI, "FrmMainUI_tsbtnDeleteCard");

            Assert.Equal(new[] { "Bob Wu" }, ListedNames());
            Assert.Equal(1, CardDataAccess.GetAllCardCount());
            Assert.False(File.Exists(AppGlobalVariable.GetImagePath("Ann Lee.bmp")));
        }
    
        [Fact]
        public void AnOpenedCardImageIsRecognisedIntoANewCardThatIsSavedAndListed()
        {
            TestLicence.GrantEmbeddedEngine();
            AppGlobalVariable.ABBYY = new FREmbedHelper();
            string imageFile = Path.Combine(folder, "card.png");
            // A 1000×320 white card at 300 dpi with four lines of black text: name, company, phone
            // and email, each expected back as its own field.
            using (Bitmap card = new Bitmap(1000, 320, PixelFormat.Format24bppRgb))
            {
                card.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(card))
                using (Font font = new Font(FontFamily.GenericSansSerif, 40, GraphicsUnit.Pixel))
                {
                    g.Clear(Color.White);
                    g.DrawString("John Smith\nAcme Widgets Inc.\nPhone: +1 555 0100\njohn.smith@acme.com", font, Brushes.Black, 40, 20);
                }
                card.Save(imageFile, ImageFormat.Png);
            }
            OpenMainUI();

            Answer(form =>
            {
                // The same scan window is seen on two ticks: first with an empty canvas, when the
                // image is loaded into it, then with the image, when Save is clicked.
                if (form is FrmScanImage && ((ImageCanvas)Member(form, "picImage")).Image == null)
                {
                    // What the Open button does once its file dialog returns the file (Mono's
                    // file dialog itself hangs now and then under Xvfb).
                    ((ImageCanvas)Member(form, "picImage")).Image = AppGlobalVariable.ABBYY.LoadBitmap(imageFile);
                }
                else if (form is FrmScanImage)
                {
                    Click(form, "FrmScanImage_tsbtnSave");
                }
                else if (form is FrmCardInfo)
                {
                    // The recognised fields are accepted unchanged in the card dialog.
                    ClickButton(form, "Frm_BtnOK");
                }
            });
            Click(mainUI, "FrmMainUI_tsbtnOpenImage");

            // Recognition runs on a pool thread; the new card comes back through the message loop.
            for (DateTime end = DateTime.Now.AddSeconds(60); CardDataAccess.GetAllCardCount() == 0 && DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();

            CardEntity saved = CardDataAccess.GetAllCard().Single();
            Assert.Equal("John Smith", saved.CName);
            Assert.Equal("Acme Widgets Inc.", saved.Company);
            Assert.Equal("+1 555 0100", saved.Tel);
            Assert.Equal("john.smith@acme.com", saved.Email);
            // ABCIndex is the first letter of the name: "John Smith" gives J.
            Assert.Equal("J", saved.ABCIndex);
            Assert.True(File.Exists(AppGlobalVariable.GetImagePath(saved.ImageName1)));
            Assert.Equal(new[] { "John Smith" }, ListedNames());
        }
    
        [Fact]
        public void SettingsApplyAChangedInterfaceLanguageToTheOpenWindows()
        {
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            AppConfigEntity.AllSystemLanguages = new[] { "en", "zh-CN" };
            AppConfigDataAccess.AppConfig.StartLanguage = "en";
            OpenMainUI();
            // English is the baseline, so the change to Chinese below is visible.
            Assert.Equal("File", ((ToolStripItem)Member(mainUI, "FrmMainUI_menuFile")).Text);

            Answer(form =>
            {
                ((ComboBox)form.Controls.Find("cmbSystemLanguage", true)[0]).SelectedValue = "zh-CN";
                ClickButton(form, "Frm_BtnSave");
            });
            // The settings dialog is modal; Answer picks zh-CN and saves before this click
            // returns.
            Click(mainUI, "FrmMainUI_menuSetting");

            Assert.Equal("zh-CN", AppConfigDataAccess.AppConfig.StartLanguage);
            // The new language is applied at once to the open main window's menu and to the card
            // list's column header, without reopening either.
            Assert.Equal("文件", ((ToolStripItem)Member(mainUI, "FrmMainUI_menuFile")).Text);
            Assert.Equal("姓名", AppGlobalVariable.CardListDataGridView.Columns[1].HeaderText);
        }

        [Fact]
        public void StartedAsReadmeSaysItStopsAtTheEnginesLicenceError()
        {
            // Starts the built executable under mono from the build output folder, as a user would
            // from there.
            ProcessStartInfo start = new ProcessStartInfo("mono", "RendaLio.exe")
            {
                WorkingDirectory = TestPaths.OutputFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // MONO_IOMAP=all makes Mono resolve Windows-style paths, with backslashes and any
            // letter case, on this file system.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Standard output is read asynchronously while standard error is read to the end
                // here; reading both pipes one after the other can deadlock once the unread pipe's
                // buffer fills.
                System.Threading.Tasks.Task<string> standardOutput = process.StandardOutput.ReadToEndAsync();
                string output = process.StandardError.ReadToEnd() + standardOutput.Result;
                // Waits up to 60 seconds for the process to end so its exit code can be read.
                Assert.True(process.WaitForExit(60000));
                Assert.NotEqual(0, process.ExitCode);
                // The two streams are joined because the licence error may be written to either
                // one.
                Assert.Contains("FINE_ERR_LICENSE_ERROR", output);
            }
        }
    }
}
