<?xml version="1.0" encoding="utf-8"?>
<!-- Flattens a serialized ServiceArrayResponse for COM callers: the status as errorCode/errorDesc, then one
     element per returned object (named after its xsi:type) holding its fields as plain child elements. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template match="/*">
    <ServiceArrayResponse>
      <errorCode><xsl:value-of select="*[local-name()='status']/*[local-name()='errorCode']"/></errorCode>
      <errorDesc><xsl:value-of select="*[local-name()='status']/*[local-name()='errorDesc']"/></errorDesc>
      <xsl:for-each select="*[local-name()='response'][*]">
        <xsl:variable name="typ">
          <xsl:choose>
            <xsl:when test="contains(@xsi:type, ':')"><xsl:value-of select="substring-after(@xsi:type, ':')"/></xsl:when>
            <xsl:otherwise><xsl:value-of select="@xsi:type"/></xsl:otherwise>
          </xsl:choose>
        </xsl:variable>
        <xsl:element name="{$typ}">
          <xsl:for-each select="*">
            <xsl:element name="{local-name()}"><xsl:value-of select="."/></xsl:element>
          </xsl:for-each>
        </xsl:element>
      </xsl:for-each>
    </ServiceArrayResponse>
  </xsl:template>
</xsl:stylesheet>
