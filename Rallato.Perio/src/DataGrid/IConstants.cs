namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// Fixed sizes of the perio grid: tooth positions 1 to 32, three sites (columns) per tooth side.
    /// </summary>
    public static class IConstants
    {
        public const byte MIN_TOOTH_POSITION = 1;
        public const byte MAX_TOOTH_POSITION = 32;
        public const int THREE_COLUMNS = 3;
    }
}
