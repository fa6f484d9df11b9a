/*
 * Builds a hardware-derived fingerprint string and reads device identifiers from management (WMI)
 * objects. ComputeFingerprint goes through four optional sources in a fixed order. Each enabled
 * source contributes two formatted bytes of a digest of that source's text. Each disabled source
 * instead contributes bytes of a digest of the text built so far. A final digest of the whole
 * string is then appended. GetPrimaryDeviceId and GetSecondaryDeviceId scan the same management
 * class with nearly identical filters, and each caches its first outcome, even a failed one, in
 * its own pair of static fields.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ComputeFingerprint(bool useFirstSource, bool useSecondSource, bool useThirdSource, bool useFourthSource)
        {
            string result;
            byte[] firstDigest;
            byte[] secondDigest;
            byte[] fallbackSecondDigest;
            byte[] thirdDigest;
            byte[] fallbackThirdDigest;
            byte[] fourthDigest;
            byte[] fallbackFourthDigest;
            byte[] finalDigest;

            // The result starts empty, but the first source's two branches both assign it
            // outright, so this value is only a definite-assignment starting point.
            result = "";
            JjjfU1t7WMw9Xb5ITRp(true);

            // Each flag picks between a real source and a fallback for its slot. Every slot
            // appends text either way, so the output's shape and the order of contributions stay
            // the same whatever flags are passed.
            if (useFirstSource)
            {
                // The first source's text is passed to EncodingGetBytes with the encoding from
                // GetUnicodeEncoding and then hashed. Only digest bytes 3 and 11 are used, each
                // formatted with the same format string from the string table.
                firstDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), ruNu5wtZNoAB3DHBGdw()));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, firstDigest[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, firstDigest[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }
            else
            {
                // With the first source off, the slot is a fixed table string rather than a
                // digest. Later fallback slots can then still hash something non-empty.
                result = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12668);
            }

            if (useSecondSource)
            {
                // Enabled sources all use digest indices 3 and 11. This is the same pattern as the
                // first slot, but over the text returned by z32ym2tAbuxulv821Ha.
                secondDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), z32ym2tAbuxulv821Ha()));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, secondDigest[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, secondDigest[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }
            else
            {
                // The fallback hashes the text accumulated so far, so a disabled slot still varies
                // with the earlier slots. It reads bytes 15 and 7, which differ from the
                // enabled-source pair of 3 and 11. For example, with all flags false, the fixed
                // string from the first slot is hashed here and bytes 15 and 7 of that digest are
                // appended.
                fallbackSecondDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, fallbackSecondDigest[15].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, fallbackSecondDigest[7].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }

            if (useThirdSource)
            {
                // The third source uses the same 3/11 byte pair as the other enabled sources.
                thirdDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), J0BTSCt2qW5hNBgKbm5()));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, thirdDigest[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, thirdDigest[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }
            else
            {
                // The third slot's fallback uses bytes 2 and 14. Each fallback slot has its own
                // index pair, so successive disabled slots do not just repeat one pattern over the
                // growing text.
                fallbackThirdDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, fallbackThirdDigest[2].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, fallbackThirdDigest[14].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }

            if (useFourthSource)
            {
                // The fourth source takes its text from GetRuntimeValue12.
                fourthDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), GetRuntimeValue12()));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, fourthDigest[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, fourthDigest[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }
            else
            {
                // The fourth slot's fallback reads bytes 1 and 9 of a digest of the current text.
                // The final step below uses the same index pair.
                fallbackFourthDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                result = (string)k2mkg8pjMrdIOB3bKg7(result, fallbackFourthDigest[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, fallbackFourthDigest[9].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }

            // The closing digest covers the whole assembled string, so every slot and every flag
            // choice affects the last two appended bytes. Both are appended through
            // k2mkg8pjMrdIOB3bKg7, with no three-argument call as in the slots above. The highest
            // index read anywhere is 15, so the digest helper must return at least 16 bytes.
            finalDigest = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
            result = (string)k2mkg8pjMrdIOB3bKg7(result, finalDigest[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
            result = (string)k2mkg8pjMrdIOB3bKg7(result, finalDigest[9].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPrimaryDeviceId()
        {
            // The cache flag is checked first. The value cached on the first call is returned on
            // every later call, even when that value is an empty string from a failed lookup.
            if (fbxJCAwLDa)
            {
                return (string)MalJpqFS7A;
            }
            // The flag is set before any management query runs, so an exception below still marks
            // the lookup as done. The field is then left as an empty string by the catch block.
            fbxJCAwLDa = true;
            try
            {
                string text = String.Empty;
                ManagementClass managementClass = new ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12682));
                ManagementObjectCollection instances = (ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass);
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = (ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(instances);
                try
                {
                    // The loop stops at the first object that survives every filter. Objects that
                    // are rejected, or that throw, leave text reset and the scan continues with
                    // the next object.
                    while (IvG1AZpbQQRCAiiqtxS(enumerator))
                    {
                        ManagementObject managementObject = (ManagementObject)ooR1YspSiwrHv9cblHV(enumerator);
                        try
                        {
                            // This guard skips an object when the AiSiGetwZkZFeVFM2HY test of text
                            // against String.Empty fails. Each pass resets text before the next
                            // object, so the guard acts as a safety net.
                            if (!AiSiGetwZkZFeVFM2HY(text, String.Empty))
                            {
                                continue;
                            }
                            // The candidate property must exist and have a non-null value.
                            // Otherwise the object is skipped without reading anything.
                            if (GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12716)) == null
                                || GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12716))) == null)
                            {
                                continue;
                            }
                            text = GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12716))).ToString();
                            // A candidate that contains a particular table substring is discarded.
                            if (GetStringLength(text) > 0 && StringIndexOf(text, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12742)) >= 0)
                            {
                                text = "";
                            }
                            // An object is also rejected when a second property, passed through
                            // xT8m4Ht4qC8FIx0WReT, contains another table substring.
                            // GetSecondaryDeviceId has no such check.
                            if (GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12760)) != null
                                && GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12760))) != null
                                && StringIndexOf(xT8m4Ht4qC8FIx0WReT(GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12760))).ToString()), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12782)) >= 0)
                            {
                                text = "";
                            }
                            // A third property rejects the object if its text passes the
                            // AiSiGetwZkZFeVFM2HY test against either of two table values. When
                            // the property or its value is absent, the object is not rejected by
                            // this check.
                            if (GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)) != null
                                && GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804))) != null)
                            {
                                if (AiSiGetwZkZFeVFM2HY(GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804))).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3298)))
                                {
                                    text = "";
                                }
                                if (AiSiGetwZkZFeVFM2HY(GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804))).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12834)))
                                {
                                    text = "";
                                }
                            }
                            if (GetStringLength(text) != 0)
                            {
                                break;
                            }
                            // A rejected candidate is reset to String.Empty so the guard at the
                            // top of the loop lets the next object through.
                            text = String.Empty;
                        }
                        catch { }
                    }
                }
                finally
                {
                    // The enumerator is passed to JNa71OpuZsaTkckQyG0 in the finally block, so
                    // this runs whether the loop ends normally, breaks early or throws.
                    if (enumerator != null)
                    {
                        JNa71OpuZsaTkckQyG0(enumerator);
                    }
                }
                if (AiSiGetwZkZFeVFM2HY(text, String.Empty))
                {
                    text = "";
                }
                // The cached value is the filtered property text, cut down to its last
                // backslash-separated segment.
                MalJpqFS7A = text;
                if (GetStringLength(MalJpqFS7A) > 0)
                {
                    // Splitting a non-empty string always yields at least one element, so
                    // parts.Length - 1 is a valid index. For example, "A\B\C" becomes "C", and
                    // text with no backslash is kept whole.
                    string[] parts = (string[])StringSplit(MalJpqFS7A, new char[]
                    {
                        '\\'
                    });
                    MalJpqFS7A = parts[parts.Length - 1];
                }
            }
            catch
            {
                // Any failure in the query or the split caches an empty string. Because the flag
                // is already set, the query is not retried.
                MalJpqFS7A = "";
            }
            return (string)MalJpqFS7A;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSecondaryDeviceId()
        {
            // This method uses the same cache pattern as GetPrimaryDeviceId, but with its own flag
            // and value fields, so the two results are cached independently.
            if (GJaJcBZZac)
            {
                return (string)dqWJvdqsoa;
            }
            // The flag is set before querying, so a failure is cached as an empty string and never
            // retried.
            GJaJcBZZac = true;
            try
            {
                string text = String.Empty;
                ManagementClass managementClass = new ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12682));
                ManagementObjectCollection instances = (ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass);
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = (ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(instances);
                try
                {
                    while (IvG1AZpbQQRCAiiqtxS(enumerator))
                    {
                        ManagementObject managementObject = (ManagementObject)ooR1YspSiwrHv9cblHV(enumerator);
                        try
                        {
                            // This guard, the null checks and the substring check match
                            // GetPrimaryDeviceId for the same management class and property.
                            if (!AiSiGetwZkZFeVFM2HY(text, String.Empty))
                            {
                                continue;
                            }
                            if (GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12716)) == null
                                || GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12716))) == null)
                            {
                                continue;
                            }
                            text = GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12716))).ToString();
                            if (GetStringLength(text) > 0 && StringIndexOf(text, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12742)) >= 0)
                            {
                                text = "";
                            }
                            // Unlike GetPrimaryDeviceId, there is no check of the second property
                            // here. An object that the primary lookup rejects for that reason can
                            // be accepted here, so the two results may differ.
                            if (GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)) != null
                                && GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804))) != null)
                            {
                                if (AiSiGetwZkZFeVFM2HY(GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804))).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3298)))
                                {
                                    text = "";
                                }
                                if (AiSiGetwZkZFeVFM2HY(GetPropertyValue(GetPropertyData(GetManagementProperties(managementObject), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804))).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12834)))
                                {
                                    text = "";
                                }
                            }
                            if (GetStringLength(text) != 0)
                            {
                                break;
                            }
                            text = String.Empty;
                        }
                        catch { }
                    }
                }
                finally
                {
                    // The enumerator goes to JNa71OpuZsaTkckQyG0 in the finally block, so this
                    // runs whether the loop exits by break or by an exception.
                    if (enumerator != null)
                    {
                        JNa71OpuZsaTkckQyG0(enumerator);
                    }
                }
                if (AiSiGetwZkZFeVFM2HY(text, String.Empty))
                {
                    text = "";
                }
                dqWJvdqsoa = text;
                if (GetStringLength(dqWJvdqsoa) > 0)
                {
                    // As in the primary lookup, only the text after the last backslash is kept,
                    // and split output is never empty.
                    string[] parts = (string[])StringSplit(dqWJvdqsoa, new char[]
                    {
                        '\\'
                    });
                    dqWJvdqsoa = parts[parts.Length - 1];
                }
            }
            catch
            {
                // A failure leaves an empty cached value, which later calls return without
                // querying again.
                dqWJvdqsoa = "";
            }
            return (string)dqWJvdqsoa;
        }
    }
}
