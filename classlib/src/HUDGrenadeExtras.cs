/*
 * Declares two small HUD extras records stored as .qui files, the kind of file that EquipmentHUD's
 * ExtraQuickData filter accepts. Each record holds icon textures for one equipment kind.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("HUDGrenadeExtras", "Equipment", ".qui",
      "HUDGrenadeExtras (*.qui)|*.qui")]
    public class HUDGrenadeExtras : RecordQDItem
    {
        TextureReferenceQDItem PayloadTexture = new TextureReferenceQDItem();
        TextureReferenceQDItem GrenadeTexture = new TextureReferenceQDItem();

        public HUDGrenadeExtras()
        {
            PayloadTexture.Description = "Payload icon for this grenade type.";
            GrenadeTexture.Description = "Grenade icon for this grenade type.";
}
    }

    /// <summary>
    /// Uses the same .qui extension and Equipment category as the grenade extras, with a single
    /// texture for the deployable pickup icon.
    /// </summary>
    [Project("HUDDeployablePickupExtras", "Equipment", ".qui",
      "HUDDeployablePickupExtras (*.qui)|*.qui")]
    public class HUDDeployablePickupExtras : RecordQDItem
    {
        TextureReferenceQDItem DeployablePickupTexture = new TextureReferenceQDItem();

        public HUDDeployablePickupExtras()
        {
            DeployablePickupTexture.Description = "Payload icon for this Deployable Pickup.";
        }
    }
}
