/*
 * Declares the COM-visible surface of the terminal server API: interfaces for opening the server,
 * walking a document's lines, editing a product record with its extra EAN codes and adding types.
 * It also declares enums for server status, kinds of product base and feature-hiding flags. Each
 * interface and enum carries a fixed Guid and each member a DispId, so COM clients bind to these
 * numbers rather than to the .NET names.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ServerWiFi;

namespace API_ServerTerm {
	#region ServerTerm
	
	/// <summary>
	/// COM-visible contract for moving through the lines of one document; each call moves a single
	/// shared cursor whose current line the property getters read.
	/// </summary>
	[ComVisible(true)]
	[Guid("EA4FE91D-BAC9-4aba-9931-A81E1061E9AD")]
	public interface IPoz_Dok {
		/// <summary>
		/// DispIds start at 1 and are unique within the interface; late-bound clients call by these
		/// numbers, so renumbering or reusing one breaks existing callers.
		/// </summary>
		[DispId(1)] bool Poprzedni();
		[DispId(2)] bool Pierwszy();
		[DispId(3)] bool Nastepny();
		[DispId(4)] bool Ostatni();
		[DispId(5)] void Odswiez();
		[DispId(6)] bool Usun();
		[DispId(7)] string ean { get; }
		[DispId(8)] double ilosc { get; }
		[DispId(9)] double cena { get; }
		[DispId(10)] double ilosc_mag { get; }
		[DispId(11)] int ile_poz { get; }
		[DispId(12)] bool Koniec { get; }
		[DispId(13)] Poz_Dok ZnajdzPozycje(string ean);
		[DispId(14)] string uwagi { get; }
		[DispId(15)] string pole2 { get; }
		[DispId(16)] string pole3 { get; }
		[DispId(17)] string nazwa { get; }
	}
	
	[ComVisible(true)]
	[Guid("68831094-E8B9-44f1-AB9D-9D5A7A9C233C")]
	public enum NieWidoczny {
		Nic = 0,
		/// <summary>
		/// Sets every bit in the low 28 bits, so it covers every flag defined here, zaSzablon
		/// included.
		/// </summary>
		Wszystko = 0x0FFFFFFF,
		zaSzablon = 0x1000,
		/// <summary>
		/// From zaBazyTowklImp to baNoweTow each flag takes its own single bit, so flags can be
		/// OR-ed together; for example zaBazyTowklImp | zaDokumklExp gives 0x41.
		/// </summary>
		zaBazyTowklImp = 0x01,
		zaBazyTowklExp = 0x02,
		zaBazyTowklImpWieloKod = 0x04,
		zaBazyTowklZmien = 0x08,
		zaBazyTowklUsun = 0x010,
		zaDokumklUsun = 0x020,
		zaDokumklExp = 0x040,
		zaDokumklWyslij = 0x080,
		zaNoweklUsun = 0x0100,
		zaNoweklExp = 0x0200,
		baNoweDok = 0x0400,
		baNoweTow = 0x0800,
	}
	
	[ComVisible(true)]
	[Guid("5D4CD168-1953-4b6e-A106-D62A1FE599AC")]
	public enum RodzajBazyTow {
		/// <summary>
		/// Members have no explicit values, so they number from 0 (Unknown) to 7
		/// (TerminalPrzenosny) in declaration order; inserting or reordering one shifts the
		/// integers COM clients see.
		/// </summary>
		Unknown,
		BazaTow,
		Dokument,
		Magazyn,
		Kompletacja,
		Kontrahenci,
		TerminalStacjonarny,
		TerminalPrzenosny,
	}
	
	[ComVisible(true)]
	[Guid("1FA56911-1F0C-4022-BACE-762A6CB93B70")]
	public interface IServerTerm {
		[DispId(1)] bool Otworz(string Dir);
		[DispId(2)] void Zamknij();
		[DispId(3)] BazyTow BazyTow();
		[DispId(4)] Dokumenty Dokumenty();
        [DispId(5)] StatusSerwera AktywnyServer();
		[DispId(6)] NoweTowary NoweTowary();
		/// <summary>
		/// Takes a NieWidoczny value, so callers may pass a single flag or a combination such as
		/// Wszystko.
		/// </summary>
		[DispId(7)] void NieWidoczne(NieWidoczny co);
		[DispId(8)] void UruchomSerwer(string Dir);
		[DispId(9)] Typy Typy();
		[DispId(10)] Kontrahenci Kontrahenci();
	}
	
	[ComVisible(true)]
	[Guid("FC25AD80-670F-4185-90A2-B05EA5E38837")]
	public interface ITowar {
		[DispId(1)] string ean { get; set; }
		[DispId(2)] string nazwa { get; set; }
		[DispId(3)] double ilosc { get; set; }
		[DispId(4)] double cena { get; set; }
		[DispId(5)] void Zmien();
		[DispId(6)] void Usun();
		[DispId(7)] bool DodajDodEan(string ean_dod);
		[DispId(8)] void UsunDodEan(string ean_dod);
		[DispId(9)] void UsunDodEany();
		[DispId(10)] bool db_null { get; }
		[DispId(11)] void Dodaj();
		[DispId(12)] string pole1 { get; set; }
		[DispId(13)] string pole2 { get; set; }
		[DispId(14)] string pole3 { get; set; }
		/// <summary>
		/// Overload of DodajDodEan with a quantity; it needs its own DispId because late-bound COM
		/// callers resolve members by DispId, not by signature.
		/// </summary>
		[DispId(15)] bool DodajDodEan(string ean_dod, decimal ilosc);
	}
	
	[ComVisible(true)]
	[Guid("FC25A230-6701-4145-90A2-B05EA5638837")]
	public interface ITypy {
		[DispId(1)] void UsunWszystko();
		[DispId(2)] bool Dodaj(string typ, string nazwa);
	}
	
	[ComVisible(true)]
    [Guid("C9AA1A85-213D-4a94-95E1-8E9AA00E7AC4")]
    public enum StatusSerwera
    {
        Nie_aktywny = 0,
        Aktywny = 1,
        Transfer_danych = 2,
        Przetwarzanie_danych = 3,
        Unknow = 4,
        /// <summary>
        /// These three names are aliases sharing 0, 2 and 3, so a status of 2 equals both
        /// Transfer_danych and Converation; CloseOnLine = 5 has no twin.
        /// </summary>
        Stopped = Nie_aktywny,
        Converation = Transfer_danych,
        WaitForTransfer = Przetwarzanie_danych,
        CloseOnLine = 5
    }
	
	#endregion
}
