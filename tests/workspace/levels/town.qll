<LevelList>
  <name>Town levels</name>
  <levels>
    <row><levelFile>levels/town.dataset</levelFile></row>
    <row><levelFile>levels/harbour.dataset</levelFile><generateDataset>false</generateDataset></row>
  </levels>
</LevelList>
