/*
 * Defines the CustomWeapon project record: a GameText pointer for the name plus eleven references,
 * one per craft part type, from chassis through payload. The constructor sets HideChildData on
 * every part reference and limits the record's dataset inclusion to DatasetMode.MaximumOnly. At
 * export, each of the eleven references is checked in turn. An empty reference raises a warning
 * that names that part and points at its field. The checks only warn, so the base export still
 * runs when parts are missing.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using sharedqdlib;

/*
 *	CustomWeapon
 */
namespace classlib
{
    [Project("CustomWeapon", "CustomWeapon", ".qd", "CustomWeapon (*.qd)|*.qd", null)]
    public class CustomWeapon : RecordQDItem
    {
        /// <summary>
        /// A pointer restricted to GameText records. It is not checked on export, so a weapon with
        /// no name produces no warning.
        /// </summary>
        PointerQDItem WeaponName = new PointerQDItem(typeof(sharedqdlib.GameText));
        QuickdataReferenceQDItem Chassis = new QuickdataReferenceQDItem(typeof(CraftPartChassis));
        QuickdataReferenceQDItem Barrel = new QuickdataReferenceQDItem(typeof(CraftPartBarrel));
        QuickdataReferenceQDItem Scope = new QuickdataReferenceQDItem(typeof(CraftPartScope));
        QuickdataReferenceQDItem Stock = new QuickdataReferenceQDItem(typeof(CraftPartStock));
        QuickdataReferenceQDItem Magazine = new QuickdataReferenceQDItem(typeof(CraftPartMagazine));
        QuickdataReferenceQDItem Trigger = new QuickdataReferenceQDItem(typeof(CraftPartTrigger));
        QuickdataReferenceQDItem Propulsion = new QuickdataReferenceQDItem(typeof(CraftPartPropulsion));
        QuickdataReferenceQDItem Shell = new QuickdataReferenceQDItem(typeof(CraftPartShell));
        QuickdataReferenceQDItem Detonator = new QuickdataReferenceQDItem(typeof(CraftPartDetonator));

        /// <summary>
        /// These last two parts are checked on export the same way as the other nine.
        /// </summary>
        QuickdataReferenceQDItem Dispersal = new QuickdataReferenceQDItem(typeof(CraftPartDispersal));
        QuickdataReferenceQDItem Payload = new QuickdataReferenceQDItem(typeof(CraftPartPayload));

        public CustomWeapon()
        {
            // Every part reference gets the same flag. A new part field needs its own line here as
            // well as its own check in ExportBinaryData.
            Chassis.HideChildData = true;
            Barrel.HideChildData = true;
            Scope.HideChildData = true;
            Stock.HideChildData = true;
            Magazine.HideChildData = true;
            Trigger.HideChildData = true;
            Propulsion.HideChildData = true;
            Shell.HideChildData = true;
            Detonator.HideChildData = true;
            Dispersal.HideChildData = true;
            Payload.HideChildData = true;

            IncludeInDataset = DatasetMode.MaximumOnly;
        }

        /// <summary>
        /// Runs the eleven presence checks in field order. A weapon missing both Scope and Payload
        /// therefore reports Scope Required before Payload Required. Each warning is sent as
        /// EventKind.Warning rather than Error, and nothing returns early.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (Chassis.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Chassis Required", Chassis.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Barrel.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Barrel Required", Barrel.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Scope.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Scope Required", Scope.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Stock.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Stock Required", Stock.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Magazine.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Magazine Required", Magazine.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Trigger.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Trigger Required", Trigger.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Propulsion.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Propulsion Required", Propulsion.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Shell.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Shell Required", Shell.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Detonator.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Detonator Required", Detonator.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Dispersal.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Dispersal Required", Dispersal.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            if (Payload.GetQDResource() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Payload Required", Payload.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            // Reached whatever the checks found, so a missing part never stops the export here.
            base.ExportBinaryData(builder, typeReference);
        }
    }
}
