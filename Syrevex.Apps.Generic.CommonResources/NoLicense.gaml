<?xml version="1.0" encoding="utf-8"?>
<!-- The layout read in Viewer Mode (no licence), embedded in CommonResources: the docked dialog host and custom
     toolbar, and the "Graphics" document window that holds the native host's graphics view. -->
<GAML>
  <!-- Docked beside the document windows: the host of modeless dialogs ("dialog tile") and the custom toolbar (the
       well-known object "CustomToolbar", which the Toolbar elements fill). -->
  <DockLayout>
    <Area Name="dialogArea" Placement="Left" Width="300">
      <Panel Name="dialogPanel">
        <Tile Ref="dialog tile" i18n_Text="Dialog" Closable="false" />
      </Panel>
    </Area>
    <Area Name="toolbarArea" Placement="Right">
      <Panel Name="toolbarPanel">
        <Tile Content="CustomToolbar" i18n_Text="Toolbar" Closable="false" />
      </Panel>
    </Area>
  </DockLayout>
  <DocumentWindows>
    <SplitPane Name="documentSplitPane" SplitterOrientation="Vertical">
      <TabGroup Name="documentTabGroup" TabStripPlacement="Top">
        <Pane Ref="Graphics" i18n_Text="Graphics" AllowClose="false" />
      </TabGroup>
    </SplitPane>
  </DocumentWindows>
</GAML>
