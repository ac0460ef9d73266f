/// <summary>
/// Abstract base for image filters: it holds a background colour and an interpolation mode that
/// subclasses can read, and leaves ExecuteFilter, which turns an input image into a filtered image,
/// to each subclass.
/// </summary>
public abstract class BasicFilter : IFilter
{
    // Input - Background Color
    // Input - Interpolation method
    // Output - Intermediate Image (Bitmap)

    private System.Drawing.Color _bgColor;
    private System.Drawing.Drawing2D.InterpolationMode _interpolation;
    public abstract System.Drawing.Image ExecuteFilter(System.Drawing.Image img);



    protected BasicFilter()
    {
        // The defaults are fully transparent black (alpha 0) and high-quality bicubic
        // interpolation. Both can be replaced through the properties below.
        _bgColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        _interpolation = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
    }

    public System.Drawing.Color BackgroundColor
    {
        get
        {
            return _bgColor;
        }
        set
        {
            _bgColor = value;
        }
    }

    public System.Drawing.Drawing2D.InterpolationMode Interpolation
    {
        get
        {
            return _interpolation;
        }
        set
        {
            _interpolation = value;
        }
    }
}
