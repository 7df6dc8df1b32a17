namespace MiniMag
{
    /// <summary>
    /// Rodzaj faktury (wartość kolumny faktura.rodzaj): sprzedaż VAT w JPK to 0, 1 i 6 (jpk.cs),
    /// stan magazynu zmieniają 0, 5 i 8 (PoliczStany), przy czym 5 od konwersji 49 nigdy (ConverDB)
    /// </summary>
    public enum RodzFaktur
    {
        faktura = 0,
        fakturaDoParagonu = 1,
        proforma = 5,
        fakturaKorygujaca = 6,
        rachunekDoParagonu = 7,
        rachunek = 8
    }
}
