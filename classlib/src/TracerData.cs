/*
 * Defines the tracer project record: motion, size, timing and spray values, particle, sound and
 * texture references, and an optional line light. The light has its own color, intensity, length
 * scale, radius, fade start and falloff type. The falloff type is a nested enum exposed through an
 * EnumQDItem, and its default is given as a member name string. The constructor only attaches help
 * text and defaults, and there is no export override.
 */
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;

namespace classlib
{
    /*
     * 
     * TracerData
     * 
     */
    [Project("Bro Tracer Data", "Weapons", ".qd", "Bro Tracer Quickdata (*.qd)|*.qd", null)]
    public class TracerData : RecordQDItem
    {
        FloatQDItem speed = new FloatQDItem();
        FloatQDItem segmentLength = new FloatQDItem();
        ParticleEffectReferenceQDItem particle = new ParticleEffectReferenceQDItem();
        SoundReferenceQDItem sound = new SoundReferenceQDItem();
        TextureReferenceQDItem texture = new TextureReferenceQDItem();
        FloatQDItem lifetime = new FloatQDItem();
        FloatQDItem startWidth = new FloatQDItem();
        FloatQDItem endWidth = new FloatQDItem();
        /// <summary>
        /// An int, unlike the other tuning values. With the default of 1 every shot sends a tracer,
        /// while 3 sends one on every third shot.
        /// </summary>
        IntQDItem frequency = new IntQDItem();
        FloatQDItem resettime = new FloatQDItem();
        FloatQDItem spray = new FloatQDItem();
        BoolQDItem lightOn = new BoolQDItem();
        ColorQDItem lightColor = new ColorQDItem();
        FloatQDItem lightIntensity = new FloatQDItem();
        FloatQDItem lightLengthScale = new FloatQDItem();
        FloatQDItem lightRadius = new FloatQDItem();
        FloatQDItem lightFadeStart = new FloatQDItem();
	    /// <summary>
	    /// The default below is given as the member name string kInverseSquare, so renaming a
	    /// member also means updating that string.
	    /// </summary>
	    enum LightFalloffType
	    {
		    kInverseSquare,
		    kSCurve,
	    }
 
        EnumQDItem lightFalloffType = new EnumQDItem(typeof(LightFalloffType));

        public TracerData()
        {
            resettime.Description = "If this much time has passed since last shot, next shot will create a tracer.";
            // Its description gives it in seconds. With the 0.5 default, a gap of half a second
            // since the last shot is enough for the next shot to make a tracer.
            resettime.DefaultValue = 0.5;

            speed.Description = "How quickly, in feet per second, the tracer should travel.";
            speed.DefaultValue = 400;

            segmentLength.Description = "The length, in feet, of an individual tracer segment.";
            segmentLength.DefaultValue = 5;

            texture.Description = "What texture to use to draw the tracer.";

            lifetime.Description = "The max. lifetime of the tracer, in seconds.";
            lifetime.DefaultValue = 10;

            startWidth.Description = "The width, in feet, of the tracer at the point closest to its starting position.";
            // Start and end widths share the 0.5 default, so a tracer is even in width until one
            // of them is changed.
            startWidth.DefaultValue = 0.5;

            endWidth.Description = "The width, in feet, of the tracer at the point furthest from its starting position.";
            endWidth.DefaultValue = 0.5;

            frequency.Description = "How offten it fires. Example 3 means every 3rd shot sends a tracer.";
            frequency.DefaultValue = 1;

            spray.Description = "A random spary to the tracers.  This does not correspond to the shot spray.";
            spray.DefaultValue = 0;

            lightOn.Description = "Turns the light on or off";
            lightOn.DefaultValueBool = false;

            lightColor.Description = "RGB color of the line light attached to the tracer.";
            lightColor.SetDefaultValue(1.0f, 1.0f, 1.0f, 1.0f);

            lightIntensity.Description = "Scales intensity of the light.";
            lightIntensity.DefaultValue = 1.0;

            lightLengthScale.Description = "Scales the length of the line light relative to the length of the tracer.";
            lightLengthScale.DefaultValue = 1.0;

            lightRadius.Description = "Outer bound of the area that the light affects.";
            lightRadius.DefaultValue = 15.0;

            // With the 15 foot default radius, 0.9 puts the fade start at 13.5 feet. Its
            // description applies it only to the kInverseSquare falloff.
            lightFadeStart.Description = "For kInverseSquare: Percentage of the outer bound at which intensity ramps down to 0.";
            lightFadeStart.DefaultValue = 0.9f;

            lightFalloffType.Description = "Technique for determining the falloff of the light as distance increases.";
            lightFalloffType.DefaultValue = "kInverseSquare";
        }
    }
}
