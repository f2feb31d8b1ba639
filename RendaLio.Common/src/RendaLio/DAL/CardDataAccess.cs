/*
 * Reads and writes business-card rows in T_Card through OleDbHelper, and keeps each card's image
 * files in the AppGlobalVariable.ImagePath folder in step with its row. GetAllCard and
 * GetAllCardCount each load the whole table, then apply an in-memory DataView RowFilter built from
 * the keyword, search and ABC index conditions in AppGlobalVariable. GetAllCard then slices one
 * page by CurrentPageIndex and PageCount. The two methods build the same filter so that the count
 * matches the pages. DeleteCard reads the row first to learn its image names. SaveCard updates or
 * inserts by whether Id has a value, then rewrites both images as BMP files.
 */
using System;
using System.Data.OleDb;
using System.Data;
using RendaLio.DATA;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RendaLio.DAL
{
    public class CardDataAccess
    {
        /// <summary>
        /// Returns one page of cards: the filter is applied in memory to the full table, and the
        /// page is cut from the filtered view in SQL sort order.
        /// </summary>
        public static IList<CardEntity> GetAllCard()
        {
            string sqlText = string.Empty;
            //搜索条件
            string searchCondition = " 1 = 1";

            if (!string.IsNullOrEmpty(AppGlobalVariable.SearchKeyWord))
            {
                // The keyword goes inside quoted literals of the RowFilter expression, so single
                // quotes are doubled and the wildcard and bracket characters are bracketed to keep
                // the expression parseable and match them as themselves. It is matched against seven
                // text columns, but not phone, email or AllText.
                searchCondition += string.Format(" And (CName like '%{0}%' Or EName like '%{0}%' Or Company like '%{0}%' Or WebSite like '%{0}%' Or Address1 like '%{0}%' Or Address2 like '%{0}%' Or Comment like '%{0}%')", Regex.Replace(AppGlobalVariable.SearchKeyWord, @"[\[\]*%]", "[$0]").Replace("'", "''"));
            }

            // Entries are appended verbatim, so each must be valid DataColumn expression syntax; a
            // null list throws here.
            foreach (string s in AppGlobalVariable.SearchConditions)
            {
                searchCondition += " And " + s;
            }

            // The always-false seed lets each entry be ORed on; e.g. "ABCIndex = 'A'" and
            // "ABCIndex = 'B'" give " And( 1 = 0 Or ABCIndex = 'A' Or ABCIndex = 'B')". An empty
            // list adds nothing, so all letters match instead of none.
            if (AppGlobalVariable.ABCIndexConditions.Count > 0)
            {
                searchCondition += " And( 1 = 0";
                foreach (string s in AppGlobalVariable.ABCIndexConditions)
                {
                    searchCondition += " Or " + s;
                }
                searchCondition += ")";
            }

            string order = string.Empty;

            foreach (string s in AppGlobalVariable.OrderConditions)
            {
                order += s + ",";
            }

            // Every term gets a trailing comma, so EditDate desc is always the last tiebreaker;
            // e.g. ["CName asc"] gives "Order By CName asc,EditDate desc", and an empty list gives
            // "Order By EditDate desc".
            if (string.IsNullOrEmpty(order)) order = "By EditDate desc";
            else order = "By " + order + "EditDate desc";

            //数据开始位置
            int beginPos = AppGlobalVariable.PageCount * (AppGlobalVariable.CurrentPageIndex - 1);

            IList<CardEntity> listCard = new List<CardEntity>();

            sqlText = string.Format(@"Select Id, CName, EName, Mobile, Tel, Fax, PostCode, Email, [Position], Department, Company, WebSite, Address1, Address2, Comment, ImageName1, ImageName2, AllText, EditDate,ABCIndex 
                     From T_Card 
                     Order {0}", order);

            // Sorting happens in the database; the view has no Sort of its own, so it keeps the
            // table's row order.
            DataTable tableCard = OleDbHelper.ExecuteDataTable(OleDbHelper.ConnectionStringLocal, CommandType.Text, sqlText);
            // The filter is parsed by ADO.NET's DataColumn expression engine, not by the database,
            // so the conditions must follow that syntax.
            tableCard.DefaultView.RowFilter = searchCondition; 

            // E.g. PageCount 10 and page 3 give rows 20 up to 30, clamped to the filtered count:
            // with 25 matches, rows 20 to 24; past the last page, beginPos is not below endPos and
            // the list comes back empty.
            int endPos = beginPos + AppGlobalVariable.PageCount;

            endPos = Math.Min(endPos, tableCard.DefaultView.Count);

            for (int index = beginPos; index < endPos; index++)
            {
                CardEntity cardEntity = new CardEntity();

                // Column indexes follow the SELECT list order, so changing that list means
                // renumbering every read below; DBNull text columns become "".
                DataRowView dr = tableCard.DefaultView[index];

                cardEntity.Id = Convert.ToInt32(dr[0]);
                cardEntity.CName = dr[1].ToString();
                cardEntity.EName = dr[2].ToString();
                cardEntity.Mobile = dr[3].ToString();
                cardEntity.Tel = dr[4].ToString();
                cardEntity.Fax = dr[5].ToString();
                cardEntity.PostCode = dr[6].ToString();
                cardEntity.Email = dr[7].ToString();
                cardEntity.Position = dr[8].ToString();
                cardEntity.Department = dr[9].ToString();
                cardEntity.Company = dr[10].ToString();
                cardEntity.WebSite = dr[11].ToString();
                cardEntity.Address1 = dr[12].ToString();
                cardEntity.Address2 = dr[13].ToString();
                cardEntity.Comment = dr[14].ToString();
                cardEntity.ImageName1 = dr[15].ToString();
                cardEntity.ImageName2 = dr[16].ToString();
                cardEntity.AllText = dr[17].ToString();
                // EditDate must be non-null in every row, since Convert.ToDateTime cannot convert
                // DBNull.
                cardEntity.EditDate = Convert.ToDateTime(dr[18]);
                cardEntity.ABCIndex = dr[19].ToString();

                listCard.Add(cardEntity);
            }

            return listCard;
        }

        /// <summary>
        /// Repeats GetAllCard's filter exactly so the total agrees with the pages; it needs no
        /// ORDER BY because only the count is used.
        /// </summary>
        public static int GetAllCardCount()
        {            
            string sqlText = string.Empty;
            //搜索条件
            string searchCondition = " 1 = 1";

            if (!string.IsNullOrEmpty(AppGlobalVariable.SearchKeyWord))
            {
                searchCondition += string.Format(" And (CName like '%{0}%' Or EName like '%{0}%' Or Company like '%{0}%' Or WebSite like '%{0}%' Or Address1 like '%{0}%' Or Address2 like '%{0}%' Or Comment like '%{0}%')", Regex.Replace(AppGlobalVariable.SearchKeyWord, @"[\[\]*%]", "[$0]").Replace("'", "''"));
            }

            foreach (string s in AppGlobalVariable.SearchConditions)
            {
                searchCondition += " And " + s;
            }

            if (AppGlobalVariable.ABCIndexConditions.Count > 0)
            {
                searchCondition += " And( 1 = 0";
                foreach (string s in AppGlobalVariable.ABCIndexConditions)
                {
                    searchCondition += " Or " + s;
                }
                searchCondition += ")";
            }

            sqlText = @"Select Id, CName, EName, Mobile, Tel, Fax, PostCode, Email, [Position], Department, Company, WebSite, Address1, Address2, Comment, ImageName1, ImageName2, AllText, EditDate,ABCIndex 
                     From T_Card";

            DataTable tableCard = OleDbHelper.ExecuteDataTable(OleDbHelper.ConnectionStringLocal, CommandType.Text, sqlText);
            tableCard.DefaultView.RowFilter = searchCondition;

            return tableCard.DefaultView.Count;
        }

        /// <summary>
        /// When no row has this id, a blank entity with CardEntity's default values is returned
        /// rather than null.
        /// </summary>
        public static CardEntity GetCardById(int cardId)
        {
            CardEntity cardEntity = new CardEntity();

            string sqlText = @"Select Id, CName, EName, Mobile, Tel, Fax, PostCode, Email, [Position], Department, Company, WebSite, Address1, Address2, Comment, ImageName1, ImageName2, AllText, EditDate,ABCIndex
                                            From T_Card
                                            Where Id = ?";

            // OLE DB binds ? markers by position, so the parameter name is not used for matching;
            // only the order counts.
            using (OleDbDataReader dr = OleDbHelper.ExecuteReader(OleDbHelper.ConnectionStringLocal, CommandType.Text, sqlText,
                new OleDbParameter("@Id", cardId)))
            {
                if (dr.Read())
                {
                    cardEntity.Id = dr.GetInt32(0);
                    cardEntity.CName = dr[1].ToString();
                    cardEntity.EName = dr[2].ToString();
                    cardEntity.Mobile = dr[3].ToString();
                    cardEntity.Tel = dr[4].ToString();
                    cardEntity.Fax = dr[5].ToString();
                    cardEntity.PostCode = dr[6].ToString();
                    cardEntity.Email = dr[7].ToString();
                    cardEntity.Position = dr[8].ToString();
                    cardEntity.Department = dr[9].ToString();
                    cardEntity.Company = dr[10].ToString();
                    cardEntity.WebSite = dr[11].ToString();
                    cardEntity.Address1 = dr[12].ToString();
                    cardEntity.Address2 = dr[13].ToString();
                    cardEntity.Comment = dr[14].ToString();
                    cardEntity.ImageName1 = dr[15].ToString();
                    cardEntity.ImageName2 = dr[16].ToString();
                    cardEntity.AllText = dr[17].ToString();
                    cardEntity.EditDate = dr.GetDateTime(18);
                    cardEntity.ABCIndex = dr[19].ToString();
                }
            }
            return cardEntity;
        }

        public static int DeleteCard(int cardId)
        {
            string sqlText = "Delete From T_Card Where Id = ?";

            // Read before the delete so the image file names are still known afterwards.
            CardEntity cardEntity = GetCardById(cardId);

            int rowsAffected = OleDbHelper.ExecuteNonQuery(OleDbHelper.ConnectionStringLocal, CommandType.Text, sqlText,
                new OleDbParameter("@Id", cardId));
            
            //处理图片文件
            if (!Directory.Exists(AppGlobalVariable.ImagePath))
                Directory.CreateDirectory(AppGlobalVariable.ImagePath);

            string imageFilePath1 = AppGlobalVariable.GetImagePath(cardEntity.ImageName1);
            string imageFilePath2 = AppGlobalVariable.GetImagePath(cardEntity.ImageName2);

            if (File.Exists(imageFilePath1))
            {
                // Clearing the attributes lets File.Delete remove a read-only file.
                File.SetAttributes(imageFilePath1, FileAttributes.Normal);
                File.Delete(imageFilePath1);
            }
            if (File.Exists(imageFilePath2))
            {
                File.SetAttributes(imageFilePath2, FileAttributes.Normal);
                File.Delete(imageFilePath2);
            }

            // 0 when no row matched the id; the image cleanup above still runs either way.
            return rowsAffected;
        }

        public static void SaveCard(CardEntity cardData, Image image1, Image image2)
        {
            //处理数据库
            string sqlText = string.Empty;

            // A set Id means update; otherwise insert, and Id is left out of the column list so
            // the database supplies it.
            if (cardData.Id.HasValue)
            {
                sqlText = @"UPDATE T_Card SET 
                            CName = ?, EName = ?, Mobile = ?, Tel = ?, Fax = ?, PostCode = ?, Email = ?, [Position] = ?, Department = ?, Company = ?, WebSite = ?, 
                            Address1 = ?, Address2 = ?, Comment = ?, ImageName1 = ?, ImageName2 = ?, AllText = ?, ABCIndex = ?, EditDate = ?
                        Where Id = ?";

                // Array order must match the ? order in the UPDATE: EditDate is element 18 and Id
                // comes last.
                OleDbParameter[] parameters = {
                        new OleDbParameter("@CName", cardData.CName),
                        new OleDbParameter("@EName", cardData.EName),
                        new OleDbParameter("@Mobile", cardData.Mobile),
                        new OleDbParameter("@Tel", cardData.Tel),
                        new OleDbParameter("@Fax", cardData.Fax),
                        new OleDbParameter("@PostCode", cardData.PostCode),
                        new OleDbParameter("@Email", cardData.Email),
                        new OleDbParameter("@Position", cardData.Position),
                        new OleDbParameter("@Department", cardData.Department),
                        new OleDbParameter("@Company", cardData.Company),
                        new OleDbParameter("@WebSite", cardData.WebSite),
                        new OleDbParameter("@Address1", cardData.Address1),
                        new OleDbParameter("@Address2", cardData.Address2),
                        new OleDbParameter("@Comment", cardData.Comment),
                        new OleDbParameter("@ImageName1", cardData.ImageName1),
                        new OleDbParameter("@ImageName2", cardData.ImageName2),
                        new OleDbParameter("@AllText", cardData.AllText),
                        new OleDbParameter("@ABCIndex", cardData.ABCIndex),
                         new OleDbParameter("@EditDate", OleDbType.DBTimeStamp, 0),
                        new OleDbParameter("@Id", cardData.Id)
                    };

                // EditDate is passed as text from ToString() under the current culture, into a
                // DBTimeStamp parameter.
                parameters[18].Value = cardData.EditDate.ToString();

                OleDbHelper.ExecuteNonQuery(OleDbHelper.ConnectionStringLocal, CommandType.Text, sqlText, parameters);
            }
            else
            {
                // ABCIndex comes first here, unlike the UPDATE, so this parameter array follows
                // this column order instead.
                sqlText = @"INSERT INTO T_Card
                      (ABCIndex, CName, EName, Mobile, Tel, Fax, PostCode, Email, [Position], Department, Company, WebSite, Address1, Address2, Comment, 
                      ImageName1, ImageName2, AllText,EditDate)
                        VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,?)";

                OleDbParameter[] parameters = {
                        new OleDbParameter("@ABCIndex", cardData.ABCIndex),
                        new OleDbParameter("@CName", cardData.CName),
                        new OleDbParameter("@EName", cardData.EName),
                        new OleDbParameter("@Mobile", cardData.Mobile),
                        new OleDbParameter("@Tel", cardData.Tel),
                        new OleDbParameter("@Fax", cardData.Fax),
                        new OleDbParameter("@PostCode", cardData.PostCode),
                        new OleDbParameter("@Email", cardData.Email),
                        new OleDbParameter("@Position", cardData.Position),
                        new OleDbParameter("@Department", cardData.Department),
                        new OleDbParameter("@Company", cardData.Company),
                        new OleDbParameter("@WebSite", cardData.WebSite),
                        new OleDbParameter("@Address1", cardData.Address1),
                        new OleDbParameter("@Address2", cardData.Address2),
                        new OleDbParameter("@Comment", cardData.Comment),
                        new OleDbParameter("@ImageName1", cardData.ImageName1),
                        new OleDbParameter("@ImageName2", cardData.ImageName2),
                        new OleDbParameter("@AllText", cardData.AllText),
                         new OleDbParameter("@EditDate", OleDbType.DBTimeStamp, 0)
                    };

                // Index 18 is again EditDate, the last column of this INSERT.
                parameters[18].Value = cardData.EditDate.ToString();
                OleDbHelper.ExecuteNonQuery(OleDbHelper.ConnectionStringLocal, CommandType.Text, sqlText, parameters);
            }

            //处理图片文件
            if (!Directory.Exists(AppGlobalVariable.ImagePath))
                Directory.CreateDirectory(AppGlobalVariable.ImagePath);

            string imageFilePath1 = AppGlobalVariable.GetImagePath(cardData.ImageName1);

            // The old file is deleted even when image1 is null, so saving with a null image
            // removes the stored picture.
            if (File.Exists(imageFilePath1))
            {
                File.SetAttributes(imageFilePath1, FileAttributes.Normal);
                File.Delete(imageFilePath1);
            }

            // Written as BMP whatever extension the stored name has.
            if (image1 != null)
                image1.Save(imageFilePath1, System.Drawing.Imaging.ImageFormat.Bmp);


            string imageFilePath2 = AppGlobalVariable.GetImagePath(cardData.ImageName2);
            if (File.Exists(imageFilePath2))
            {
                File.SetAttributes(imageFilePath2, FileAttributes.Normal);
                File.Delete(imageFilePath2);
            }

            // Same rule as the first image: a null image leaves no file behind.
            if (image2 != null)
                image2.Save(imageFilePath2, System.Drawing.Imaging.ImageFormat.Bmp);
        }
    }
}
