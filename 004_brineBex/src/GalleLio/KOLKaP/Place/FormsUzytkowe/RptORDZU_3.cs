/*
 * Loads the ORD-ZU attachment rows for one declaration into the report's dataset, then fills the
 * header labels from them just before printing. PassParameters runs a stored procedure once per
 * report instance, filling the RAP_US_ZALACZNIK table that the designer bound as DataSource, so it
 * must run before BeforePrint for anything to show. PrzypiszDane then walks those rows and routes
 * each value by its NUMER to the label named "lbl" plus that number, with special formatting for
 * numbers 1, 2, 5 and 11.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Place.Forms;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    public partial class RptORDZU_3 : DevExpress.XtraReports.UI.XtraReport, IRaportPodraport
    {
        /// <summary>
        /// Backing field for Rodzic; nothing in this class reads it.
        /// </summary>
        private XtraReport rodzic;
        /// <summary>
        /// Stays true until the first PassParameters call, so later calls skip the query and keep
        /// the loaded rows.
        /// </summary>
        bool niePobralemDanych = true;
        Guid idDeklaracji = Guid.Empty;
        /// <summary>
        /// Left as Guid.Empty when the query returns no rows or the first row's ID_ZALACZNIKA is
        /// null.
        /// </summary>
        Guid idZalacznika = Guid.Empty;

        public RptORDZU_3()
        {
            InitializeComponent();
        }

        #region HELPERS

        #region PRZYPISANIE DANYCH

        public XtraReport Rodzic { get => rodzic; set => rodzic = value; }

        /// <summary>
        /// Only the first call has any effect, so a different id passed later is ignored;
        /// connString is converted with ToString, so it must be a non-null object holding the
        /// connection string.
        /// </summary>
        public void PassParameters(Guid id, object connString)
        {
            if (this.niePobralemDanych)
            {
                this.idDeklaracji = id;

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.[RAP_US_ZALACZNIK]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_DEKLARACJI", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_RODZAJ", SqlDbType.VarChar, 10),
                    }
                );
                // Clears earlier rows so the table holds only this declaration's results.
                dsPity.RAP_US_ZALACZNIK.Rows.Clear();
                cmd.Connection = new SqlConnection(connString.ToString());
                cmd.Parameters["@P_ID_DEKLARACJI"].Value = id;
                cmd.Parameters["@P_RODZAJ"].Value = "ORDZU";
                Data.GetTable(cmd, dsPity.RAP_US_ZALACZNIK);
                // Checks the row count first because indexing row 0 of an empty table would throw.
                if (dsPity.RAP_US_ZALACZNIK.Rows.Count > 0 && !(dsPity.RAP_US_ZALACZNIK[0].IsID_ZALACZNIKANull()))
                {
                    this.idZalacznika = dsPity.RAP_US_ZALACZNIK[0].ID_ZALACZNIKA;
                }

                this.niePobralemDanych = false;
            }
        }

        private void RptORDZU_3_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PrzypiszDane();
        }


        /// <summary>
        /// Reads the rows through DataSource rather than the field; the designer set both to the
        /// same dsPity instance.
        /// </summary>
        private void PrzypiszDane()
        {
            if (((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows.Count > 0)
            {
                int numer;

                for (int i = 0; i < ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows.Count; i++)
                {
                    // Rows with a null NUMER are skipped and set no label.
                    if (((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["NUMER"] != DBNull.Value)
                    {
                        numer = Convert.ToInt32(((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["NUMER"]);

                        if (numer == 1)
                        {
                            string wartosc = ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["WARTOSC"].ToString().Replace("-", "");
                            ((XRLabel)GroupHeader.Controls["lbl" + numer.ToString()]).Text = Class.Pit.WstawSpacje(wartosc);

                            // By length after dashes are removed, an 11-character value shows
                            // lineNip and hides linePesel, and a 10-character value does the
                            // reverse; any other length leaves both lines as they were, hidden by
                            // default.
                            if (wartosc.Length == 11)
                            {
                                this.linePesel.Visible = false;
                                this.lineNip.Visible = true;
                            }
                            else if (wartosc.Length == 10)
                            {
                                this.linePesel.Visible = true;
                                this.lineNip.Visible = false;
                            }
                        }
                        else if (numer == 2)
                        {
                            // Same handling as number 1, but it writes lbl2 and toggles linePesel2
                            // and lineNip2.
                            string wartosc = ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["WARTOSC"].ToString().Replace("-", "");
                            ((XRLabel)GroupHeader.Controls["lbl" + numer.ToString()]).Text = Class.Pit.WstawSpacje(wartosc);

                            if (wartosc.Length == 11)
                            {
                                this.linePesel2.Visible = false;
                                this.lineNip2.Visible = true;
                            }
                            else if (wartosc.Length == 10)
                            {
                                this.linePesel2.Visible = true;
                                this.lineNip2.Visible = false;
                            }
                        }
                        else if (numer == 11)
                        {
                            string wartosc = ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["WARTOSC"].ToString();

                            wartosc = wartosc.Replace("-", "");
                            // Only an 8-character value is shown: "12345678" becomes "12-345678"
                            // and then "12-34-5678", because the second Insert counts the first
                            // dash. Any other length leaves lbl11 unchanged.
                            if (wartosc.Length == 8)
                            {
                                wartosc = wartosc.Insert(2, "-").Insert(5, "-");
                                ((XRLabel)GroupHeader.Controls["lbl" + numer.ToString()]).Text = wartosc;
                            }
                        }
                        else
                        {
                            try
                            {
                                // Number 5 shrinks its font before the text is set: 31 to 100
                                // characters give 7 points, and longer values scale down, for
                                // example 200 characters give 7 × 100 / 200 = 3.5 points. Values
                                // of 30 characters or fewer keep the designer font.
                                if (numer == 5)
                                {
                                    try
                                    {
                                        int dlugoscStringa = ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["WARTOSC"].ToString().Length;
                                        if (dlugoscStringa > 30 && dlugoscStringa <= 100)
                                        {
                                            ((XRLabel)GroupHeader.Controls["lbl" + numer.ToString()]).Font = new System.Drawing.Font("Courier New", 7f);
                                        }
                                        else if (dlugoscStringa > 100)
                                        {
                                            ((XRLabel)GroupHeader.Controls["lbl" + numer.ToString()]).Font = new System.Drawing.Font("Courier New", 7f * (100f / ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["WARTOSC"].ToString().Length));
                                        }

                                    }
                                    catch (Exception blad)
                                    {
                                        throw new Exception("Błąd podczas zmniejszania wielkości liter dla pola: " + numer.ToString(), blad);
                                    }

                                }
                                ((XRLabel)GroupHeader.Controls["lbl" + numer.ToString()]).Text = ((DsPity)this.DataSource).RAP_US_ZALACZNIK.Rows[i]["WARTOSC"].ToString();
                            }
                            catch (Exception blad)
                            {
                                // Any failure in this branch, including the font error thrown
                                // above, is rethrown with the original exception as the inner
                                // exception.
                                throw new Exception("Błąd podczas przetwarzania załącznika ORD-ZU", blad);
                            }



                        }
                    }

                }
            }
        }

        #endregion PRZYPISANIE DANYCH

        #endregion HELPERS
    }
}
