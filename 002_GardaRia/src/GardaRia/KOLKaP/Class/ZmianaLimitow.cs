/*
 * Turns one rendered grid row into a typed record of GUIDs, texts, dates and numeric values,
 * including TELEFON, TELEFON_MODEM and KILOMETRY alongside their _OLD counterparts. The nested row
 * class reads cells by fixed position and parses GUIDs, dates and numbers from their text. It
 * skips any cell shown as "&nbsp;", so each skipped field keeps its default. The outer class holds
 * only that nested type and has no state of its own. Any change to the order of cells in the row
 * must be mirrored in the indices here.
 */
namespace GardaRia.KOLKaP.Class
{
    using System;
    using System.Security.Principal;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI.WebControls;

	public class ZmianaLimitow
	{

		public ZmianaLimitow() 
		{
		}

        #region klasy struktura

        /// <summary>
        /// Fields left unset keep their defaults: Guid.Empty, DateTime.MinValue, null strings, and
        /// the MinValue markers set below for the numeric fields.
        /// </summary>
        public class ZmianaLimitowRow
        {
            public Guid ID_WNIOSKU;                     
            public Guid ID_UMOWY;                       
            public string IMIE;                          
            public string NAZWISKO;                      
            public string JEDNOSTKA;                      
            public string STANOWISKO;                    
            public Guid ID_STANOWISKA;                    
            public DateTime DATA_WPROWADZENIA;            
            public string WPROWADZAJACY;                 
            public DateTime DATA_WYPELNIENIA;             
            public string WYPELNIAJACY;                   
            public DateTime DATA_AKCEPTACJI_KJ;           
            public string AKCEPTUJACY_KJ;                 
            public DateTime DATA_AKCEPTACJI_ZA;           
            public string AKCEPTUJACY_ZA;                 
            public DateTime DATA_WYDRUKOWANIA;            
            public string WYDRUKOWAL;                    
            public DateTime DATA_PODPISANIA;              
            public string PODPISUJACY;                   
            public DateTime DATA_ANULOWANIA;              
            public string ANULUJACY;                     
            public string STATUS;                        
            public string STATUS_NAZWA;                  
            public string KJ;                            
            public string PAK;                           
            public string ZA;                            
            public DateTime DATA_ZMIANY;                 
            /// <summary>
            /// These fields start at MinValue rather than zero so that a missing value can be told
            /// apart from a real 0; for example, a TELEFON cell reading "0" gives 0m, while
            /// "&amp;nbsp;" leaves decimal.MinValue.
            /// </summary>
            public decimal TELEFON = decimal.MinValue;                          
            public decimal TELEFON_MODEM = decimal.MinValue;                    
            public int KILOMETRY = int.MinValue;                         
            /// <summary>
            /// The _OLD fields are read from cells 12 to 14, right after their counterparts in
            /// cells 9 to 11, so each pair sits on one record.
            /// </summary>
            public decimal TELEFON_OLD = decimal.MinValue;                      
            public decimal TELEFON_MODEM_OLD = decimal.MinValue;                
            public int KILOMETRY_OLD = int.MinValue;                     
            public string PRZEKROCZONE;                    
            public Guid ID_MPZ;                           
            public Guid ID_WYDRUKU;                       
            public string UZASADNIENIE;                  
            /// <summary>
            /// Defaults to "N"; the grid constructor never sets it, so a record built from cells
            /// always carries "N".
            /// </summary>
            public string FAKTURA = "N";                      
             
            public ZmianaLimitowRow() 
            {
            }

            /// <summary>
            /// Reads cells 1 to 36 and 38 by position; cells 0 and 37 are never read. The
            /// collection must hold at least 39 cells or the indexer throws
            /// ArgumentOutOfRangeException. Cell order differs from field order: for instance,
            /// DATA_ZMIANY is cell 7 while DATA_WPROWADZENIA is cell 15.
            /// </summary>
            public ZmianaLimitowRow(TableCellCollection gridRow) 
            {
                    // A grid renders an empty bound value as "&nbsp;", and that marker is the only
                    // empty value checked; an empty string or any other text still goes to the
                    // parser and can throw FormatException.
                    if (gridRow[1].Text != "&nbsp;") 
                    {
                        this.ID_WNIOSKU = new Guid(gridRow[1].Text);
                    }
                    if (gridRow[2].Text != "&nbsp;") 
                    {
                        this.ID_UMOWY = new Guid(gridRow[2].Text);
                    }
                    if (gridRow[3].Text != "&nbsp;") 
                    {
                        // Text fields take the cell text exactly as it is, with no trimming or
                        // HTML decoding.
                        this.IMIE = gridRow[3].Text;
                    }
                    if (gridRow[4].Text != "&nbsp;") 
                    {
                        this.NAZWISKO = gridRow[4].Text;
                    }
                    if (gridRow[5].Text != "&nbsp;") 
                    {
                        this.JEDNOSTKA = gridRow[5].Text;
                    }
                    if (gridRow[6].Text != "&nbsp;") 
                    {
                        this.STANOWISKO = gridRow[6].Text;
                    }
                    if (gridRow[7].Text != "&nbsp;") 
                    {
                        // Convert.ToDateTime and Convert.ToDecimal parse with the current culture,
                        // so the same cell text can parse differently or throw FormatException
                        // under another culture, for example where the comma and the period swap
                        // roles as separators.
                        this.DATA_ZMIANY = Convert.ToDateTime(gridRow[7].Text);
                    }
                    if (gridRow[8].Text != "&nbsp;") 
                    {
                        this.ID_STANOWISKA = new Guid(gridRow[8].Text);
                    }
                    if (gridRow[9].Text != "&nbsp;") 
                    {
                        // A cell that is present always replaces the MinValue marker, so the
                        // marker survives only for a cell shown as "&nbsp;".
                        this.TELEFON = Convert.ToDecimal(gridRow[9].Text);
                    }
                    if (gridRow[10].Text != "&nbsp;") 
                    {
                        this.TELEFON_MODEM = Convert.ToDecimal(gridRow[10].Text);
                    }
                    if (gridRow[11].Text != "&nbsp;") 
                    {
                        // Convert.ToInt32 rejects a decimal point, so a cell such as "12.5" throws
                        // FormatException instead of rounding.
                        this.KILOMETRY = Convert.ToInt32(gridRow[11].Text);
                    }
                    if (gridRow[12].Text != "&nbsp;") 
                    {
                        this.TELEFON_OLD = Convert.ToDecimal(gridRow[12].Text);
                    }
                    if (gridRow[13].Text != "&nbsp;") 
                    {
                        this.TELEFON_MODEM_OLD = Convert.ToDecimal(gridRow[13].Text);
                    }
                    if (gridRow[14].Text != "&nbsp;") 
                    {
                        this.KILOMETRY_OLD = Convert.ToInt32(gridRow[14].Text);
                    }
                    if (gridRow[15].Text != "&nbsp;") 
                    {
                        // Cells 15 to 28 alternate a date cell with a text cell, running from
                        // DATA_WPROWADZENIA and WPROWADZAJACY to DATA_ANULOWANIA and ANULUJACY.
                        this.DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[15].Text);
                    }
                    if (gridRow[16].Text != "&nbsp;") 
                    {
                        this.WPROWADZAJACY = gridRow[16].Text;
                    }
                    if (gridRow[17].Text != "&nbsp;") 
                    {
                        this.DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[17].Text);
                    }
                    if (gridRow[18].Text != "&nbsp;") 
                    {
                        this.WYPELNIAJACY = gridRow[18].Text;
                    }
                    if (gridRow[19].Text != "&nbsp;") 
                    {
                        this.DATA_AKCEPTACJI_KJ = Convert.ToDateTime(gridRow[19].Text);
                    }
                    if (gridRow[20].Text != "&nbsp;") 
                    {
                        this.AKCEPTUJACY_KJ = gridRow[20].Text;
                    }
                    if (gridRow[21].Text != "&nbsp;") 
                    {
                        this.DATA_AKCEPTACJI_ZA = Convert.ToDateTime(gridRow[21].Text);
                    }
                    if (gridRow[22].Text != "&nbsp;") 
                    {
                        this.AKCEPTUJACY_ZA = gridRow[22].Text;
                    }
                    if (gridRow[23].Text != "&nbsp;") 
                    {
                        this.DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[23].Text);
                    }
                    if (gridRow[24].Text != "&nbsp;") 
                    {
                        this.WYDRUKOWAL = gridRow[24].Text;
                    }
                    if (gridRow[25].Text != "&nbsp;") 
                    {
                        this.DATA_PODPISANIA = Convert.ToDateTime(gridRow[25].Text);
                    }
                    if (gridRow[26].Text != "&nbsp;") 
                    {
                        this.PODPISUJACY = gridRow[26].Text;
                    }
                    if (gridRow[27].Text != "&nbsp;") 
                    {
                        this.DATA_ANULOWANIA = Convert.ToDateTime(gridRow[27].Text);
                    }
                    if (gridRow[28].Text != "&nbsp;") 
                    {
                        this.ANULUJACY = gridRow[28].Text;
                    }
                    if (gridRow[29].Text != "&nbsp;") 
                    {
                        // STATUS takes cell 29 and STATUS_NAZWA cell 30; both stay null on the
                        // marker.
                        this.STATUS = gridRow[29].Text;
                    }
                    if (gridRow[30].Text != "&nbsp;") 
                    {
                        this.STATUS_NAZWA = gridRow[30].Text;
                    }
                    if (gridRow[31].Text != "&nbsp;") 
                    {
                        this.KJ = gridRow[31].Text;
                    }
                    if (gridRow[32].Text != "&nbsp;") 
                    {
                        this.PAK = gridRow[32].Text;
                    }
                    if (gridRow[33].Text != "&nbsp;") 
                    {
                        this.ZA = gridRow[33].Text;
                    }
                    if (gridRow[34].Text != "&nbsp;") 
                    {
                        this.PRZEKROCZONE = gridRow[34].Text;
                    }
                    if (gridRow[35].Text != "&nbsp;") 
                    {
                        // Two more GUID cells; a malformed one throws FormatException and aborts
                        // the whole constructor, so the caller gets no partly filled object.
                        this.ID_MPZ = new Guid(gridRow[35].Text);
                    }
                    if (gridRow[36].Text != "&nbsp;") 
                    {
                        this.ID_WYDRUKU = new Guid(gridRow[36].Text);
                    }
                    // Cell 37 is skipped, so UZASADNIENIE comes from cell 38.
                    if (gridRow[38].Text != "&nbsp;") 
                    {
                        this.UZASADNIENIE = gridRow[38].Text;
                    }
            }
		}
        #endregion    
	}
}
