/*
 * Turns a license record into section-based INI documents, then into byte arrays, and saves those
 * bytes to files. LAMeC78Evi collects the record's fields into one section, and the three short
 * serialise methods get their document from krhepdNAWr with different flag pairs. Each of them
 * writes its document through a StreamWriter into a MemoryStream and hands that stream to
 * EncryptStream on a new LicensingRuntime. YcSeyLcx7t wraps bytes that have already been produced,
 * together with h5958Jx1Vy, in a second document and passes false where the others pass true.
 * SaveAllFields chains the full serialisation into that wrapper, while SaveToFile writes the
 * unwrapped output, and axHeEd89Dj is a separate path helper.
 */
using System;
using System.Collections;
using System.IO;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        /// <summary>
        /// 序列化实现
        /// </summary>
        internal sealed partial class LicenseRecord
        {
            /// <summary>
            /// 生成包含全部字段的数据集
            /// </summary>
            /// <returns>数据集</returns>
            public IniDocument LAMeC78Evi()
            {
                // Builds one section holding all the values written below, each added with an
                // empty last argument. The section is attached to the document only at the end,
                // after every key is in place.
                var dataSet = new IniDocument();
                var table = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23356));

                string dataHex = "";
                // Each byte is formatted with the same format string and appended in array order,
                // so an empty array yields an empty value. The array is fetched again for the
                // length test and for each element, so it must keep the same content while the
                // loop runs.
                for (int index = 0; index < ((Array)q0svpplcBU2gMrJinQP(NH5PEHVwbD)).Length; index++)
                {
                    dataHex = (string)AgWwMBlx9VPZEnVbHTY(dataHex, ((byte[])q0svpplcBU2gMrJinQP(NH5PEHVwbD))[index].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13280)));
                }

                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20258), dataHex, "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21354), gm95pgJgga.ToString(), "");
                // The date is split into year, month and day, with month and day sharing one
                // format string. h3WqbJlM5MCWD1DbGPo then joins the three parts into a single
                // value.
                string year = nQM5CeSyAo.Year.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13288));
                string month = nQM5CeSyAo.Month.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296));
                string day = nQM5CeSyAo.Day.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296));
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21396), h3WqbJlM5MCWD1DbGPo(year, month, day), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22408), dOj5rU96iO.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21198), v1M55n2THs.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21236), O9Q5f1v9n2.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21274), ety5O0C1h1.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21316), TJn5LUCPCu.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22458), mf65vXss30.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22512), Dmf5cY7SW6.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22562), Cl65XCFC5t.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22194), jOp5ghoKjW.ToString(), "");
                // The key field is replaced from a new KeyStore every time this method runs. So
                // the freshly fetched key, not any earlier one, is what the next line writes and
                // what stays in the field afterwards.
                sxL5A6rUVm = new KeyStore().GetKey();
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23392), w8mh66l1hEIShKTcL1x(sxL5A6rUVm), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22256), XMu5oNH9mv.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22328), GKR5tQHnY6.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21884), V9151QvaO8.ToString(), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21932), wSf52spvxD.ToString(), "");

                // Dqo5hATlPo is written into a memory stream, and the stream's bytes are turned
                // into a string with the same per-byte formatting as the first field. The writer
                // and stream are passed to their closing calls only after the bytes have been read
                // and converted.
                var valueStream = new MemoryStream();
                var valueWriter = new StreamWriter(valueStream);
                NmZRvWlfiLMWwBLcYuH(Dqo5hATlPo, valueWriter);
                byte[] valueBytes = (byte[])MemoryStreamToArray(valueStream);
                string valueHex = "";
                for (int index = 0; index < valueBytes.Length; index++)
                {
                    valueHex = (string)AgWwMBlx9VPZEnVbHTY(valueHex, valueBytes[index].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13280)));
                }
                N13Px8llsEiAlIELyjF(valueWriter);
                PMdCkQlJw0xbQgbLi0b(valueStream);

                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23440), valueHex, "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23312), FGK5SYU0x4, "");

                // Dictionary entries are flattened into one string made of key, separator, value,
                // separator for each entry, in enumeration order. An empty dictionary gives an
                // empty string.
                string entries = "";
                var enumerator = (IDictionaryEnumerator)LXWjS4lo63yHn34HmGF(DVD5xtwGXE);
                while (EnumeratorMoveNext(enumerator))
                {
                    string[] parts = new string[5];
                    parts[0] = entries;
                    // Each key and value is rewritten with two search-and-substitute string pairs.
                    // The second pair searches for the same string that parts[2] and parts[4] use
                    // as separator, so separator text inside a key or value is substituted before
                    // the real separators are appended.
                    parts[1] = (string)Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(LLlVL9ljJa6vrljAst0(enumerator).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10122), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20350)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20366));
                    parts[2] = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108);
                    parts[3] = (string)Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(k0SaiYl3BlCDoa5ECQu(enumerator).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10122), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20350)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20366));
                    parts[4] = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108);
                    entries = (string)ConcatArray(parts);
                }
                // One more substitution pair runs over the whole joined string before it is stored
                // under its key.
                entries = (string)Jah3BjlnShavwcehyqm(entries, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20382), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20388));
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20394), entries, "");

                RUNvpWlLUZboRl4fWKL(UKgeMsltqgqfkMYhgd0(dataSet), table);
                return dataSet;
            }

            /// <summary>
            /// 序列化
            /// </summary>
            /// <returns>byte[] 返回序列化字节流</returns>
            public byte[] SToevaonOf()
            {
                // Passes the flag pair (false, false) to krhepdNAWr. The two sibling methods below
                // differ only in this pair, and all three pass true as the last EncryptStream
                // argument.
                var dataSet = krhepdNAWr(false, false);
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                NmZRvWlfiLMWwBLcYuH(dataSet, writer);
                // A new LicensingRuntime is created for each call, so the stream conversion does
                // not go through the enclosing runtime instance.
                var serializer = new LicensingRuntime();
                return (byte[])EncryptStream(serializer, stream, true);
            }

            /// <summary>
            /// 序列化
            /// </summary>
            /// <returns>byte[] 返回序列化字节流</returns>
            public byte[] JyHecJrZLO()
            {
                // Same path as SToevaonOf, but with the flag pair (true, false) for krhepdNAWr.
                var dataSet = krhepdNAWr(true, false);
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                NmZRvWlfiLMWwBLcYuH(dataSet, writer);
                var serializer = new LicensingRuntime();
                return (byte[])EncryptStream(serializer, stream, true);
            }

            /// <summary>
            /// 序列化
            /// </summary>
            /// <returns>byte[] 返回序列化字节流</returns>
            public byte[] t6feXsslpD()
            {
                // Same path again, with the flag pair (false, true).
                var dataSet = krhepdNAWr(false, true);
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                NmZRvWlfiLMWwBLcYuH(dataSet, writer);
                var serializer = new LicensingRuntime();
                return (byte[])EncryptStream(serializer, stream, true);
            }

            /// <summary>
            /// 序列化全部字段
            /// </summary>
            /// <returns>byte[] 返回序列化字节流</returns>
            public byte[] Kc8exd4Oum()
            {
                // Takes its document from LAMeC78Evi, which also refreshes the key field as a side
                // effect.
                var dataSet = LAMeC78Evi();
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                NmZRvWlfiLMWwBLcYuH(dataSet, writer);
                var serializer = new LicensingRuntime();
                return (byte[])EncryptStream(serializer, stream, true);
            }

            /// <summary>
            /// 序列化
            /// </summary>
            /// <param name="value">需要序列化的对象</param>
            /// <returns>byte[] 返回序列化字节流</returns>
            public static byte[] Gbye6Pp8NU(object value)
            {
                // Serialises whatever object is passed in along the same writer-and-stream path.
                // Because the method is static, no field of a record is added.
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                NmZRvWlfiLMWwBLcYuH(value, writer);
                var serializer = new LicensingRuntime();
                return (byte[])EncryptStream(serializer, stream, true);
            }

            /// <summary>
            /// 保存全部字段到文件
            /// </summary>
            /// <param name="filePath">文件路径</param>
            public void SaveAllFields(string filePath)
            {
                // The full serialisation is passed through YcSeyLcx7t before writing. So the file
                // holds the wrapped form, with EncryptStream applied twice: first with true, then
                // with false.
                byte[] data = Kc8exd4Oum();
                data = YcSeyLcx7t(data);
                // FileMode.Create replaces the contents of any existing file at this path.
                var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                try
                {
                    a9BY0ilPGCbapDwGNug(fileStream, data, 0, data.Length);
                }
                finally
                {
                    // The file stream is closed even if the write throws.
                    PMdCkQlJw0xbQgbLi0b(fileStream);
                }
            }

            /// <summary>
            /// 包装字节流并序列化
            /// </summary>
            /// <param name="data">字节流</param>
            /// <returns>byte[] 返回序列化字节流</returns>
            public byte[] YcSeyLcx7t(byte[] data)
            {
                // Wraps the given bytes and h5958Jx1Vy as two values of a separate section, each
                // converted by w8mh66l1hEIShKTcL1x. The document is then serialised the same way
                // as above, but with false as the last EncryptStream argument.
                var dataSet = new IniDocument();
                var table = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23480));
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23528), w8mh66l1hEIShKTcL1x(data), "");
                KuUK6Fl4HXM4Z6TF0q1(table, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23558), w8mh66l1hEIShKTcL1x(h5958Jx1Vy), "");
                RUNvpWlLUZboRl4fWKL(UKgeMsltqgqfkMYhgd0(dataSet), table);
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                NmZRvWlfiLMWwBLcYuH(dataSet, writer);
                var serializer = new LicensingRuntime();
                return (byte[])EncryptStream(serializer, stream, false);
            }

            /// <summary>
            /// 保存到文件
            /// </summary>
            /// <param name="filePath">文件路径</param>
            public void SaveToFile(string filePath)
            {
                // Writes the output of SToevaonOf directly, without the YcSeyLcx7t wrapping that
                // SaveAllFields applies. Any existing file is overwritten.
                byte[] data = SToevaonOf();
                var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                try
                {
                    a9BY0ilPGCbapDwGNug(fileStream, data, 0, data.Length);
                }
                finally
                {
                    PMdCkQlJw0xbQgbLi0b(fileStream);
                }
            }

            /// <summary>
            /// 取相对于基准路径的路径
            /// </summary>
            /// <param name="basePath">基准路径</param>
            /// <param name="fullPath">完整路径</param>
            /// <returns>相对路径，不在基准路径下时返回完整路径</returns>
            public string axHeEd89Dj(string basePath, string fullPath)
            {
                string result;
                try
                {
                    // Two strings are removed from the full path before anything else. Uppercasing
                    // both keys makes the prefix test ignore letter case.
                    object fullKey = AgWwMBlx9VPZEnVbHTY(StringToUpper(q28Q8jlXMPrrwOBlUVF(Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(fullPath, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23596), ""), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23602), ""))), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23608));
                    object baseKey = StringToUpper(AgWwMBlx9VPZEnVbHTY(q28Q8jlXMPrrwOBlUVF(basePath), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23608)));
                    // The full path is cleaned, passed through the same helpers as the base path
                    // and given the same suffix before the comparison, so both keys are built
                    // alike; a result of zero means the full path lies under the base folder.
                    if (StringIndexOf(fullKey, baseKey) == 0)
                    {
                        // The remainder is cut from the original fullPath, not from the cleaned
                        // key, at the length of the processed base path. For example, with a
                        // processed base of six characters such as C:\App and a full path
                        // C:\App\data\x.lic, this gives \data\x.lic, and trimming with the
                        // backslash array below yields data\x.lic.
                        object remainder = SubstringFrom(fullPath, GetStringLength(q28Q8jlXMPrrwOBlUVF(basePath)));
                        char[] trimChars = new char[1];
                        trimChars[0] = '\\';
                        result = (string)C3HqcolQJYauGvJ6nQV(remainder, trimChars);
                    }
                    else
                    {
                        // Paths outside the base are returned unchanged. The same happens, in the
                        // catch below, when any step throws.
                        result = fullPath;
                    }
                }
                catch
                {
                    result = fullPath;
                }

                return result;
            }
        }
    }
}
