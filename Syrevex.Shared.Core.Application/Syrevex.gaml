<?xml version="1.0" encoding="utf-8"?>
<!-- The application's stock GAML layout (appSetting "GAML"): its key bindings, its ribbon, the docked dialog host and
     custom toolbar, and the "Graphics" document window that holds the native host's graphics view. -->
<GAML>
  <InputBindings>
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.RoutedDeleteCmd, ADPUtils" Gesture="Delete" />
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.TextureScaleUp, ADPUtils" Gesture="Ctrl+Add" />
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.TextureScaleDown, ADPUtils" Gesture="Ctrl+Subtract" />
  </InputBindings>
  <Tabs>
    <!-- Creating a .NET command enters it in the command dictionary under its ref name ("Customize"). -->
    <DataSource Key="CustomizeCmd" Type="Syrevex.Customizer.CustomizeCmd, Syrevex.Customizer" />
    <DataSource Key="VoiceCommands" Service="Syrevex.VoiceCommands.IVoiceCommandsService, Syrevex.VoiceCommands" />
    <Tab Name="Tools" i18n_Text="Tools">
      <Group Name="Options" i18n_Text="Options">
        <Button Ref="Customize" Size="Large" />
        <Toggle Name="VoiceCommands" i18n_Text="Voice Commands" Checked="@VoiceCommands.Value" />
      </Group>
    </Tab>
  </Tabs>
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
