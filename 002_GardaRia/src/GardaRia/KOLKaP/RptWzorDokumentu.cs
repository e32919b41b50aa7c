/*
 * Builds a printable document at print time from the section rows of a data set. Before the group
 * header prints, one rich-text control is added to it for each section row. Each row's content is
 * rewritten so that runs of spaces and tab control words print as non-breaking spaces. A
 * page-break marker in a section's text sets the header's page-break mode and is then removed from
 * the printed text. The data source must be a DsWzoryDokumentow, because the handler casts it
 * without checking.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using GardaRia.KOLKaP.Class;
using GalleLio.KOLKaP.Slowniki.Forms;

namespace GardaRia.KOLKaP
{
    public partial class RptWzorDokumentu : DevExpress.XtraReports.UI.XtraReport
    {
        private bool edycja;
        public bool Edycja
        {
            set { this.edycja = value; }
        }

        public RptWzorDokumentu()
        {
            InitializeComponent();
        }
        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if(((DsWzoryDokumentow)DataSource).RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Count > 0)
            {
                for(int i = 0; i < ((DsWzoryDokumentow)DataSource).RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Count; i++)
                {
                    DataRow DOK = ((DsWzoryDokumentow)DataSource).RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i];

                    XRRichText xrRichText = new XRRichText();
                    xrRichText.Name = DOK["ID_SEKCJI"].ToString();

                    const float DPI = 254F;
                    xrRichText.Dpi = DPI;
                    xrRichText.Location = new Point(0, GroupHeader1.Height);

                    string s = DOK["TRESC"].ToString();
                    // Finds the length of the longest run of spaces, minus one. curr counts each
                    // space that is followed by another space and resets at any other character,
                    // so "a   b" gives maxowe 2.
                    int maxowe = 0;
                    int curr = 0;
                    for (int j = 0; j < s.Length; j++)
                    {
                        if (s[j].ToString() == " ")
                        {
                            if (j + 1 < s.Length && s[j+1] .ToString()== " ")
                            {
                                curr = curr + 1;
                                continue;
                            }
                        }
                        if (curr > maxowe)
                            maxowe = curr;
                        curr = 0;

                    }

                    {
                        // Longer runs are replaced first. Each run of ii+1 spaces becomes a space,
                        // then non-breaking spaces, then a trailing space; for example, four
                        // spaces become " \~\~ " and two spaces become " \~".
                        for (int ii = maxowe; ii > 0; ii--)
                        {
                            string s1 = "";
                            string s2 = "";
                            for (int j = 0; j <= ii; j++)
                            {
                                s1 = s1 + " ";
                                if (j == 0)
                                    s2 = s2 + " \\~";
                                else if (j < ii - 1)
                                    s2 = s2 + "\\~";
                                else 
                                    if (j == ii - 1)
                                        s2 = s2 + " ";


                            }
                            s = s.Replace(s1, s2);
                        }
                        // Each \tab control word becomes six non-breaking spaces, so tab stops are
                        // not used.
                        s = s.Replace("\\tab", "\\~\\~\\~\\~\\~\\~");
                    }

                   


                    xrRichText.Rtf = Rtf.PolskieZnaki(s);
                    // A width of 1585 in tenths of a millimetre fits inside the 1593 left between
                    // the two 254 margins on the 2101-wide page.
                    xrRichText.Size = new Size(1585, 63);
                    GroupHeader1.Controls.Add(xrRichText);
                    // The check reads the plain text. PageBreak is set again for every row, so the
                    // last section row decides the setting.
                    if (xrRichText.Text.IndexOf("#$KONIEC_STRONY$#") > -1)
                        GroupHeader1.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                    else
                        GroupHeader1.PageBreak = PageBreak.None;

                  // The marker is stripped from the RTF after the check so that it does not print.
                  xrRichText.Rtf = xrRichText.Rtf.Replace("#$KONIEC_STRONY$#", "");

                }
            }
        }
    }
}
