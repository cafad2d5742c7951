/*
 * Plain data holder with no logic: every property is publicly settable, strings start null,
 * numbers zero and DataWystawienia at DateTime.MinValue until assigned.
 */
using System;

public class SimpleDokInfo
{
    public int IDSGT { get; set; }
    public int Typ { get; set; }
    public DateTime DataWystawienia { get; set; }
    public string Numer { get; set; }
    public string NumerDokPow { get; set; }
    public string NumerOryginalny { get; set; }
    /// <summary>
    /// WatroscBrutto is a decimal, so amounts keep exact base-ten values without binary rounding.
    /// </summary>
    public decimal WatroscBrutto { get; set; }
    public string Uwagi { get; set; }
    public string Podtytul { get; set; }
    public string Status { get; set; }
    public string Kategoria { get; set; }
    public int MagOdbiorczyId { get; set; }
    public string Kh_Symbol { get; set; }
    public string Kh_NIP { get; set; }
    public string Kh_Nazwa { get; set; }
    public string Kh_EMail { get; set; }
    public string Wystawil { get; set; }
}
