#!/usr/bin/env python3
# Zastępczy program sterownika kas fiskalnych (stand-in za urządzenie i jego program, nie prawdziwy
# sterownik). MiniMag (Ecr.RunDriver) uruchamia go jako:  sterownik.py <sterownik> <tryb> <konfig.txt>
# w katalogu bieżącym z in.txt ("#<nr kasy>", potem rekordy '$' rozdzielone tabulatorami) i czeka
# na out.txt (nagłówek z nazwą sterownika, rekordy '$'). Kod wyjścia to numer błędu, wyjście to opis.
# Kasy to katalogi w $MINIMAG_KASY (domyślnie ./kasy), jeden na kasę. Dane własne kasy, pisane
# przez test lub próbę: polaczenie.txt (fragment wiersza konfig.txt, przez który kasa odpowiada,
# np. "COM1:9600:"), typ.txt (rekord otypurz: nr unikatowy, nr kasy, model, generacja, wersja,
# id kasy, max PLU), sprzedaz.txt, liczniki.txt, plat.txt, daneuz.txt, katalog SD. Pozostałe
# tablice (towar, podatek, jednost, grupa, dbarkod, wiaz, twaga, bajty ...) zapisuje sterownik
# zapisu, a czyta sterownik odczytu, wiersz <tabela>.txt to pola rekordu bez '$'. Bajty plików
# przechodzą bez zmian (latin-1), więc strona kodowa to sprawa programu.
import datetime
import os
import shutil
import sys

ODCZYT = {"otypurz": "typ", "towarmax": "towar", "opodatek": "podatek", "ojednost": "jednost",
          "ogrupa": "grupa", "odbarkod": "dbarkod", "owiaz": "wiaz", "otwaga": "twaga",
          "onrparag": "nrparag", "oplat": "plat", "opsprzed": "sprzedaz", "opsprozx": "sprzedaz",
          "opsproz5": "sprzedaz", "ospopmax": "liczniki", "obajty": "bajty", "onrrekor": "nrrekor",
          "odaneuz": "daneuz", "ostatus": "status"}
# sterownik zapisu: tablica, pole klucza (None - cały rekord)
ZAPIS = {"zbptowar": ("towar", 0), "zjednost": ("jednost", 0), "zgrupa": ("grupa", 0),
         "zdbarkod": ("dbarkod", 1), "zwiaz": ("wiaz", 0), "ztwaga": ("twaga", 0),
         "zbajty": ("bajty", 0), "zbajtmax": ("bajty", 0), "zdbajty": ("dbajty", 0), "zustyy": ("ustawienia", None)}
# sterownik kasujący: tablica, pole porównywane z polem 0 rekordów (None - cała tablica)
KASUJ = {"ktowmax": ("towar", None), "ktowar": ("towar", 0), "kgrupa": ("grupa", None),
         "kwiaz": ("wiaz", 0), "kdbarmax": ("dbarkod", None), "ktbarkod": ("dbarkod", 0)}
# tablice, które kasa ma od nowości (status: 40 pól "nie zajęta", bajty: bity konfiguracji włączone, jedna forma płatności)
DOMYSLNE = {"status": [[str(i), "0"] for i in range(40)], "bajty": [[str(i), "1"] for i in range(100)],
            "nrparag": [["0"]], "nrrekor": [["0"]], "daneuz": [[""]], "plat": [["1", "KARTA"]]}


def koniec(nr, opis):
    print(opis)
    sys.exit(nr)


def czytaj(plik):
    if not os.path.exists(plik):
        return []
    with open(plik, encoding="latin-1", newline="") as f:
        return [w.rstrip("\r\n") for w in f]


def tablica(kasa, nazwa):
    plik = os.path.join(kasa, nazwa + ".txt")
    if not os.path.exists(plik):
        return [list(r) for r in DOMYSLNE.get(nazwa, [])]
    return [w.split("\t") for w in czytaj(plik) if w != ""]


def zapisz(kasa, nazwa, rekordy):
    with open(os.path.join(kasa, nazwa + ".txt"), "w", encoding="latin-1", newline="") as f:
        for r in rekordy:
            f.write("\t".join(r) + "\r\n")


def main():
    if len(sys.argv) < 4:
        koniec(1, "Użycie: sterownik.py <sterownik> <tryb> <konfig.txt>")
    sterownik, konfig = sys.argv[1].lower(), sys.argv[3]
    polaczenie = [w for w in czytaj(konfig) if w.startswith("$")]
    if not polaczenie:
        koniec(2, "Brak pliku konfiguracji: " + konfig)
    katalog = os.environ.get("MINIMAG_KASY") or os.path.join(os.getcwd(), "kasy")
    kasy = [os.path.join(katalog, k) for k in sorted(os.listdir(katalog))] if os.path.isdir(katalog) else []
    kasa = next((k for k in kasy if czytaj(os.path.join(k, "polaczenie.txt"))
                 and czytaj(os.path.join(k, "polaczenie.txt"))[0] in polaczenie[0]), None)
    if kasa is None:
        koniec(20, "Brak odpowiedzi kasy")
    rekordy = [w[1:].split("\t") for w in czytaj("in.txt") if w.startswith("$")]
    wynik = None
    if sterownik in ("modstart", "modstop"):
        pass
    elif sterownik == "ozegar":
        teraz = datetime.datetime.now()
        wynik = [[teraz.strftime("%d-%m-%Y"), teraz.strftime("%H:%M:%S")]]
    elif sterownik in ("drukrap", "drukrapd"):
        wynik = [["0"]]
    elif sterownik in ODCZYT:
        wynik = tablica(kasa, ODCZYT[sterownik])
        if sterownik == "ospopmax":
            zapisz(kasa, "liczniki", [])
    elif sterownik in ZAPIS:
        nazwa, klucz = ZAPIS[sterownik]
        stare = tablica(kasa, nazwa)
        for r in rekordy:
            stare = [s for s in stare if (s if klucz is None else s[klucz:klucz + 1]) != (r if klucz is None else r[klucz:klucz + 1])]
            stare.append(r)
        zapisz(kasa, nazwa, stare)
    elif sterownik in KASUJ:
        nazwa, pole = KASUJ[sterownik]
        klucze = set(r[0] for r in rekordy if r)
        zapisz(kasa, nazwa, [] if pole is None else [s for s in tablica(kasa, nazwa) if s[pole] not in klucze])
    elif sterownik == "znrkasy":
        typ = tablica(kasa, "typ")
        typ[0][1] = rekordy[0][0]
        zapisz(kasa, "typ", typ)
    elif sterownik == "zdataakt":
        zapisz(kasa, "sprzedaz", [])
    elif sterownik == "x000034x":
        cel = os.path.join(rekordy[0][0].replace("\\", "/"), tablica(kasa, "typ")[0][0].replace(" ", ""))
        sd = os.path.join(kasa, "SD")
        if os.path.isdir(sd):
            shutil.copytree(sd, cel, dirs_exist_ok=True)
    else:
        koniec(1, "Nieznany sterownik: " + sterownik)
    if wynik is not None:
        naglowek = "OTypUrz" if sterownik == "otypurz" else sterownik.capitalize()
        with open("out.txt", "w", encoding="latin-1", newline="") as f:
            f.write(naglowek + "\r\n")
            for r in wynik:
                f.write("$" + "\t".join(r) + "\r\n")


main()
