/*
 * Converts loosely typed input and rendered grid rows into typed records. The parameter class
 * turns an identifier into a GUID with a presence flag, two boxed dates into DateTime and a status
 * into text, skipping null, DBNull and "&nbsp;" where it checks them. The row class reads grid
 * cells by fixed position into GUIDs, texts, dates and one decimal, parsing them from the cell
 * text. The outer class holds only these two nested types.
 */
namespace GardaRia.KOLKaP.Class
{
    using System;
    using System.Security.Principal;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI.WebControls;

	public class ZmianaStruktury
	{

		public ZmianaStruktury() 
		{

		}

        #region klasy struktura
        public class ZmianaStrukturyParametry 
        {
            public Guid ID_MPZ;                      
            /// <summary>
            /// Callers must read this flag, since a missing identifier leaves ID_MPZ at Guid.Empty.
            /// </summary>
            public bool ID_MPZ_JEST;                 
            /// <summary>
            /// A skipped date stays at DateTime.MinValue; no flag records whether it was given.
            /// </summary>
            public DateTime DATA_OD;                 
            public DateTime DATA_DO;                 
            public string STATUS;                    
     
            public ZmianaStrukturyParametry(object idMpz, object dataOd, object dataDo, object status) 
            {
                // The same test as for the dates below, but it also treats an empty string as
                // missing; any other text must be a GUID or FormatException is thrown.
                if (idMpz != null 
                    && idMpz != System.DBNull.Value
                    && idMpz.ToString() != "&nbsp;"
                    && idMpz.ToString() != "") 
                {
                    this.ID_MPZ = new Guid(idMpz.ToString());
                    this.ID_MPZ_JEST = true;
                } 
                else 
                {
                    this.ID_MPZ_JEST = false;
                }

                // The dates are cast, not parsed, so the arguments must already be boxed DateTime
                // values; a string such as "2020-01-01" throws InvalidCastException. The "&nbsp;"
                // test therefore guards only against a string marker.
                if (dataOd != null 
                    && dataOd != System.DBNull.Value
                    && dataOd.ToString() != "&nbsp;")
                {
                    this.DATA_OD = (DateTime)dataOd;
                }
                if (dataDo != null 
                    && dataDo != System.DBNull.Value
                    && dataDo.ToString() != "&nbsp;") 
                {
                    this.DATA_DO = (DateTime)dataDo;
                }           
                
                // Only null is skipped here: DBNull becomes an empty string through ToString, and
                // "&nbsp;" is kept as that text.
                if (status != null) 
                {
                    this.STATUS = status.ToString();
                }
            }
        }

        /// <summary>
        /// Unset fields keep Guid.Empty, DateTime.MinValue or null, and WYNAGRODZENIE keeps 0.
        /// </summary>
        public class ZmianaStrukturyRow 
        {
            public Guid ID_WNIOSKU;                 
            public Guid ID_MPZ;                     
            public string WYSYLAJACY;               
            public string IMIE;                     
            public string NAZWISKO;                 
            public string STANOWISKO;               
            public string UMOWA;                     
            public decimal WYNAGRODZENIE;           
            public DateTime DATA_WYSLANIA;           
            public string OPINIA;                   
            public DateTime DATA_OPINII;              
            public DateTime DATA_ODRZUCENIA_OPN;     
            public string AKCEPTACJA_OPINIA;        
            public DateTime DATA_AKCEPTACJI;         
            public DateTime DATA_ODRZUCENIA_AKC;     
            public string OPINIUJACY;               
            public string AKCEPTUJACY;              
            public string KZP;                      
            public string ZARZAD;                   
            public DateTime DATA_OPINII_PZ;          
            public DateTime DATA_ODRZUCENIA_PZ;      
            public string OPINIUJACY_PZ;            
            public string PZ;                       
            public string OPINIA_PZ;                
     
            public ZmianaStrukturyRow() 
            {
            }

            /// <summary>
            /// Reads cells 1 to 24 in order, skipping cell 0; a row with fewer than 25 cells throws
            /// ArgumentOutOfRangeException from the indexer. Any non-marker GUID, amount or date
            /// cell that fails to parse throws FormatException, and no record is built.
            /// </summary>
            public ZmianaStrukturyRow(TableCellCollection gridRow) 
            {
                if (gridRow[1].Text != "&nbsp;") 
                {
                    this.ID_WNIOSKU = new Guid(gridRow[1].Text);
                }
                if (gridRow[2].Text != "&nbsp;") 
                {
                    this.WYSYLAJACY = gridRow[2].Text;
                }
                if (gridRow[3].Text != "&nbsp;") 
                {
                    this.IMIE = gridRow[3].Text;
                }
                if (gridRow[4].Text != "&nbsp;") 
                {
                    this.NAZWISKO = gridRow[4].Text;
                }
                if (gridRow[5].Text != "&nbsp;") 
                {
                    this.STANOWISKO = gridRow[5].Text;
                }
                if (gridRow[6].Text != "&nbsp;") 
                {
                    this.UMOWA = gridRow[6].Text;
                }	
                if (gridRow[7].Text != "&nbsp;") 
                {
                    // There is no MinValue marker here, so a "&nbsp;" cell and a cell reading "0"
                    // both give WYNAGRODZENIE 0, and a missing amount can't be told apart from
                    // zero. Parsing uses the current culture's separators.
                    this.WYNAGRODZENIE = Convert.ToDecimal(gridRow[7].Text);
                }
                if (gridRow[8].Text != "&nbsp;") 
                {
                    this.DATA_WYSLANIA = Convert.ToDateTime(gridRow[8].Text);
                }
                if (gridRow[9].Text != "&nbsp;") 
                {
                    this.OPINIA = gridRow[9].Text;
                }
                if (gridRow[10].Text != "&nbsp;") 
                {
                    this.DATA_OPINII = Convert.ToDateTime(gridRow[10].Text);
                }
                if (gridRow[11].Text != "&nbsp;") 
                {
                    // DATA_OPINII and DATA_ODRZUCENIA_OPN come from separate cells, 10 and 11, so
                    // either, both or neither may be set; an unset one stays at DateTime.MinValue.
                    this.DATA_ODRZUCENIA_OPN = Convert.ToDateTime(gridRow[11].Text);
                }
                if (gridRow[12].Text != "&nbsp;") 
                {
                    this.OPINIUJACY = gridRow[12].Text;
                }
                if (gridRow[13].Text != "&nbsp;") 
                {
                    // Cells 13 to 15 fill the _PZ fields, which sit between OPINIUJACY and
                    // AKCEPTACJA_OPINIA in the row but at the end of the field list, so cell order
                    // and field order differ here.
                    this.DATA_OPINII_PZ = Convert.ToDateTime(gridRow[13].Text);
                }
                if (gridRow[14].Text != "&nbsp;") 
                {
                    this.DATA_ODRZUCENIA_PZ = Convert.ToDateTime(gridRow[14].Text);
                }
                if (gridRow[15].Text != "&nbsp;") 
                {
                    this.OPINIUJACY_PZ = gridRow[15].Text;
                }
                if (gridRow[16].Text != "&nbsp;") 
                {
                    this.AKCEPTACJA_OPINIA = gridRow[16].Text;
                }
                if (gridRow[17].Text != "&nbsp;") 
                {
                    this.DATA_AKCEPTACJI = Convert.ToDateTime(gridRow[17].Text);
                }
                if (gridRow[18].Text != "&nbsp;") 
                {
                    this.DATA_ODRZUCENIA_AKC = Convert.ToDateTime(gridRow[18].Text);
                }
                if (gridRow[19].Text != "&nbsp;") 
                {
                    this.AKCEPTUJACY = gridRow[19].Text;
                }
                if (gridRow[20].Text != "&nbsp;") 
                {
                    this.KZP = gridRow[20].Text;
                }
                if (gridRow[21].Text != "&nbsp;") 
                {
                    this.ZARZAD = gridRow[21].Text;
                }
                if (gridRow[22].Text != "&nbsp;") 
                {
                    // PZ and OPINIA_PZ come from cells 22 and 23, apart from the other _PZ cells,
                    // 13 to 15.
                    this.PZ = gridRow[22].Text;
                }                           
                if (gridRow[23].Text != "&nbsp;") 
                {
                    this.OPINIA_PZ = gridRow[23].Text;
                }
                if (gridRow[24].Text != "&nbsp;") 
                {
                    // The identifier is the last cell read, at index 24.
                    this.ID_MPZ = new Guid(gridRow[24].Text);
                }
            }       
        }
        #endregion

	}
}
