/*
 * Defines a shell's visuals and a bouncing shell behaviour. At export, ShellVisuals copies its
 * chosen model's file name into a hidden object reference before the base export writes the
 * record, so the object matches the model. Texture override rows are labelled by damage payload
 * type, translated from EDamagePayloads in weapontypes.h.
 */
using System;
using System.Windows.Forms;

using Quickdata;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class ShellVisuals : RecordQDItem
    {
        private ModelReferenceQDItem Model = new ModelReferenceQDItem();
        private ModelReferenceQDItem ModelInBarel = new ModelReferenceQDItem();
        private ObjectReference Object = new ObjectReference();
        private TableQDItem TextureOverrides = new TableQDItem(new ShellTextureOverrides(), "Payload");

        public ShellVisuals()
        {
            // Neither saved nor editable; it is filled from Model at each export.
            Object.Serialize = false;
            Object.Editable = false;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            Object.SetProgrammaticValueByString(Model.GetProgrammaticValueFileName());
            base.ExportBinaryData(builder, typeReference);
        }
    }

    public class ShellTextureOverrides : RecordQDItem
    {
        private EnumFromFileQDItem Payload = new EnumFromFileQDItem("DamageFlagsPayload.enum", true);
        private TextureReferenceQDItem Texture = new TextureReferenceQDItem();

        public ShellTextureOverrides()
        {
            Payload.SetEnumTranslator("weapontypes.h", "EDamagePayloads");
        }
    };

    public class CraftPartShellBouncyBeh : CraftPartShellBaseBeh
    {
        private IntQDItem MaxBounces = new IntQDItem();
        private FloatQDItem InitialElasticity = new FloatQDItem();
        private FloatQDItem SubsequentElasticity = new FloatQDItem();

        public CraftPartShellBouncyBeh()
        {
        }

        /// <summary>
        /// Type string for this behaviour. Its fields are a bounce count and two elasticity values.
        /// </summary>
        public override string GetShellType()
        {
            return "SHL_Bouncy";
        }
    }
}
