// Placeholder for the hidden strings: each value is its own name, so each place shows which hidden string belongs there (none decoded).
internal static class EncodedStrings
{
    /// <summary>
    /// As const fields, these values are fixed into any code that reads them at the moment that
    /// code is built, so code built against an earlier value keeps it until that code is rebuilt.
    /// </summary>
    public const string DecodedValue11 = "DecodedValue11";
    public const string DecodedValue12 = "DecodedValue12";
    public const string DecodedValue13 = "DecodedValue13";
    public const string DecodedValue14 = "DecodedValue14";
    public const string DecodedValue15 = "DecodedValue15";
    public const string DecodedValue16 = "DecodedValue16";
    public const string DecodedValue17 = "DecodedValue17";
    public const string DecodedValue18 = "DecodedValue18";
    public const string DecodedValue19 = "DecodedValue19";
    public const string DecodedValue20 = "DecodedValue20";
    public const string DecodedValue21 = "DecodedValue21";
    public const string DecodedValue22 = "DecodedValue22";
    public const string DecodedValue23 = "DecodedValue23";
    public const string DecodedValue24 = "DecodedValue24";
    public const string DecodedValue25 = "DecodedValue25";
    public const string DecodedValue26 = "DecodedValue26";
    public const string DecodedValue32 = "DecodedValue32";
    public const string DecodedValue33 = "DecodedValue33";
    public const string DecodedValue34 = "DecodedValue34";
    public const string DecodedValue35 = "DecodedValue35";
    public const string DecodedValue36 = "DecodedValue36";
    public const string DecodedValue37 = "DecodedValue37";
    public const string DecodedValue38 = "DecodedValue38";
    public const string DecodedValue39 = "DecodedValue39";
    public const string DecodedValue40 = "DecodedValue40";
    public const string DecodedValue41 = "DecodedValue41";
    public const string DecodedValue42 = "DecodedValue42";
    public const string DecodedValue43 = "DecodedValue43";
    public const string DecodedValue44 = "DecodedValue44";
    public const string DecodedValue45 = "DecodedValue45";
    public const string DecodedValue46 = "DecodedValue46";
    public const string DecodedValue47 = "DecodedValue47";
    public const string DecodedValue48 = "DecodedValue48";
}
