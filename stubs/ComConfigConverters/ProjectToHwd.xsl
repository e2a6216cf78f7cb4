<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the transformations of the Control Builder extension (CreateSCPhwd.xsl, CreateFIGhwd.xsl) by which
     ComConfig (044 through 091) turns the checked XML into the hardware description file (SCP.hwd, FIG.hwd): a root HWD
     holding the project's tables as they are, which HWDUnitCRC then stamps. The build copies it under both names into
     bin/CBExtension. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/Project">
    <HWD><xsl:copy-of select="Table" /></HWD>
  </xsl:template>
</xsl:stylesheet>
