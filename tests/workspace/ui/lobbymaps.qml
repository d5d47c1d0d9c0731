<LobbyMapList>
  <mapList>
    <row><levelName>Docks</levelName><backGroundTexture>textures/lobby/docks_bg.tga</backGroundTexture><buttonTexture>textures/lobby/docks_button.tga</buttonTexture></row>
    <row><levelName>Mill</levelName><backGroundTexture>textures/lobby/mill_bg.tga</backGroundTexture></row>
  </mapList>
</LobbyMapList>
