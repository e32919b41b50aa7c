/*
 * Renders each row of RAP_WZOR_DOKUMENTU_SEKCJE as one rich-text control in the single detail
 * band. Detail_BeforePrint runs once per row and builds that control from the row's TRESC. It can
 * also rewrite spaces, tabs and Polish letters through Rtf.PolskieZnaki, and it turns a page-break
 * marker into a band page break. When Edycja is set before the document is built, rows whose
 * EDYCJA is "T" become clickable in preview. A click lets the user edit the row's RTF, stores it
 * back in the data set and rebuilds the document.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using GalleLio.KOLKaP.Slowniki.Class;
using System;
using System.ComponentModel;
using System.Drawing;


namespace GalleLio.KOLKaP.Slowniki.FormsUzytkowe
{
    /// <summary>
    /// Raport: WzorDokumentu
    /// </summary>
    public partial class RptWzorDokumentu : CustomReport
    {
        /// <summary>
        /// Only written through Edycja and only read in Detail_BeforePrint, so it has to be set
        /// before the document is created to take effect.
        /// </summary>
        private bool edycja = false;
        private Forms.FormRapWzorDokumentuEdycja frmRapSzczegoly;

        /// <summary>
        /// Włączenie dodotkowej edycji raportu
        /// </summary>
        public bool Edycja { set { edycja = value; } }

        private bool zamianaSpacjiIPolskichZnakow = false;

        /// <summary>
        /// Właściwość ZamianaSpacjiIPolskichZnakow
        /// </summary>
        public bool ZamianaSpacjiIPolskichZnakow
        {
            get { return zamianaSpacjiIPolskichZnakow; }
            set { zamianaSpacjiIPolskichZnakow = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RptWzorDokumentu()
        {
            InitializeComponent();
        }


        private void Detail_BeforePrint(object sender, CancelEventArgs e)
        {
            // With an empty table nothing is built, so the row lookups below never index past the
            // rows.
            if ((this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Count > 0)
            {
                DevExpress.XtraReports.UI.XRRichText rtTresc = new DevExpress.XtraReports.UI.XRRichText();
                // The control name carries the section id so rtTresc_PreviewMouseDown can find the
                // row again, which requires the id to be a Guid string.
                rtTresc.Name = (this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows[CurrentRowIndex]["ID_SEKCJI"].ToString();
                rtTresc.Dpi = 254;
                rtTresc.Location = new Point(0, 0);
                // The raw content stays as it is unless the replacement block below overwrites it.
                rtTresc.Rtf = (this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows[CurrentRowIndex]["TRESC"].ToString();
                rtTresc.Size = new Size(1585, 63);

                String rtf = (this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows[CurrentRowIndex]["TRESC"].ToString();
                if (edycja)
                {
                    if ((this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows[CurrentRowIndex]["EDYCJA"].ToString() == "T")
                    {
                        // Only sections flagged "T" get the click handler, plus a border and blue
                        // background that mark them as editable in preview.
                        rtTresc.PreviewMouseDown += rtTresc_PreviewMouseDown;
                        rtTresc.Borders = DevExpress.XtraPrinting.BorderSide.All;
                        rtTresc.BackColor = Color.LightBlue;
                    }
                }
                else
                {
                    if ((this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows[CurrentRowIndex]["EDYCJA"].ToString() == "T")
                    {
                        rtTresc.PreviewMouseDown -= rtTresc_PreviewMouseDown;
                        rtTresc.Borders = DevExpress.XtraPrinting.BorderSide.None;
                        rtTresc.BackColor = Color.Transparent;
                    }
                }

                #region ZamianaSpacjiIPolskichZnakow

                if (ZamianaSpacjiIPolskichZnakow)
                {
                    // Finds the longest run of spaces; the counter counts only spaces followed by
                    // another space, so a run of 4 spaces gives maxSpacji 3.
                    int maxSpacji = 0;
                    int aktualnaIloscSpacjiObok = 0;
                    for (int j = 0; j < rtf.Length; j++)
                    {
                        if (rtf[j].ToString() == " ")
                        {
                            if (j + 1 < rtf.Length && rtf[j + 1].ToString() == " ")
                            {
                                aktualnaIloscSpacjiObok++;
                                continue;
                            }
                        }
                        if (aktualnaIloscSpacjiObok > maxSpacji)
                        {
                            maxSpacji = aktualnaIloscSpacjiObok;
                        }
                        aktualnaIloscSpacjiObok = 0;
                    }

                    // Longest runs go first, so a shorter pattern cannot split a long run before
                    // it is matched. Each pass replaces i+1 spaces; for example, i=3 turns 4
                    // spaces into " \~\~ " and i=1 turns 2 spaces into " \~".
                    for (int i = maxSpacji; i > 0; i--)
                    {
                        String iDoZastapienia = "";
                        String iTekst = "";
                        for (int j = 0; j <= i; j++)
                        {
                            iDoZastapienia += " ";
                            if (j == 0)
                            {
                                iTekst += " \\~";
                            }
                            else if (j < i - 1)
                            {
                                iTekst += "\\~";
                            }
                            else if (j == i - 1)
                            {
                                iTekst += " ";
                            }
                        }
                        rtf = rtf.Replace(iDoZastapienia, iTekst);
                    }
                    // Each tab control word becomes six non-breaking spaces.
                    rtf = rtf.Replace(@"\tab", "\\~\\~\\~\\~\\~\\~");

                    // Polish letters are swapped for RTF hex escapes only after the spacing
                    // rewrite.
                    rtTresc.Rtf = Rtf.PolskieZnaki(rtf);
                    rtTresc.Size = new Size(1585, 63);
                }

                #endregion

                // The same Detail band is reused for every row, so the previous row's control is
                // removed before this one is added.
                Detail.Controls.Clear();
                Detail.Controls.Add(rtTresc);

                // A marker in the section text forces a page break after this row's band; the
                // marker is then stripped from the RTF so it does not print.
                if (rtTresc.Text.Contains("#$KONIEC_STRONY$#"))
                {
                    Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
                }
                else
                {
                    Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                }

                rtTresc.Rtf = rtTresc.Rtf.Replace("#$KONIEC_STRONY$#", "");
            }
        }

        private void rtTresc_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new GalleLio.KOLKaP.Slowniki.Forms.FormRapWzorDokumentuEdycja();
            // The row is found by primary key from the Guid in the clicked control's name, and its
            // TRESC is loaded into the edit dialog.
            frmRapSzczegoly.Edytuj((this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Find(new Guid((sender as DevExpress.XtraReports.UI.XRRichText).Name))["TRESC"].ToString());
            frmRapSzczegoly.ShowDialog();
            if (frmRapSzczegoly.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                (this.DataSource as Forms.DsWzoryDokumentow).RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Find(new Guid((sender as DevExpress.XtraReports.UI.XRRichText).Name))["TRESC"] = frmRapSzczegoly.RTF;
                // Rebuilding reruns Detail_BeforePrint for every row, so the edited text appears
                // in the preview.
                CreateDocument();
            }
        }
    }
}
