/*
 * Turns one rendered grid row into a typed record of GUIDs, names, four dates, status fields, and
 * the new and old login and e-mail. The nested row class reads cells at fixed positions and leaves
 * a field at its default when the cell shows "&nbsp;". It parses GUID and date cells and copies
 * the rest as text. The outer class holds nothing but that nested type.
 */
namespace GardaRia.KOLKaP.Class
{
    using System;
    using System.Security.Principal;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI.WebControls;

	public class ZmianaLoginu
	{
		public ZmianaLoginu() 
		{
		}

        #region klasy struktura

        /// <summary>
        /// Unset fields keep Guid.Empty, DateTime.MinValue or null, so a field whose cell was
        /// "&amp;nbsp;" looks the same as one left at its default.
        /// </summary>
        public class ZmianaLoginuRow 
        {
            public Guid ID_WNIOSKU;                   
            public Guid ID_PRACOWNIKA;                 
            public Guid ID_KTH_ALT;                    
            /// <summary>
            /// Unlike ID_KTH_ALT, this identifier is kept as plain text and never parsed, so any
            /// cell content is accepted.
            /// </summary>
            public string ID_KONTRAHENTA;                
            public string IMIE;                        
            public string NAZWISKO;                    
            public string PAK;                         
            public string KJ;                          
            public string AK;                          
            public DateTime DATA_WPROWADZENIA;         
            public DateTime DATA_WYPELNIENIA;          
            public DateTime DATA_AKCEPTACJI_KJ;        
            public DateTime DATA_AKCEPTACJI_AK;        
            public string STATUS;                      
            public string STATUS_NAZWA;                
            public string LOGIN_NEW;                   
            public string EMAIL_NEW;                   
            public string LOGIN_OLD;                   
            public string EMAIL_OLD;                   
             
            public ZmianaLoginuRow() 
            {
            }

            /// <summary>
            /// Reads cells 1 to 4, 7 to 10, 12, 14, 16 and 18 to 25; cells 0, 5, 6, 11, 13, 15 and
            /// 17 are skipped. A row with fewer than 26 cells makes the indexer throw
            /// ArgumentOutOfRangeException.
            /// </summary>
            public ZmianaLoginuRow(TableCellCollection gridRow) 
            {
                    // Only the "&nbsp;" marker counts as empty; any other non-GUID text throws
                    // FormatException.
                    if (gridRow[1].Text != "&nbsp;") 
                    {
                        this.ID_WNIOSKU = new Guid(gridRow[1].Text);
                    }

                    if (gridRow[2].Text != "&nbsp;") 
                    {
                        this.ID_PRACOWNIKA = new Guid(gridRow[2].Text);
                    }

                    if (gridRow[3].Text != "&nbsp;") 
                    {
                        this.IMIE = gridRow[3].Text;
                    }

              
                    if (gridRow[4].Text != "&nbsp;") 
                    {
                        this.NAZWISKO = gridRow[4].Text;
                    }
                
                    if (gridRow[7].Text != "&nbsp;") 
                    {
                        this.PAK = gridRow[7].Text;
                    }

                    if (gridRow[8].Text != "&nbsp;") 
                    {
                        this.KJ = gridRow[8].Text;
                    }

                    if (gridRow[9].Text != "&nbsp;") 
                    {
                        this.AK = gridRow[9].Text;
                    }

                    if (gridRow[10].Text != "&nbsp;") 
                    {
                        // Dates come only from cells 10, 12, 14 and 16 and are parsed with the
                        // current culture, so text that doesn't match it throws FormatException.
                        this.DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[10].Text);
                    }
                    
                    if (gridRow[12].Text != "&nbsp;") 
                    {
                        this.DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[12].Text);
                    }

                    if (gridRow[14].Text != "&nbsp;") 
                    {
                        this.DATA_AKCEPTACJI_KJ = Convert.ToDateTime(gridRow[14].Text);
                    }

                    if (gridRow[16].Text != "&nbsp;") 
                    {
                        this.DATA_AKCEPTACJI_AK = Convert.ToDateTime(gridRow[16].Text);
                    }

                    if (gridRow[18].Text != "&nbsp;") 
                    {
                        // The status code is cell 18, but STATUS_NAZWA is cell 23, after the login
                        // and e-mail pairs.
                        this.STATUS = gridRow[18].Text;
                    }
                    
                    if (gridRow[19].Text != "&nbsp;") 
                    {
                        // New values come from cells 19 and 20 and old values from cells 21 and
                        // 22, so both pairs end up on one record.
                        this.LOGIN_NEW = gridRow[19].Text;
                    }
                
                    if (gridRow[20].Text != "&nbsp;") 
                    {
                        this.EMAIL_NEW = gridRow[20].Text;
                    }
                
                    if (gridRow[21].Text != "&nbsp;") 
                    {
                        this.LOGIN_OLD = gridRow[21].Text;
                    }
                
                    if (gridRow[22].Text != "&nbsp;") 
                    {
                        this.EMAIL_OLD = gridRow[22].Text;
                    }

                    if (gridRow[23].Text != "&nbsp;") 
                    {
                        this.STATUS_NAZWA = gridRow[23].Text;
                    }

                    if (gridRow[24].Text != "&nbsp;") 
                    {
                        // ID_KTH_ALT must be a GUID or the constructor throws FormatException,
                        // while the next cell is copied as text.
                        this.ID_KTH_ALT = new Guid(gridRow[24].Text);
                    }
                    if (gridRow[25].Text != "&nbsp;") 
                    {
                        this.ID_KONTRAHENTA = gridRow[25].Text;
                    }           
            }
		}
	  #endregion    
	}
}
