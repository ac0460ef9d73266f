/// <summary>
/// Contract for a filter: it maps one input image to an output image.
/// </summary>
public interface IFilter
{
    System.Drawing.Image ExecuteFilter(System.Drawing.Image inputImage);
}
