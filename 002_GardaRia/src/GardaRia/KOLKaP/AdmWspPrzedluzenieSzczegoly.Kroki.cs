/*
 * Runs the steps of a contract-extension request by setting parameters on the shared
 * cmdAKPrzedluzenieBatch command and executing it. The operation code differs per step. Accept and
 * reject first copy the three opinions into the command, and accept also builds an addressee XML.
 * Every step goes through WykonajKrok, which reads the request and company from the session, shows
 * any failure in lblError and returns false. UstawDoPrzegladaj only locks the form.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Kroki ścieżki wniosku o przedłużenie umowy (AK_PRZEDLUZENIE_UMOWY_BATCH z P_OPERACJA): akceptacja z opiniami
    /// i adresatami PZ/ZA, odrzucenie, wyjątek (zmiana struktury firmy), wydrukowana, podpisana, anulowana; oraz
    /// blokada pól do przeglądania, po której UstawPrzyciski włącza to, co dany etap i rola mogą zmienić.
    /// </summary>
    public partial class AdmWspPrzedluzenieSzczegoly
    {
        private void UstawDoPrzegladaj()
        {
            // Disabling and hiding btnZapisz both blocks saving and removes the button from the
            // page.
            btnZapisz.Enabled = false;
            btnZapisz.Visible = false;
            btnUsun.Visible = false;
            btnUmowa.Visible = false;
            btnJednostka.Visible = false;
            btnStanowisko.Visible = false;
            btnEtat.Visible = false;

            tbUmowaNew.Enabled = false;
            tbJednostkaNew.Enabled = false;
            tbStanowiskoNew.Enabled = false;
            tbEtatNew.Enabled = false;
            tbKwotaNew.Enabled = false;
            tbDataRozpoczecia.Enabled = false;
            ddlOkresyUmow.Enabled = false;
            ddlOkresy.Enabled = false;
            tbLimitTelefonNew.Enabled = false;
            tbLimitTelefonModemNew.Enabled = false;
            tbLimitKilometrowNew.Enabled = false;
            // The opinion and justification boxes become ReadOnly instead of disabled, so their
            // text stays readable and selectable.
            tbUzasadnienie.ReadOnly = true;
            tbOpiniaPrawnika.ReadOnly = true;
            tbOpiniaAP.ReadOnly = true;
            tbOpiniaPZ.ReadOnly = true;
            tbOpiniaZA.ReadOnly = true;
            // Hidden through CSS rather than Visible = false, so the button is still rendered and
            // client script can find or show it.
            btnDodajPochodne.Style["display"] = "none";
        }

        /// <summary>
        /// Wykonuje krok na wniosku z sesji; parametry ustawione przez wcześniejsze wywołania zostają w poleceniu.
        /// </summary>
        private bool WykonajKrok(string operacja)
        {
            // Without the request row in the session there is no ID_PRZEDLUZENIA, so the step
            // stops before touching the command.
            if (Session["WSP_PU_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru sesji WSP_PU_ROW (" + operacja + ")");
                return false;
            }
            try
            {
                // A wrong object type under WSP_PU_ROW, or a missing ID_FIRMY being unboxed to
                // Guid, throws here and is reported through the catch below.
                Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                cmdAKPrzedluzenieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdAKPrzedluzenieBatch.Parameters["@P_OPERACJA"].Value = operacja;
                cmdAKPrzedluzenieBatch.Parameters["@P_ID_PRZEDLUZENIA"].Value = row.ID_PRZEDLUZENIA;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (" + operacja + "): " + ex.Message);
                return false;
            }
            string blad = "";
            // The helper writes its error text into blad, and that text is what the user sees.
            if (!Data.WykonajCommand(cmdAKPrzedluzenieBatch, ref blad))
            {
                lblError.Text = Wspolne.FormatJQueryError(blad);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the three opinion boxes into the command. Only accept and reject call this, so
        /// the other steps send whatever values these parameters already hold.
        /// </summary>
        private void UstawOpinie()
        {
            cmdAKPrzedluzenieBatch.Parameters["@P_OPINIA_ZA"].Value = tbOpiniaZA.Text;
            cmdAKPrzedluzenieBatch.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
            cmdAKPrzedluzenieBatch.Parameters["@P_OPINIA_AP"].Value = tbOpiniaAP.Text;
        }

        /// <summary>
        /// Adresaci zaznaczeni na liście (PZ przed ZA) jako XML DS/ADRESACI dla procedury, która kolejkuje do nich mail.
        /// </summary>
        private bool Akceptuj()
        {
            UstawOpinie();
            // Both parameters are reset to DBNull on each call, so addressees from an earlier
            // accept are not sent again when nothing is selected now.
            cmdAKPrzedluzenieBatch.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value;
            cmdAKPrzedluzenieBatch.Parameters["@P_DO_PZ_ZA"].Value = DBNull.Value;
            CheckBoxList cbl = null;
            // PZ comes first: if both lists are visible with selections, only the PZ list is sent,
            // and P_DO_PZ_ZA is "PZ".
            if (cblPZ.Visible && cblPZ.SelectedItem != null)
            {
                cmdAKPrzedluzenieBatch.Parameters["@P_DO_PZ_ZA"].Value = "PZ";
                cbl = cblPZ;
            }
            else if (cblZarz.Visible && cblZarz.SelectedItem != null)
            {
                cmdAKPrzedluzenieBatch.Parameters["@P_DO_PZ_ZA"].Value = "ZA";
                cbl = cblZarz;
            }
            if (cbl != null)
            {
                DataSet ds = new DataSet("DS");
                DataTable dt = ds.Tables.Add("ADRESACI");
                dt.Columns.Add("ID_UZYTKOWNIKA", typeof(Guid));
                dt.Columns.Add("EMAIL", typeof(string));
                // Each selected item with a non-empty Value becomes one ADRESACI row. The Value
                // must be a Guid string. GetXml then gives DS/ADRESACI elements, each with
                // ID_UZYTKOWNIKA and EMAIL children.
                foreach (ListItem li in cbl.Items)
                {
                    // The e-mail is the item text with the small tags removed and trimmed, so
                    // "<small> x </small>" becomes "x".
                    if (li.Selected && !String.IsNullOrEmpty(li.Value))
                        dt.Rows.Add(new Guid(li.Value), li.Text.Replace("<small>", "").Replace("</small>", "").Trim());
                }
                cmdAKPrzedluzenieBatch.Parameters["@P_ADRESACI_XML"].Value = ds.GetXml();
            }
            return WykonajKrok("AKC");
        }

        private bool Odrzuc()
        {
            UstawOpinie();
            // Reject sends the current opinions with the ODRZUC_OST code.
            return WykonajKrok("ODRZUC_OST");
        }

        private bool Wyjatek()
        {
            // This and the steps below set no opinions or addressees, only the operation code.
            return WykonajKrok("WYJATEK");
        }

        private bool Wydrukowana()
        {
            return WykonajKrok("WYDRUKOWANA");
        }

        private bool Podpisana()
        {
            return WykonajKrok("PODPISANA");
        }

        private bool Anulowana()
        {
            return WykonajKrok("ANULOWANA");
        }
    }
}
