namespace MiniMag
{
    /// <summary>
    /// Rodzaj faktury (wartość kolumny faktura.rodzaj)
    /// </summary>
    public enum RodzFaktur
    {
        fakturaKorygujaca = 6
    }
}
