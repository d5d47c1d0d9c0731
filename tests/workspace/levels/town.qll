<LevelList>
  <name>Town levels</name>
  <excludedDatasets><row>hud</row><row>ai</row></excludedDatasets>
  <levels>
    <row>
      <levelFile>levels/town.dataset</levelFile>
      <levelArtFile>levels/town_art.ma</levelArtFile>
      <AppendExtraDataset>data/contra/qdata/craftpart/craftpart_globaltable.qd</AppendExtraDataset>
    </row>
    <row><levelFile>levels/harbour.dataset</levelFile><generateDataset>false</generateDataset></row>
  </levels>
</LevelList>
