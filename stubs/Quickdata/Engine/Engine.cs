// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. The engine's vector items and surface types.
using Quickdata.Components;

namespace Quickdata.Engine
{
    public class Vector2DQDItem : RecordQDItem
    {
        public FloatQDItem x = new FloatQDItem();
        public FloatQDItem y = new FloatQDItem();

        public void SetDefault(float xDefault, float yDefault)
        {
            x.DefaultValue = xDefault;
            y.DefaultValue = yDefault;
        }
    }

    public class Vector3DQDItem : RecordQDItem
    {
        public FloatQDItem x = new FloatQDItem();
        public FloatQDItem y = new FloatQDItem();
        public FloatQDItem z = new FloatQDItem();

        public void SetDefault(float xDefault, float yDefault, float zDefault)
        {
            x.DefaultValue = xDefault;
            y.DefaultValue = yDefault;
            z.DefaultValue = zDefault;
        }
    }

    public class Vector4DQDItem : RecordQDItem
    {
        public FloatQDItem x = new FloatQDItem();
        public FloatQDItem y = new FloatQDItem();
        public FloatQDItem z = new FloatQDItem();
        public FloatQDItem w = new FloatQDItem();
    }

    /// <summary>The engine's surface types, named in data\engine\enumerations\SurfaceType.enum.</summary>
    public class SurfaceTypeEnum : EnumFromFileQDItem
    {
        public SurfaceTypeEnum()
            : base(@"data\engine\enumerations\SurfaceType.enum")
        {
        }
    }
}
