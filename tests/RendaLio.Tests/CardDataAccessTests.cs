/*
 * Exercises CardDataAccess against a private copy of the shipped Access database. The constructor
 * copies the .mdb into a new temporary folder, points the OleDb connection string and the image
 * folder there, and resets the static search, sort and paging settings that GetAllCard and
 * GetAllCardCount read. xUnit builds a new instance for every test method, so each test gets its
 * own database copy and fresh settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using RendaLio.DAL;
using RendaLio.DATA;
using Xunit;

namespace RendaLio.Tests
{
    /// <summary>CardDataAccess on a copy of the database RendaLio ships (Data\DB\BusinessCard.mdb).</summary>
    public class CardDataAccessTests
    {
        /// <summary>
        /// This temporary folder serves as the program folder, and both the database and CardImages
        /// live under it.
        /// </summary>
        private readonly string folder;

        public CardDataAccessTests()
        {
            folder = TestPaths.NewFolder();
            // The shipped database is found in a RendaLio folder beside the test output folder.
            string shipped = Path.Combine(TestPaths.OutputFolder, "..", "RendaLio", "Data", "DB", "BusinessCard.mdb");
            Directory.CreateDirectory(Path.Combine(folder, "Data", "DB"));
            File.Copy(shipped, Path.Combine(folder, "Data", "DB", "BusinessCard.mdb"));

            // As ApplicationStart sets it, with the temp folder as the program folder.
            OleDbHelper.ConnectionStringLocal =
            string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}Data\\DB\\BusinessCard.mdb;Jet OLEDB:Database Password=YOUR_DB_PASSWORD",
                folder + Path.DirectorySeparatorChar);
            AppGlobalVariable.ImagePath = Path.Combine(folder, "CardImages");
            AppGlobalVariable.SearchKeyWord = string.Empty;
            AppGlobalVariable.SearchConditions = new List<string>();
            AppGlobalVariable.ABCIndexConditions = new List<string>();
            AppGlobalVariable.OrderConditions = new List<string>();
            // A page size of 50 on page 1 returns every card these tests save, unless a test
            // narrows the page.
            AppGlobalVariable.PageCount = 50;
            AppGlobalVariable.CurrentPageIndex = 1;
        }

        /// <summary>
        /// Saves a new card without images (null bitmaps), although the image names are still
        /// stored; every card gets the same Email, so a search for it shows whether Email is
        /// searched.
        /// </summary>
        private static void Save(string cName, string company, string comment, DateTime editDate)
        {
            CardDataAccess.SaveCard(new CardEntity { CName = cName, Company = company, Comment = comment, Email = "x@mail.test",
                ImageName1 = cName + "_1.jpg", ImageName2 = cName + "_2.jpg", EditDate = editDate }, null, null);
        }

        /// <summary>
        /// Returns the names in the order GetAllCard gives under the current global paging, search
        /// and sort settings.
        /// </summary>
        private static string[] Names()
        {
            return CardDataAccess.GetAllCard().Select(c => c.CName).ToArray();
        }

        [Fact]
        public void SaveInsertsAndUpdatesReadBackAndDeleteRemovesRowAndImages()
        {
            DateTime edited = new DateTime(2023, 10, 5, 14, 30, 15);
            // The Id is left null, so SaveCard inserts, and the two bitmaps are written under
            // ImageName1 and ImageName2.
            CardDataAccess.SaveCard(new CardEntity { CName = "张三", EName = "Zhang San", Position = "Manager", Company = "Acme",
                ImageName1 = "a1.jpg", ImageName2 = "a2.jpg", EditDate = edited }, new Bitmap(8, 6), new Bitmap(4, 4));

            // Single() also proves that the insert added exactly one row.
            int id = CardDataAccess.GetAllCard().Single().Id.Value;
            CardEntity card = CardDataAccess.GetCardById(id);
            Assert.Equal("张三", card.CName);
            Assert.Equal("Manager", card.Position);
            // The seconds of the edit time survive the round trip.
            Assert.Equal(edited, card.EditDate);
            string image1 = AppGlobalVariable.GetImagePath("a1.jpg");
            string image2 = AppGlobalVariable.GetImagePath("a2.jpg");
            // Width 8 shows the first bitmap went to ImageName1; the using block disposes the
            // image so that its file lock is released before the file is overwritten and deleted.
            using (Image saved = Image.FromFile(image1)) Assert.Equal(8, saved.Width);
            Assert.True(File.Exists(image2));

            card.Company = "Acme Ltd";
            card.EditDate = edited.AddDays(1);
            // With Id now set, SaveCard updates rather than inserts, as the count of 1 shows, and
            // it overwrites the first image with the 5-pixel bitmap.
            CardDataAccess.SaveCard(card, new Bitmap(5, 5), new Bitmap(4, 4));
            Assert.Equal(1, CardDataAccess.GetAllCardCount());
            card = CardDataAccess.GetCardById(id);
            Assert.Equal("Acme Ltd", card.Company);
            Assert.Equal(edited.AddDays(1), card.EditDate);
            using (Image saved = Image.FromFile(image1)) Assert.Equal(5, saved.Width);

            // DeleteCard returns 1 for the single row removed, and it also removes both image
            // files.
            Assert.Equal(1, CardDataAccess.DeleteCard(id));
            Assert.Equal(0, CardDataAccess.GetAllCardCount());
            // A missing id gives an entity whose Id is null rather than a null result.
            Assert.Null(CardDataAccess.GetCardById(id).Id);
            Assert.False(File.Exists(image1));
            Assert.False(File.Exists(image2));
        }

        [Fact]
        public void PagesSearchAndSortFollowEditDateNewestFirst()
        {
            // Month 2 before month 10: sorted as text in a M/d/yyyy form this order would turn over.
            Save("A", "Acme", "", new DateTime(2023, 2, 1, 9, 0, 0));
            Save("B", "Other", "met at acme fair", new DateTime(2023, 10, 1, 9, 0, 0));
            // C is one second newer than B, so only the seconds decide their order.
            Save("C", "Other", "", new DateTime(2023, 10, 1, 9, 0, 1));
            // The name A is used twice, so names need not be unique.
            Save("A", "ACME Corp", "", new DateTime(2024, 1, 1, 0, 0, 0));
            Save("D", "Other", "", new DateTime(2022, 12, 31, 23, 59, 59));

            // Newest first: the 2024 A, then C, then B, then the February 2023 A, then the 2022 D.
            Assert.Equal(new[] { "A", "C", "B", "A", "D" }, Names());

            AppGlobalVariable.PageCount = 2;
            AppGlobalVariable.CurrentPageIndex = 2;
            // Page 2 with a size of 2 skips A and C and gives B and the older A; page 3 holds only
            // the fifth card, D.
            Assert.Equal(new[] { "B", "A" }, Names());
            AppGlobalVariable.CurrentPageIndex = 3;
            Assert.Equal(new[] { "D" }, Names());
            // The count ignores paging.
            Assert.Equal(5, CardDataAccess.GetAllCardCount());

            // Company and Comment are searched, Email is not.
            AppGlobalVariable.PageCount = 50;
            AppGlobalVariable.CurrentPageIndex = 1;
            AppGlobalVariable.SearchKeyWord = "acme";
            // "acme" matches Acme, ACME Corp and B's comment regardless of case, and the results
            // keep the newest-first order.
            Assert.Equal(new[] { "A", "B", "A" }, Names());
            Assert.Equal(3, CardDataAccess.GetAllCardCount());
            AppGlobalVariable.SearchKeyWord = "mail.test";
            Assert.Equal(0, CardDataAccess.GetAllCardCount());
            // Wildcard and bracket characters are searched as themselves.
            Save("E", "[50%*] Off", "", new DateTime(2021, 1, 1));
            AppGlobalVariable.SearchKeyWord = "[50%*]";
            Assert.Equal(new[] { "E" }, Names());
            AppGlobalVariable.SearchKeyWord = "5*";
            // If * were a wildcard, "5*" would match "[50%*] Off"; as literal text, no card
            // contains "5*".
            Assert.Equal(0, CardDataAccess.GetAllCardCount());

            AppGlobalVariable.SearchKeyWord = string.Empty;
            // The added order condition replaces the date order, so names sort descending and the
            // two A cards come last.
            AppGlobalVariable.OrderConditions.Add("CName desc");
            List<CardEntity> sorted = CardDataAccess.GetAllCard().ToList();
            Assert.Equal(new[] { "E", "D", "C", "B", "A", "A" }, sorted.Select(c => c.CName).ToArray());
            // sorted[4] is the 2024 A, so cards with equal names still fall back to newest first.
            Assert.Equal(2024, sorted[4].EditDate.Year);
        }
    }
}
