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
    public static Image ga() { return Blank(); }
    public static Image gd() { return Blank(); }
    public static Image gf() { return Blank(); }
    public static Image gr() { return Blank(); }
    public static Image gt() { return Blank(); }
    public static Image hk() { return Blank(); }
    public static Image hr() { return Blank(); }
    public static Image hz() { return Blank(); }
    public static Image ia() { return Blank(); }
    public static Image ih() { return Blank(); }
    public static Image fs() { return Blank(); }
    public static Image ft() { return Blank(); }
}
