/// <summary>
/// Maps five arguments to one filter run: the input path, the PNG output path, then the hue,
/// saturation and lightness amounts as numbers.
/// </summary>
public static class Program
{
  // Applies an HSLFilter to an image file and saves the result as PNG.
  public static int Main(string[] args)
  {
    if (args.Length < 5)
    {
      System.Console.Error.WriteLine("usage: Example.exe input output.png hue saturation lightness");
      return 1;
    }
    IFilter filter = new HSLFilter
    {
      Hue = double.Parse(args[2]),
      Saturation = double.Parse(args[3]),
      Lightness = double.Parse(args[4])
    };
    // The whole file is read into memory first, so decoding does not keep the input file open.
    System.Drawing.Image result = filter.ExecuteFilter(System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(args[0]))));
    result.Save(args[1], System.Drawing.Imaging.ImageFormat.Png);
    return 0;
  }
}
