<?xml version="1.0" encoding="utf-8"?>
<!-- Paski listy płac (dokument lista_plac_paski, który buduje ListaPlacPaskiDokumentXml) jako HTML strony ListyPlacPaskiWydruk2;
     lista podpisana ma w korzeniu element PodpisEDok. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" omit-xml-declaration="yes" encoding="utf-8" />
  <xsl:decimal-format name="pl" decimal-separator="," grouping-separator=" " />

  <xsl:template name="kwota">
    <xsl:param name="w" />
    <xsl:if test="string($w) != ''"><xsl:value-of select="format-number($w, '# ##0,00', 'pl')" /></xsl:if>
  </xsl:template>

  <xsl:template match="/lista_plac_paski">
    <div class="listaPlac">
      <h2>Lista płac <xsl:value-of select="nazwa" /></h2>
      <xsl:apply-templates select="PodpisEDok" />
      <xsl:apply-templates select="paski/pasek" />
      <xsl:apply-templates select="paski_podsumowanie" />
    </div>
  </xsl:template>

  <xsl:template match="PodpisEDok">
    <p class="podpis">Podpisał: <xsl:value-of select="@Podpisal" />, <xsl:value-of select="@Data" /> (<xsl:value-of select="@Rodzaj" />)</p>
  </xsl:template>

  <xsl:template match="pasek">
    <table class="pasek" border="1" cellspacing="0" cellpadding="2">
      <tr>
        <td colspan="2">
          Nr <xsl:value-of select="naglowek/nr_prac" />:
          <b><xsl:value-of select="naglowek/pracownik/nazwisko" /><xsl:text> </xsl:text><xsl:value-of select="naglowek/pracownik/imie" /></b>,
          <xsl:value-of select="naglowek/nazwa_jednostki" />;
          płaca zasadnicza: <xsl:call-template name="kwota"><xsl:with-param name="w" select="naglowek/placa_zasadnicza" /></xsl:call-template>;
          koszty: <xsl:value-of select="naglowek/koszty/miesiac" />/<xsl:value-of select="naglowek/koszty/rok" />,
          ZUS: <xsl:value-of select="naglowek/zus/miesiac" />/<xsl:value-of select="naglowek/zus/rok" />
        </td>
      </tr>
      <xsl:for-each select="pozycje/pozycja">
        <tr>
          <td><b><xsl:value-of select="nazwa_grupy" /></b></td>
          <td align="right"><b><xsl:call-template name="kwota"><xsl:with-param name="w" select="razem" /></xsl:call-template></b></td>
        </tr>
        <xsl:for-each select="skladniki/skladnik">
          <tr>
            <td><xsl:value-of select="nazwa_skladnika" /></td>
            <td align="right"><xsl:call-template name="kwota"><xsl:with-param name="w" select="wartosc_skladnika" /></xsl:call-template></td>
          </tr>
        </xsl:for-each>
      </xsl:for-each>
      <tr>
        <td colspan="2">
          Gotówka: <xsl:call-template name="kwota"><xsl:with-param name="w" select="wyplata/gotowka" /></xsl:call-template>;
          przelew: <xsl:call-template name="kwota"><xsl:with-param name="w" select="wyplata/przelew" /></xsl:call-template>
          <xsl:if test="wyplata/rachunek != ''"> na rachunek <xsl:value-of select="wyplata/rachunek" /></xsl:if>
        </td>
      </tr>
      <tr>
        <td colspan="2">
          Podstawa podatku: <xsl:call-template name="kwota"><xsl:with-param name="w" select="dane_dodatkowe/podstawa_podatku" /></xsl:call-template>;
          koszty uzyskania: <xsl:call-template name="kwota"><xsl:with-param name="w" select="dane_dodatkowe/koszty_uzyskania" /></xsl:call-template>;
          NIP płatnika: <xsl:value-of select="dane_dodatkowe/platnik_nip" />;
          PESEL: <xsl:value-of select="dane_dodatkowe/pracownik_pesel" />;
          NFZ: <xsl:value-of select="dane_dodatkowe/oddzial_nfz" />
        </td>
      </tr>
    </table>
    <br />
  </xsl:template>

  <xsl:template match="paski_podsumowanie">
    <table class="podsumowanie" border="1" cellspacing="0" cellpadding="2">
      <tr><td colspan="2"><b>Podsumowanie listy</b>
        (koszty: <xsl:value-of select="naglowek_podsumowania/naglowek_podsumowania_koszty/miesiac" />/<xsl:value-of select="naglowek_podsumowania/naglowek_podsumowania_koszty/rok" />,
        ZUS: <xsl:value-of select="naglowek_podsumowania/naglowek_podsumowania_zus/miesiac" />/<xsl:value-of select="naglowek_podsumowania/naglowek_podsumowania_zus/rok" />,
        podatek: <xsl:value-of select="naglowek_podsumowania/naglowek_podsumowania_podatek/miesiac" />/<xsl:value-of select="naglowek_podsumowania/naglowek_podsumowania_podatek/rok" />)</td></tr>
      <xsl:for-each select="pozycje_podsumowania/pozycja_podsumowania">
        <tr>
          <td><b><xsl:value-of select="nazwa_grupy_podsumowania" /></b></td>
          <td align="right"><b><xsl:call-template name="kwota"><xsl:with-param name="w" select="razem_podsumowania" /></xsl:call-template></b></td>
        </tr>
        <xsl:for-each select="skladniki_podsumowania/skladnik_podsumowania">
          <tr>
            <td><xsl:value-of select="nazwa_skladnika_podsumowania" /></td>
            <td align="right"><xsl:call-template name="kwota"><xsl:with-param name="w" select="wartosc_skladnika_podsumowania" /></xsl:call-template></td>
          </tr>
        </xsl:for-each>
      </xsl:for-each>
      <tr>
        <td colspan="2">
          Gotówka: <xsl:call-template name="kwota"><xsl:with-param name="w" select="wyplata_podsumowania/gotowka" /></xsl:call-template>;
          przelew: <xsl:call-template name="kwota"><xsl:with-param name="w" select="wyplata_podsumowania/przelew" /></xsl:call-template>
          (słownie: <xsl:value-of select="przelew_slownie" />)
        </td>
      </tr>
    </table>
  </xsl:template>
</xsl:stylesheet>
