<?xml version="1.0" encoding="utf-8"?>
<!-- CommonResources' GAML (read beside CommonResources.dll): creating a .NET command enters it in the
     command dictionary under its ref name ("HelpAbout2", "Reset Panels"), where GAML buttons find it. -->
<GAML>
  <Tabs>
    <DataSource Key="HelpAboutCmd" Type="Syrevex.Apps.Generic.CommonResources.HelpAboutCmd, CommonResources" />
    <DataSource Key="ResetPanelsCmd" Type="Syrevex.Apps.Generic.ADPUtils.ResetPanelsCmd, CommonResources" />
  </Tabs>
</GAML>
