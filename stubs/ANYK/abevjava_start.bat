#!/usr/bin/env python3
# -*- coding: utf-8 -*-
"""Az ÁNYK (abevjava, a NAV nyomtatványkitöltő Java-programja) helyettesítője.

Az ÁNYK itt nem telepíthető; ez a szkript az indítófájl nevén (abevjava_start.bat) áll az ÁNYK
mappájában (Globalis.ANYKHelye), és az ANYKControl parancsait fogadja:
  cmd:open.xml <fájl>                      megnyitás: ellenőriz, és kiírja, mit tenne az ÁNYK
  cmd:file.import <fájl>                   importálás: ugyanígy
  cmd:check.xml.silent <fájl>;<hibafájl>   ellenőrzés, az eredmény a hibafájlba kerül
Az ellenőrzés elemzi a fájlt: jól formázott XML, gyökere a nyomtatvanyok elem az ÁNYK-import
névterében, minden nyomtatvany elemben van nyomtatvanyinformacio/nyomtatvanyazonosito (az elsőben,
a főnyomtatványban nyomtatvanyverzio is; a hozzá tartozó lapoké, pl. a 08M-eké, nem kötelező), valamint mezok elem, és minden mezo elemnek van eazon attribútuma.
A nyomtatványok saját szabályait (a mezők értékeit és összefüggéseit) nem ismeri.
"""
import sys
import xml.etree.ElementTree as ET
from xml.parsers.expat import ErrorString

NEVTER = "http://www.apeh.hu/abev/nyomtatvanyok/2005/01"
NT = "{" + NEVTER + "}"


def ellenoriz(fajl):
    """A talált hibák listája (üres, ha nincs hiba)."""
    try:
        gyoker = ET.parse(fajl).getroot()
    except OSError as hiba:
        return ["A fájl nem olvasható: %s (%s)" % (fajl, hiba.strerror)]
    except ET.ParseError as hiba:
        sor, oszlop = hiba.position
        return ["A fájl nem jól formázott XML (%d. sor, %d. oszlop): %s" % (sor, oszlop + 1, ErrorString(hiba.code))]

    if gyoker.tag != NT + "nyomtatvanyok":
        return ["A gyökérelem nem a(z) %s névterű nyomtatvanyok, hanem: %s" % (NEVTER, gyoker.tag)]
    hibak = []
    nyomtatvanyok = gyoker.findall(NT + "nyomtatvany")
    if not nyomtatvanyok:
        hibak.append("A fájlban nincs nyomtatvany elem.")
    for i, nyomtatvany in enumerate(nyomtatvanyok, 1):
        info = nyomtatvany.find(NT + "nyomtatvanyinformacio")
        if info is None:
            hibak.append("%d. nyomtatvány: hiányzik a nyomtatvanyinformacio elem." % i)
        else:
            for nev in ("nyomtatvanyazonosito", "nyomtatvanyverzio") if i == 1 else ("nyomtatvanyazonosito",):
                elem = info.find(NT + nev)
                if elem is None or not (elem.text or "").strip():
                    hibak.append("%d. nyomtatvány: hiányzik vagy üres a nyomtatvanyinformacio/%s elem." % (i, nev))
        mezok = nyomtatvany.find(NT + "mezok")
        if mezok is None:
            hibak.append("%d. nyomtatvány: hiányzik a mezok elem." % i)
            continue
        for j, mezo in enumerate(mezok.findall(NT + "mezo"), 1):
            if not mezo.get("eazon"):
                hibak.append("%d. nyomtatvány, %d. mezo elem (értéke: %s): hiányzik az eazon attribútum." % (i, j, (mezo.text or "").strip()))
    return hibak


def main():
    # a parancsot a hívó egy idézőjelezett szövegként adja; a fájlnév szóközei miatt több darabban is jöhet
    parancs, _, parameter = " ".join(sys.argv[1:]).strip().strip('"').partition(" ")
    parameter = parameter.strip().strip('"')

    if parancs == "cmd:check.xml.silent":
        fajl, pontosvesszo, hibafajl = parameter.rpartition(";")
        if not pontosvesszo or not fajl or not hibafajl:
            print("Használat: abevjava_start.bat \"cmd:check.xml.silent <fájl>;<hibafájl>\"", file=sys.stderr)
            return 1
        hibak = ellenoriz(fajl)
        # bájtsorrend-jellel: a hívó a rendszer alapkódolásával olvas (File.ReadAllText(..., Encoding.Default)),
        # a jel alapján viszont UTF-8-ként, bármi legyen az alapkódolás (C-locale alatt a Mono-é ASCII)
        with open(hibafajl, "w", encoding="utf-8-sig") as ki:
            ki.write("".join("Hiba: " + h + "\n" for h in hibak) if hibak else "Hibát nem találtam.\n")
        return 0

    if parancs in ("cmd:open.xml", "cmd:file.import") and parameter:
        hibak = ellenoriz(parameter)
        print("ÁNYK-helyettesítő: az ÁNYK %s a(z) %s fájlt; grafikus felülete itt nincs." %
              ("megnyitná" if parancs == "cmd:open.xml" else "importálná", parameter))
        print("\n".join("Hiba: " + h for h in hibak) if hibak else "Hibát nem találtam.")
        return 0

    print("Ismeretlen parancs: %s\nHasználat: abevjava_start.bat \"cmd:open.xml <fájl>\" | "
          "\"cmd:file.import <fájl>\" | \"cmd:check.xml.silent <fájl>;<hibafájl>\"" % " ".join(sys.argv[1:]), file=sys.stderr)
    return 1


if __name__ == "__main__":
    sys.exit(main())
