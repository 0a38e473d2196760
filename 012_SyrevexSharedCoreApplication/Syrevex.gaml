<?xml version="1.0" encoding="utf-8"?>
<!-- The application's stock GAML layout (appSetting "GAML"): its key bindings. -->
<GAML>
  <InputBindings>
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.RoutedDeleteCmd, ADPUtils" Gesture="Delete" />
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.TextureScaleUp, ADPUtils" Gesture="Ctrl+Add" />
    <KeyBinding Cmd="Syrevex.Apps.Generic.ADPUtils.TextureScaleDown, ADPUtils" Gesture="Ctrl+Subtract" />
  </InputBindings>
</GAML>
