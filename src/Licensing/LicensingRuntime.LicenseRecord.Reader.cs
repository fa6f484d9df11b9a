/*
 * Fills a LicenseRecord's fields from a parsed INI document. XspeVNXGEc takes one section of the
 * document and reads one property per field, converting each value to a bool, int, date, enum or
 * nested IniDocument. Most reads are wrapped so that a missing or malformed value falls back to a
 * fixed default or leaves the field as it was. LoadFromBytes turns raw bytes into an IniDocument
 * by way of DecryptStream and hands that document to p9beNslQK2. Order matters in one place:
 * XMu5oNH9mv must be read before sxL5A6rUVm, because it decides where that value comes from.
 */
namespace Licensing
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;

    internal sealed partial class LicensingRuntime
    {
        internal sealed partial class LicenseRecord
        {
            /// <summary>
            /// Reads each property of the section returned by GetSection into its field, one block
            /// per property, each with its own try, so one bad value does not stop the rest. Three
            /// steps are unguarded and can throw out of the method: the section cast, the
            /// SIvFpClbMZvjD3HVjFU call and the tICYQhlzv4ItntTGcKs call. If one of the last two
            /// throws, every field after it keeps its earlier value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void XspeVNXGEc(IniDocument source)
            {
                // The cast throws if the property is not a IniSection. Nothing catches it,
                // so none of the fields are touched.
                IniSection properties = (IniSection)GetSection(UKgeMsltqgqfkMYhgd0(source), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23356));

                try
                {
                    // Sets the field only when the value is present and non-empty. On a null or
                    // empty value gm95pgJgga keeps whatever it held before, unlike the later
                    // flags, which are reset to a default.
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21354)) != null && GetStringLength((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21354))) > 0)
                    {
                        gm95pgJgga = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21354)));
                    }
                }
                catch
                {
                    // A value that is present but fails conversion in qtUdJAld4bFSugg1K4K forces
                    // the flag to false.
                    gm95pgJgga = false;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21396)) != null)
                    {
                        // Expects a digit string at least eight characters long: four year digits,
                        // then two month digits, then two day digits. A shorter string makes
                        // Substring throw, and so does a date that DateTime rejects, such as month
                        // 13.
                        string year = ((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21396))).Substring(0, 4);
                        string month = ((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21396))).Substring(4, 2);
                        string day = ((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21396))).Substring(6, 2);
                        // Any failure here is caught and ignored, so nQM5CeSyAo keeps its previous
                        // value rather than getting a default.
                        nQM5CeSyAo = new DateTime(aDcACelyvW2a6cQskuH(year), aDcACelyvW2a6cQskuH(month), aDcACelyvW2a6cQskuH(day));
                    }
                }
                catch
                {
                }
                // The value is passed on even when the lookup returns null, because this call has
                // no null check and no try.
                SIvFpClbMZvjD3HVjFU(NH5PEHVwbD, VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20258)));

                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22408)) != null)
                    {
                        // From here on each flag follows the same pattern: a missing value and a
                        // failed conversion both give the same default. That default is false for
                        // dOj5rU96iO, v1M55n2THs, mf65vXss30, jOp5ghoKjW and GKR5tQHnY6, and true
                        // for O9Q5f1v9n2, ety5O0C1h1, TJn5LUCPCu and XMu5oNH9mv.
                        dOj5rU96iO = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22408)));
                    }
                    else
                    {
                        dOj5rU96iO = false;
                    }
                }
                catch
                {
                    dOj5rU96iO = false;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21198)) != null)
                    {
                        v1M55n2THs = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21198)));
                    }
                    else
                    {
                        v1M55n2THs = false;
                    }
                }
                catch
                {
                    v1M55n2THs = false;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21236)) != null)
                    {
                        O9Q5f1v9n2 = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21236)));
                    }
                    else
                    {
                        O9Q5f1v9n2 = true;
                    }
                }
                catch
                {
                    O9Q5f1v9n2 = true;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21274)) != null)
                    {
                        ety5O0C1h1 = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21274)));
                    }
                    else
                    {
                        ety5O0C1h1 = true;
                    }
                }
                catch
                {
                    ety5O0C1h1 = true;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21316)) != null)
                    {
                        TJn5LUCPCu = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21316)));
                    }
                    else
                    {
                        TJn5LUCPCu = true;
                    }
                }
                catch
                {
                    TJn5LUCPCu = true;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22458)) != null)
                    {
                        mf65vXss30 = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22458)));
                    }
                    else
                    {
                        mf65vXss30 = false;
                    }
                }
                catch
                {
                    mf65vXss30 = false;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22512)) != null)
                    {
                        // Enum.Parse is case-sensitive here. It also accepts a numeric string,
                        // even one that matches no named member. An unknown name throws
                        // ArgumentException and falls back to Trial_Days.
                        Dmf5cY7SW6 = (Licensing.LicenseLimitType)Enum.Parse(typeof(Licensing.LicenseLimitType), (string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22512)));
                    }
                    else
                    {
                        Dmf5cY7SW6 = Licensing.LicenseLimitType.Trial_Days;
                    }
                }
                catch
                {
                    Dmf5cY7SW6 = Licensing.LicenseLimitType.Trial_Days;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22562)) != null)
                    {
                        // The two blocks that read counts default to 1 when the value is missing
                        // or aDcACelyvW2a6cQskuH throws.
                        Cl65XCFC5t = aDcACelyvW2a6cQskuH((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22562)));
                    }
                    else
                    {
                        Cl65XCFC5t = 1;
                    }
                }
                catch
                {
                    Cl65XCFC5t = 1;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22194)) != null)
                    {
                        jOp5ghoKjW = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22194)));
                    }
                    else
                    {
                        jOp5ghoKjW = false;
                    }
                }
                catch
                {
                    jOp5ghoKjW = false;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22256)) != null)
                    {
                        XMu5oNH9mv = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22256)));
                    }
                    else
                    {
                        XMu5oNH9mv = true;
                    }
                }
                catch
                {
                    XMu5oNH9mv = true;
                }
                // This must run after XMu5oNH9mv is read. When that switch is set, the stored
                // property is ignored and the value comes from a fresh KeyStore instead.
                if (XMu5oNH9mv)
                {
                    sxL5A6rUVm = new KeyStore().GetKey();
                }
                else
                {
                    // The stored value is read only when XMu5oNH9mv is false. That includes the
                    // case where XMu5oNH9mv defaulted to false, so this call runs with no try
                    // around it.
                    sxL5A6rUVm = tICYQhlzv4ItntTGcKs(VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23392)));
                }

                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22328)) != null)
                    {
                        GKR5tQHnY6 = qtUdJAld4bFSugg1K4K((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22328)));
                    }
                    else
                    {
                        GKR5tQHnY6 = false;
                    }
                }
                catch
                {
                    GKR5tQHnY6 = false;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21884)) != null)
                    {
                        V9151QvaO8 = aDcACelyvW2a6cQskuH((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21884)));
                    }
                    else
                    {
                        V9151QvaO8 = 1;
                    }
                }
                catch
                {
                    V9151QvaO8 = 1;
                }
                try
                {
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21932)) != null)
                    {
                        // This count defaults to 5 when the value is missing or fails conversion,
                        // unlike V9151QvaO8, which defaults to 1.
                        wSf52spvxD = aDcACelyvW2a6cQskuH((string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21932)));
                    }
                    else
                    {
                        wSf52spvxD = 5;
                    }
                }
                catch
                {
                    wSf52spvxD = 5;
                }
                try
                {
                    // The raw lookup result is stored as is, null included. The empty string is
                    // used only if the lookup itself throws.
                    FGK5SYU0x4 = VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23312));
                }
                catch
                {
                    FGK5SYU0x4 = "";
                }
                try
                {
                    // Cleared first so that a missing value, or any failure while decoding, leaves
                    // Dqo5hATlPo null rather than holding a document from an earlier load.
                    Dqo5hATlPo = null;
                    if (VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23440)) != null)
                    {
                        string encoded = (string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23440));
                        // Every three characters are read as one decimal byte. For example,
                        // "065010255" gives bytes 65, 10 and 255. Integer division drops any tail:
                        // a string of length 7 yields 2 bytes and its last character is ignored.
                        byte[] bytes = new byte[encoded.Length / 3];
                        for (int index = 0; index < bytes.Length; index++)
                        {
                            string chunk = encoded.Substring(index * 3, 3);
                            // A chunk above 255 or one that is not digits makes Convert.ToByte
                            // throw. The catch then leaves Dqo5hATlPo null.
                            bytes[index] = Convert.ToByte(chunk);
                        }
                        MemoryStream stream = new MemoryStream();
                        a9BY0ilPGCbapDwGNug(stream, bytes, 0, bytes.Length);
                        // GoRriTJZ2d3CBOnhN9Q is called with 0 after the write and before the
                        // stream goes to IniDocument, the same order LoadFromBytes uses.
                        GoRriTJZ2d3CBOnhN9Q(stream, 0L);
                        Dqo5hATlPo = new IniDocument(stream);
                    }
                }
                catch
                {
                }
                try
                {
                    // Runs on DVD5xtwGXE before the value is read, so it takes effect even when
                    // the pairs value is missing and the Split below throws on null.
                    ltlX7vJOpSvqVGQmNe0(DVD5xtwGXE);
                    string pairs = (string)VMt5THlImJDg4HpF5fs(properties, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20394));
                    // Parts alternate as key, value, key, value. The loop takes parts.Length / 2
                    // pairs, so an odd trailing part is dropped. For example, "a|1|b|2|c" adds two
                    // pairs and ignores "c".
                    string[] parts = pairs.Split('|');
                    for (int index = 0; index < parts.Length / 2; index++)
                    {
                        // Key and value each pass through the same two Jah3BjlnShavwcehyqm calls,
                        // in the same order, before being added. Any exception stops the loop, and
                        // the pairs already added stay in DVD5xtwGXE.
                        VV4UywlY3D7VJGkDrD3(DVD5xtwGXE, Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(parts[index * 2], fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20350), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10122)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20366), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108)), Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(parts[index * 2 + 1], fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20350), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10122)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20366), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108)));
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Copies data into a stream, decodes it with DecryptStream through a freshly created
            /// LicensingRuntime, parses the result as an IniDocument and passes that document to
            /// p9beNslQK2. A null data array throws at data.Length.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void LoadFromBytes(byte[] data)
            {
                MemoryStream input = new MemoryStream();
                a9BY0ilPGCbapDwGNug(input, data, 0, data.Length);
                LicensingRuntime owner = new LicensingRuntime();
                // The result of DecryptStream is cast to byte[], so any other return type throws
                // InvalidCastException here. Nothing in this method catches it.
                byte[] decoded = (byte[])DecryptStream(owner, input, true);
                // The output stream is sized from the decoded length and filled between two
                // GoRriTJZ2d3CBOnhN9Q calls with 0. After that it is handed to IniDocument.
                MemoryStream output = new MemoryStream(decoded.Length);
                GoRriTJZ2d3CBOnhN9Q(output, 0L);
                a9BY0ilPGCbapDwGNug(output, decoded, 0, decoded.Length);
                GoRriTJZ2d3CBOnhN9Q(output, 0L);
                IniDocument document = new IniDocument(output);
                // Runs on the stream only after IniDocument has been built from it, so the
                // document is constructed before this step touches the stream.
                PMdCkQlJw0xbQgbLi0b(output);
                p9beNslQK2(document);
            }
        }
    }
}
