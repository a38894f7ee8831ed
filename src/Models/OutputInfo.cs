/*
 * Holds one display output's resolution text and mosaic flag; the full constructor starts
 * IsUpdated as false.
 */
namespace Sellaza.Core.Models;

public class OutputInfo
{
    public bool IsMosaic;
    public bool IsUpdated;

    public string Resolution { get; set; }


    public OutputInfo()
    {
    }

    public OutputInfo(string resolution, bool isMosaic)
    {
        Resolution = resolution;
        IsMosaic = isMosaic;
        IsUpdated = false;
    }
}
