// Stand-in for the obfuscator's hidden-string classes of the SCPI parts (SCPI_Lib and U).
// The program's own text is hidden behind these members; nothing is decoded here and every member gives "".
public static class SCPI_Lib
{
    public static string String_9 { get { return ""; } }

    public static string String_14 { get { return ""; } }

    public static string String_15 { get { return ""; } }

    public static string String_16 { get { return ""; } }
}

public static class U
{
    public static readonly string U7P0SLEXURBUE3L0P4S = "";

    public static readonly string U09KUVEX3IB3R01NVYZZ57 = "";

    public static readonly string U3YHU25JUJE = "";
}
