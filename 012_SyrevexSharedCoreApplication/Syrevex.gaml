<?xml version="1.0" encoding="utf-8"?>
<!-- The application's stock GAML layout (appSetting "GAML"): its key bindings and the "Graphics" document window
     that holds the native host's graphics view. -->
<GAML>
  <InputBindings>
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.RoutedDeleteCmd, ADPUtils" Gesture="Delete" />
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.TextureScaleUp, ADPUtils" Gesture="Ctrl+Add" />
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.TextureScaleDown, ADPUtils" Gesture="Ctrl+Subtract" />
  </InputBindings>
  <DocumentWindows>
    <SplitPane Name="documentSplitPane" SplitterOrientation="Vertical">
      <TabGroup Name="documentTabGroup" TabStripPlacement="Top">
        <Pane Ref="Graphics" i18n_Text="Graphics" AllowClose="false" />
      </TabGroup>
    </SplitPane>
  </DocumentWindows>
</GAML>
