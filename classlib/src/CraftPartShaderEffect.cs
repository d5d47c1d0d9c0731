/*
 * Defines shader effects for craft parts. Each effect record has a hidden runtime class name,
 * filled at export from a virtual method and exported in U32 string form with the effect's own
 * fields. The base method throws, so each concrete effect must override it with its own class
 * name. The concrete effects are a blink using two textures and a timer, a single texture swap,
 * and per-weapon-attribute material constants.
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
    [Project("CraftPartShaderEffect", ".qd", "CraftPartShaderEffect (*.qd)|*.qd")]
    class CraftPartShaderEffect : RecordQDItem
    {
        /// <summary>
        /// Neither editable nor saved; it is set again at each export.
        /// </summary>
        private StringQDItem RunTimeClassName = new StringQDItem();
        private IntQDItem Priority = new IntQDItem();

        public CraftPartShaderEffect()
        {
            RunTimeClassName.Editable = false;
            RunTimeClassName.Serialize = false;
            RunTimeClassName.ExportType = StringQDItem.ExportAs.U32;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // Must run before the base export so the name is written with the rest of the record.
            RunTimeClassName.SetProgrammaticValue(GetRunTimeClassName());
            base.ExportBinaryData(builder, typeReference);
        }

        /// <summary>
        /// Throws for any class without an override, so exporting a plain CraftPartShaderEffect
        /// ends in an exception.
        /// </summary>
        protected virtual string GetRunTimeClassName()
        {
            throw new Exception("GetRunTimeClassName must be overridden");
        }
    }

    /// <summary>
    /// Blinks a material attribute between two textures on a timer. The material name goes out as
    /// U64 and the attribute name as U32.
    /// </summary>
    class CraftPartShaderEffectTextureBlink : CraftPartShaderEffect
    {
        private FloatQDItem BlinkTimer = new FloatQDItem();
        private StringQDItem MaterialName = new StringQDItem();

        private StringQDItem AttributeName = new StringQDItem();
        private TextureReferenceQDItem Texture1 = new TextureReferenceQDItem();
        private TextureReferenceQDItem Texture2 = new TextureReferenceQDItem();

        public CraftPartShaderEffectTextureBlink( )
        {
            MaterialName.ExportType = StringQDItem.ExportAs.U64;
            AttributeName.ExportType = StringQDItem.ExportAs.U32;
        }
       
       
        protected override string GetRunTimeClassName()
        {
            return "CraftPartShaderEffectTextureBlink";
        }
    }

    /// <summary>
    /// Like the blink effect, but with one texture and no timer.
    /// </summary>
    class CraftPartShaderEffectTextureSwap : CraftPartShaderEffect
    {
        private StringQDItem MaterialName = new StringQDItem();

        private StringQDItem AttributeName = new StringQDItem();
        private TextureReferenceQDItem Texture = new TextureReferenceQDItem();

        public CraftPartShaderEffectTextureSwap( )
        {
            MaterialName.ExportType = StringQDItem.ExportAs.U64;
            AttributeName.ExportType = StringQDItem.ExportAs.U32;
        }
        protected override string GetRunTimeClassName()
        {
            return "CraftPartShaderEffectTextureSwap";
        }
    }

    /// <summary>
    /// Besides the base effect, this is the only subclass here with a Project attribute.
    /// </summary>
    [Project("CraftPartShaderEffectAttribute", ".qd", "CraftPartShaderEffectAttribute (*.qd)|*.qd")]
    class CraftPartShaderEffectAttribute : CraftPartShaderEffect
    {
        override protected string GetRunTimeClassName()
        {
            return "CraftPartShaderEffectAttribute";
        }

        /// <summary>
        /// Rows are labelled by WeaponAttrib, and each row gives three sets of material constants.
        /// </summary>
        private TableQDItem WeaponAttributes = new TableQDItem(new CraftPartShaderWeaponAttribute(), "WeaponAttrib");
    };

    class CraftPartShaderWeaponAttribute : RecordQDItem
    {
        private EnumFromFileQDItem WeaponAttrib = new EnumFromFileQDItem("WeaponAttributes.enum", true);
        private CraftPartShaderShaderConstants Material1 = new CraftPartShaderShaderConstants();
        private CraftPartShaderShaderConstants Material2 = new CraftPartShaderShaderConstants();
        private CraftPartShaderShaderConstants Material3 = new CraftPartShaderShaderConstants();
    };

    /// <summary>
    /// Per-material constants: a base color, scroll and scale for two texture layers, and a base
    /// intensity.
    /// </summary>
    class CraftPartShaderShaderConstants : RecordQDItem
    {
        private Vector4DQDItem BaseColor = new Vector4DQDItem();
        private FloatQDItem Tex1Scroll = new FloatQDItem();
        private FloatQDItem Tex1Scale = new FloatQDItem();
        private FloatQDItem Tex2Scroll = new FloatQDItem();
        private FloatQDItem Tex2Scale = new FloatQDItem();
        private FloatQDItem BaseIntensity = new FloatQDItem();
    };
}
