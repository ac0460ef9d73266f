/// <summary>
/// Shifts the hue, saturation and lightness of 8-bit-per-channel RGB images. The three properties
/// hold the adjustments, and ExecuteFilter dispatches on pixel format. 24- and 32-bit RGB images go
/// to ExecuteRgb8, which copies the bitmap and converts each pixel to HSL on a 0–255 scale. It then
/// applies the offsets, clamps the results, converts back to RGB and writes the pixels in place.
/// Every other format is returned as the same instance, unchanged.
/// </summary>
public class HSLFilter : BasicFilter
{

  // Input - Hue in degrees, wrapped to [0, 360)
  // Input - Saturation [-100, 100]
  // Input - Lightness [-100, 100]
  // Output - Image

  private double _hue;
  private double _saturation;
  private double _lightness;

  public HSLFilter()
  {
    _hue = 0;
    _saturation = 0;
    _lightness = 0;
  }

  public double Hue
  {
    get
    {
      return _hue;
    }
    set
    {
      _hue = value;
      // Wraps any value into [0, 360). For example, -30 becomes 330 and 725 becomes 5.
      while (_hue < 0)
        _hue += 360;
      while (_hue >= 360)
        _hue -= 360;
    }
  }

  public double Saturation
  {
    get
    {
      return _saturation;
    }
    set
    {
      // Values outside -100 to 100 are silently ignored, so the previous value is kept.
      if (value >= -100 && value <= 100)
        _saturation = value;
    }
  }

  public double Lightness
  {
    get
    {
      return _lightness;
    }
    set
    {
      if (value >= -100 && value <= 100)
        _lightness = value;
    }
  }

  public override System.Drawing.Image ExecuteFilter(System.Drawing.Image img)
  {
    System.Drawing.Imaging.PixelFormat fmt = img.PixelFormat;
    // Formats that are not handled return the input object itself, not a copy.
    if (fmt == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale)
      return img;
    if (fmt == System.Drawing.Imaging.PixelFormat.Format24bppRgb || fmt == System.Drawing.Imaging.PixelFormat.Format32bppArgb || fmt == System.Drawing.Imaging.PixelFormat.Format32bppRgb)
      return ExecuteRgb8(img);
    if (fmt == System.Drawing.Imaging.PixelFormat.Format48bppRgb)
      return img;
    return img;
  }

  private System.Drawing.Image ExecuteRgb8(System.Drawing.Image img)
  {
    // Works on a copy so the input image is left unchanged, and keeps its DPI.
    System.Drawing.Bitmap bm = new System.Drawing.Bitmap(img);
    bm.SetResolution(img.HorizontalResolution, img.VerticalResolution);
    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bm.Width, bm.Height);
    var bmd = bm.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, img.PixelFormat);
    // This gives 3 bytes per pixel for 24bpp and 4 for 32bpp. The fourth byte is never written.
    int bpp = System.Drawing.Image.GetPixelFormatSize(img.PixelFormat) / 8;
    System.IntPtr ptr = bmd.Scan0;
    // Stride includes row padding, so the buffer covers the whole locked region.
    int size = checked(bmd.Stride * bm.Height);
    byte[] rgb = new byte[size];
    // Scales the ±100 inputs to ±127 on the 0–255 scale. For example, a saturation of 50 gives
    // 63.5.
    double saturationOffset = 127 * _saturation / 100.0;
    double lightnessOffset = 127 * _lightness / 100.0;
    System.Runtime.InteropServices.Marshal.Copy(ptr, rgb, 0, size);
    for (int y = 0; y < bm.Height; y++)
    {
      for (int x = 0; x < bm.Width; x++)
      {
        int i = checked(y * bmd.Stride + x * bpp);
        // Pixels are stored in memory in the order B, G, R.
        double R0 = rgb[i + 2];
        double G0 = rgb[i + 1];
        double B0 = rgb[i + 0];
        double min;
        min = R0;
        if (G0 < min) min = G0;
        if (B0 < min) min = B0;
        double chroma;
        double max;
        double channelHue, difference;
        max = R0;
        channelHue = 0.0;
        // The dominant channel picks the sector base, 0, 120 or 240. The difference of the other
        // two channels sets the position within it. For R=255, G=128, B=0: max is R, difference is
        // 128, chroma is 255, so h = 60·128/255 ≈ 30.1.
        difference = G0 - B0;
        if (G0 > max)
        {
          max = G0;
          channelHue = 120.0;
          difference = B0 - R0;
        }
        if (B0 > max)
        {
          max = B0;
          channelHue = 240.0;
          difference = R0 - G0;
        }
        chroma = max - min;
        double s, sp;
        double lightness;
        double maxPlusMin;
        lightness = max + min;
        maxPlusMin = lightness;
        lightness *= 0.5;
        double h;
        if (chroma == 0)
        {
          h = 0;
          s = 0;
        }
        else
        {
          // This is the HSL saturation scaled to 255. Below mid-lightness it is chroma/(max+min),
          // and above it chroma/(510−max−min).
          if (lightness < 127.5)
            s = 255 * chroma / maxPlusMin;
          else
          {
            s = 255 * chroma / (2 * 255 - maxPlusMin);
          }
          h = channelHue + 60 * difference / chroma;
          if (h < 0)
            h += 360;
          if (h >= 360)
            h -= 360;
        }
        // Both terms are below 360, so the sum is below 720 and a single subtraction is enough.
        h += _hue;
        if (h >= 360)
          h -= 360;
        // Grey pixels (chroma 0) get no saturation, so they stay grey.
        if (chroma != 0)
          s += saturationOffset;
        if (s < 0)
          s = 0;
        if (s > 255)
          s = 255;
        lightness += lightnessOffset;
        if (lightness < 0)
          lightness = 0;
        if (lightness > 255)
          lightness = 255;
        if (s == 0)
        {
          R0 = lightness;
          G0 = lightness;
          B0 = lightness;
        }
        else
        {
          double c;
          // c is the brightest output channel and sp the darkest. For lightness 100 and s 255, c =
          // 100·510/255 = 200 and sp = 0.
          if (lightness < 127.5)
            c = 1.0 / 255 * lightness * (255 + s);
          else
            c = lightness + s - 1.0 / 255 * s * lightness;

          sp = 2 * lightness - c;

          chroma = c - sp;

          // Each channel uses the same ramp, shifted 120° apart. The ramp rises over 0–60, holds
          // at c over 60–180, falls over 180–240, and is sp beyond that.
          channelHue = h + 120;
          if (channelHue >= 360)
            channelHue -= 360;
          if (channelHue < 60)
            R0 = sp + chroma * channelHue / 60;
          else if (channelHue < 180)
            R0 = c;
          else if (channelHue < 240)
            R0 = sp + chroma * (240 - channelHue) / 60;
          else
            R0 = sp;

          channelHue = h;
          if (channelHue < 60)
            G0 = sp + chroma * channelHue / 60;
          else if (channelHue < 180)
            G0 = c;
          else if (channelHue < 240)
            G0 = sp + chroma * (240 - channelHue) / 60;
          else
            G0 = sp;

          channelHue = h - 120;
          if (channelHue < 0)
            channelHue += 360;
          if (channelHue < 60)
            B0 = sp + chroma * channelHue / 60;
          else if (channelHue < 180)
            B0 = c;
          else if (channelHue < 240)
            B0 = sp + chroma * (240 - channelHue) / 60;
          else
            B0 = sp;
        }

        // A checked cast throws an OverflowException if a rounded value falls outside 0–255.
        rgb[i + 2] = checked((byte)System.Math.Round(R0));
        rgb[i + 1] = checked((byte)System.Math.Round(G0));
        rgb[i + 0] = checked((byte)System.Math.Round(B0));
      }
    }
    // The buffer must be copied back before UnlockBits so the edits reach the bitmap.
    System.Runtime.InteropServices.Marshal.Copy(rgb, 0, ptr, size);
    bm.UnlockBits(bmd);
    return bm;
  }
}
