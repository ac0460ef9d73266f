/*
 * Tests HSLFilter through IFilter by building one-row bitmaps of chosen pixels, running
 * ExecuteFilter and reading the row back. The expected colours cover hue rotation, saturation and
 * lightness scaling, alpha across RGB formats, the pass-through for other formats, and the
 * setters' range rules.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

public class HSLFilterTests
{
  static Bitmap Make(PixelFormat format, params Color[] pixels)
  {
    Bitmap bm = new Bitmap(pixels.Length, 1, format);
    bm.SetResolution(96, 96);
    for (int x = 0; x < pixels.Length; x++)
      bm.SetPixel(x, 0, pixels[x]);
    return bm;
  }

  static Color[] Pixels(Image image)
  {
    // The cast throws if the filter hands back an Image that is not a Bitmap.
    Bitmap output = (Bitmap)image;
    Color[] pixels = new Color[output.Width];
    for (int x = 0; x < pixels.Length; x++)
      pixels[x] = output.GetPixel(x, 0);
    return pixels;
  }

  static Color[] Apply(IFilter filter, params Color[] pixels)
  {
    return Pixels(filter.ExecuteFilter(Make(PixelFormat.Format24bppRgb, pixels)));
  }

  [Fact]
  public void HueShiftRotatesEveryHue()
  {
    // dark and light pixels, one whose hue passes 360, and a grey
    Color[] output = Apply(new HSLFilter { Hue = 120 },
      Color.FromArgb(255, 0, 0), Color.FromArgb(0, 128, 0), Color.FromArgb(255, 128, 255), Color.FromArgb(90, 90, 90));
    // Pure red has hue 0, so a shift of 120 gives pure green.
    Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), output[0].ToArgb());
    // Dark green keeps its lightness while moving from hue 120 to 240, so it stays at 128.
    Assert.Equal(Color.FromArgb(0, 0, 128).ToArgb(), output[1].ToArgb());
    // This pink sits at hue 300, and adding 120 gives 420, which must wrap to 60, yellow.
    Assert.Equal(Color.FromArgb(255, 255, 128).ToArgb(), output[2].ToArgb());
    Assert.Equal(Color.FromArgb(90, 90, 90).ToArgb(), output[3].ToArgb());
  }

  [Fact]
  public void SaturationChangesColourAndLeavesGreyNeutral()
  {
    Color[] grey = Apply(new HSLFilter { Saturation = 50 }, Color.FromArgb(128, 128, 128));
    Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), grey[0].ToArgb());
    Color[] output = Apply(new HSLFilter { Saturation = -100 }, Color.FromArgb(140, 120, 110), Color.FromArgb(255, 0, 0));
    // At -100 the first pixel must lose all colour, whatever grey level it lands on.
    Assert.Equal(output[0].R, output[0].G);
    Assert.Equal(output[0].G, output[0].B);
    Assert.Equal(Color.FromArgb(192, 64, 64).ToArgb(), output[1].ToArgb());
  }

  [Fact]
  public void LightnessBrightensAndDarkens()
  {
    Color[] brighter = Apply(new HSLFilter { Lightness = 100 }, Color.FromArgb(200, 0, 0), Color.FromArgb(60, 60, 60));
    Color[] darker = Apply(new HSLFilter { Lightness = -100 }, Color.FromArgb(200, 0, 0), Color.FromArgb(60, 60, 60));
    Assert.Equal(Color.FromArgb(255, 199, 199).ToArgb(), brighter[0].ToArgb());
    Assert.Equal(Color.FromArgb(187, 187, 187).ToArgb(), brighter[1].ToArgb());
    Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), darker[0].ToArgb());
    Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), darker[1].ToArgb());
  }

  [Theory]
  [InlineData(PixelFormat.Format24bppRgb, 255)]
  [InlineData(PixelFormat.Format32bppRgb, 255)]
  [InlineData(PixelFormat.Format32bppArgb, 128)]
  public void RgbFormatsComeBackAsNewFilteredImageKeepingAlpha(PixelFormat format, int alpha)
  {
    Bitmap input = Make(format, Color.FromArgb(alpha, 255, 0, 0), Color.FromArgb(0, 0, 255));
    IFilter filter = new HSLFilter { Hue = 120 };
    Image result = filter.ExecuteFilter(input);
    // The filter must return a new image rather than change the input.
    Assert.NotSame(input, result);
    Color[] output = Pixels(result);
    Assert.Equal(Color.FromArgb(alpha, 0, 255, 0).ToArgb(), output[0].ToArgb());
    // Blue at hue 240 plus 120 reaches 360 and must wrap to hue 0, red.
    Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), output[1].ToArgb());
  }

  [Fact]
  public void OtherFormatComesBackUnchanged()
  {
    Bitmap input = new Bitmap(2, 1, PixelFormat.Format8bppIndexed);
    IFilter filter = new HSLFilter { Hue = 120 };
    // Formats other than the three RGB ones come back as the same object, unfiltered.
    Assert.Same(input, filter.ExecuteFilter(input));
  }

  [Fact]
  public void ParameterRules()
  {
    HSLFilter filter = new HSLFilter { Hue = -90, Saturation = 50, Lightness = -50 };
    // The Hue setter wraps values into 0 to 360, so -90 becomes 270 and 450 becomes 90.
    Assert.Equal(270, filter.Hue);
    filter.Hue = 450;
    Assert.Equal(90, filter.Hue);
    filter.Saturation = 101;
    filter.Lightness = -101;
    // Saturation and lightness outside -100 to 100 are ignored, so the earlier 50 and -50 stay.
    Assert.Equal(50, filter.Saturation);
    Assert.Equal(-50, filter.Lightness);
  }
}
