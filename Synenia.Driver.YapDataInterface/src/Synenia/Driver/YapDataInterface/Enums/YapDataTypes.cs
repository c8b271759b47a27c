/*
 * Kinds of data a transfer can carry, from PLUs and labels through reports to a Clear entry;
 * Unknown is zero.
 */
using System;

namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapDataTypes { Unknown, PLU, PresetKeys, KeyboardImages, Label, Text, ConfigPrams, ShopName, Passwords, DateTime, Traceability, Kraje, MiejscaRozbioru, MiejscaUboju, Rasa, KategoriaPochodzenia, Gatunek, TypPochodzenia, PochodzenieDaneIdentyfikacji, RTReceipt, Image, PlayList, RTPlayList, PLUTexts, AiCode, BarcodeFormat, Clear, FlexiBarcode, Advertisement, SecondName};
}
