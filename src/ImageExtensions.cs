/*
 * Converts a GDI icon into a WPF ImageSource and redraws an image into a fixed-size bitmap with a
 * margin.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Sellaza.Core;

public static class ImageExtensions
{
    [DllImport("gdi32.dll", SetLastError = true)]
    private static extern bool DeleteObject(IntPtr hObject);

    public static ImageSource ToImageSource(this System.Drawing.Icon icon)
    {
        using var bitmap = icon.ToBitmap();
        // GetHbitmap creates a native GDI bitmap that the GC does not free, so it is released by
        // DeleteObject further down.
        var hBitmap = bitmap.GetHbitmap();

        ImageSource wpfBitmap = Imaging.CreateBitmapSourceFromHBitmap(
            hBitmap, IntPtr.Zero, Int32Rect.Empty,
            BitmapSizeOptions.FromEmptyOptions());

        // The handle is freed only after the BitmapSource has been built from it. A failed delete
        // throws with the last Win32 error.
        if (!DeleteObject(hBitmap))
        {
            throw new System.ComponentModel.Win32Exception();
        }

        return wpfBitmap;
    }

    public static BitmapFrame ResizedImage(this ImageSource source, int width, int height, int margin)
    {
        // With width 64, height 64 and margin 4, the image is drawn into a 56x56 area at (4,4). A
        // margin above half the width or height gives a negative size, which Rect rejects.
        var rect = new Rect(margin, margin, width - margin*2, height - margin*2);

        var group = new DrawingGroup();
        RenderOptions.SetBitmapScalingMode(group, BitmapScalingMode.HighQuality);
        group.Children.Add(new ImageDrawing(source, rect));

        var drawingVisual = new DrawingVisual();
        using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            drawingContext.DrawDrawing(group);

        var resizedImage = new RenderTargetBitmap(
            width, height, // Resized dimensions
            96, 96, // Default DPI values
            PixelFormats.Default // Default pixel format
        );

        resizedImage.Render(drawingVisual);
        return BitmapFrame.Create(resizedImage);
    }
}
