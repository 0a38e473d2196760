<?xml version="1.0" encoding="utf-8"?>
<!-- The layout read in Viewer Mode (no licence), embedded in CommonResources: the "Graphics" document window that
     holds the native host's graphics view. -->
<GAML>
  <DocumentWindows>
    <SplitPane Name="documentSplitPane" SplitterOrientation="Vertical">
      <TabGroup Name="documentTabGroup" TabStripPlacement="Top">
        <Pane Ref="Graphics" i18n_Text="Graphics" AllowClose="false" />
      </TabGroup>
    </SplitPane>
  </DocumentWindows>
</GAML>
