using System.Drawing;

/// <summary>
/// The buttons' pictures. The build's image resources are not in the project, so each one is a
/// blank placeholder.
/// </summary>
internal static class ImageResources
{
    private static Image Blank()
    {
        return new Bitmap(16, 16);
    }

    public static Image CancelImage() { return Blank(); }
    public static Image SelectImage() { return Blank(); }
    public static Image EditImage() { return Blank(); }
    public static Image ConfirmImage() { return Blank(); }
    public static Image OkImage() { return Blank(); }
    public static Image ServerSearchImage() { return Blank(); }
    public static Image ExitImage() { return Blank(); }
    public static Image SearchImage() { return Blank(); }
    public static Image ClearImage() { return Blank(); }
    public static Image BrowseImage() { return Blank(); }
    public static Image SortAscendingImage() { return Blank(); }
    public static Image SortDescendingImage() { return Blank(); }
    public static Image CloseImage() { return Blank(); }
    public static Image NextPageImage() { return Blank(); }
    public static Image PreviousPageImage() { return Blank(); }
}
