<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/">
    <html>
      <head><title>Odeslaná pošta</title></head>
      <body>
        <h1>Odeslaná pošta</h1>
        <table border="1">
          <tr><th>id</th><th>E-mail</th><th>Věc</th><th>Soubor s přílohou</th><th>Datum vytvoření</th><th>Datum odeslání</th></tr>
          <xsl:for-each select="*/Odeslane">
            <tr>
              <td><xsl:value-of select="id"/></td>
              <td><xsl:value-of select="adresa"/></td>
              <td><xsl:value-of select="vec"/></td>
              <td><xsl:value-of select="priloha"/></td>
              <td><xsl:value-of select="vytvoreno"/></td>
              <td><xsl:value-of select="odeslano"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
