/*
 * Holds the tunable settings of the regeneration effect: its duration, the decimation pixel size
 * and color threshold, and the outline color and size. The constructor only sets editor
 * descriptions and default values; nothing here computes with them.
 */
using Quickdata.Components;
using Quickdata.Engine;


namespace classlib
{
	public class RegenerationInfo : RecordQDItem
	{
		private FloatQDItem Duration = new FloatQDItem();
		private FloatQDItem DecimationPixelSize = new FloatQDItem();
		private FloatQDItem DecimationColorThreshold = new FloatQDItem();
		private ColorQDItem OutlineColor = new ColorQDItem();
		private FloatQDItem OutlineSize = new FloatQDItem();

		public RegenerationInfo()
		{
			Duration.Description = "The length of the time in seconds for the regeneration effect to complete.";
			Duration.DefaultValue = 0.0;

			DecimationPixelSize.Description = "The size of the pixels for the decimation effect. While this value is dependent on vertex UVs, smaller numbers generally produce larger pixels and larger numbers generally produce smalller pixels.";
			// The pixel size defaults to 20; per its description, smaller values generally give
			// larger pixels.
			DecimationPixelSize.DefaultValue = 20.0;

			DecimationColorThreshold.Description = "Moments before the decimation effect kills a pixel, it can change the color of the pixel. Increasing this value increases the length of time that he pixel draws a different color (i.e. bright green). Set this to 0 to eliminate the color change.";
			DecimationColorThreshold.DefaultValue = 0.07f;

			OutlineColor.Description = "Color for the outline of the regeneration effect.";
			// The default components are passed as 0.3921, 1, 0 and 1, since each 255.0f / 255.0f
			// evaluates to exactly 1.0.
			OutlineColor.SetDefaultValue(0.3921f, 255.0f / 255.0f, 0.0f, 255.0f / 255.0f);

			OutlineSize.Description = "Size of the outline of the regeneration effect.";
			OutlineSize.DefaultValue = 0.03f;
		}

	}
}
