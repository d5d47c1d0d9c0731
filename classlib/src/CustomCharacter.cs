/*
 * Defines the Custom Character project record as a composition of sub-records: three region
 * records, a skin group, two with-hair accessory groups and three plain accessory groups. It has
 * no constructor and no export override, so all of its defaults and rules come from those member
 * types.
 */
using System.Windows.Forms;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Engine;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("Custom Character", "Characters", ".qd", "Custom Character (*.qd)|*.qd", null)]
    class CustomCharacter : RecordQDItem
    {
        CustomCharacterRegion Head = new CustomCharacterRegion();
        CustomCharacterRegion UpperBody = new CustomCharacterRegion();
        CustomCharacterRegion LowerBody = new CustomCharacterRegion();

        CustomCharacterSkinGroup Skin = new CustomCharacterSkinGroup();

        CustomCharacterAccessoryWithHairGroup Hats = new CustomCharacterAccessoryWithHairGroup();
        CustomCharacterAccessoryWithHairGroup FacialHair = new CustomCharacterAccessoryWithHairGroup();

        CustomCharacterAccessoryGroup Glasses = new CustomCharacterAccessoryGroup();
        CustomCharacterAccessoryGroup Cigar = new CustomCharacterAccessoryGroup();
        CustomCharacterAccessoryGroup Necklace = new CustomCharacterAccessoryGroup();

    }
}
