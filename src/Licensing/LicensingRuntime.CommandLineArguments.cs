/*
 * Parses an argument array into a key/value table held in k0ClNWyZh8 and answers lookups from it.
 * The constructor splits each argument with a compiled pattern into at most three parts. The part
 * count decides whether the argument brings a key, a key with its value, or a bare value for the
 * key before it.
 */
using System.Runtime.CompilerServices;
using fSxStKlmqHyEdGRUYu;
using System.Reflection;
using System.Collections;
using System.Text.RegularExpressions;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        [DefaultMember("Item")]
        internal sealed partial class CommandLineArguments
        {
            private object k0ClNWyZh8;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CommandLineArguments(string[] a)
            {
                k0ClNWyZh8 = new Hashtable();
                // The second pattern is applied, with one fixed replacement, to every value stored
                // from an argument.
                Regex lineSplitter = new Regex(m4bpguG5abU260W8Ln.iAGT7PZUW(14294), RegexOptions.Compiled);
                Regex valueCleaner = new Regex(m4bpguG5abU260W8Ln.iAGT7PZUW(14326), RegexOptions.Compiled);
                // A key from a two-part argument that is still waiting for its value.
                string pendingKey = null;
                string[] lines = a;
                for (int index = 0; index < lines.Length; index++)
                {
                    string[] parts = (string[])lA44y013eiOPCTS7pXa(lineSplitter, lines[index], 3);
                    switch (parts.Length)
                    {
                        // A lone part counts as a value only while a key is pending; otherwise the
                        // argument is ignored.
                        case 1:
                            if ((object)pendingKey == null)
                                break;
                            if (!gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                            {
                                parts[0] = (string)iMlvR11p5n1sp4XER61(valueCleaner, parts[0], m4bpguG5abU260W8Ln.iAGT7PZUW(14364));
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, parts[0]);
                            }
                            pendingKey = null;
                            break;
                        // A new key arriving while another is pending gives the old key the
                        // placeholder string, so a key without a value still gets an entry.
                        case 2:
                            if ((object)pendingKey != null && !gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, m4bpguG5abU260W8Ln.iAGT7PZUW(14372));
                            pendingKey = parts[1];
                            break;
                        case 3:
                            if ((object)pendingKey != null && !gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, m4bpguG5abU260W8Ln.iAGT7PZUW(14372));
                            pendingKey = parts[1];
                            if (!gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                            {
                                parts[2] = (string)iMlvR11p5n1sp4XER61(valueCleaner, parts[2], m4bpguG5abU260W8Ln.iAGT7PZUW(14364));
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, parts[2]);
                            }
                            pendingKey = null;
                            break;
                    }
                }

                // A key in the last argument never got its value. Example: part counts 2, 1, 2
                // give the first key the cleaned second argument and the last key the placeholder.
                if ((object)pendingKey != null && !gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                    supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, m4bpguG5abU260W8Ln.iAGT7PZUW(14372));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public string uf5lKD2jOY(string a) => (string)VV89ef1Lly4k9NQdbF1(k0ClNWyZh8, a);
        }
    }
}
