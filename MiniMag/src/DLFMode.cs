namespace MiniMag
{
    /// <summary>
    /// Rodzaje dokumentów magazynowych (wartości pola NowePrzychodzace.rodzaj)
    /// </summary>
    public enum DLFMode
    {
        BOM = 1,
        MM = 3
    }
}
