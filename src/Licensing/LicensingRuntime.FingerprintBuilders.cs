/*
 * Builds identifier strings from up to four pieces, each switched on by one of four bool arguments
 * and always taken in the order first, second, third, fourth. The two Join methods combine the raw
 * pieces. Before each piece after the first, they put the string from iAGT7PZUW(12100), but only
 * when result already holds text. The two Hash methods add two chosen bytes of the ComputeSha256
 * result for each switched-on piece, or for a switched-off piece two bytes of the hash of the text
 * built so far. They end with bytes of a hash over the whole result. The first three pieces share
 * their sources across all four methods, while the fourth comes from a different GetRuntimeValue
 * method in each.
 */
namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        /// <summary>
        /// Combines the chosen pieces, taking the fourth from GetRuntimeValue7. Example with only
        /// includeSecond and includeFourth set: result is empty when the second piece goes in, so
        /// no separator precedes it. It is non-empty by the fourth step, so the 12100 string and
        /// then the GetRuntimeValue7 piece follow. With every switch off the empty string is
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string JoinIdsWithAdapterAddress(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
        {
            // Starts empty rather than null, so the length checks below see zero before any piece
            // is added.
            string result = "";
            bool takeFirst = includeFirst;
            // Runs once unless AlwaysFalse() returns true after the separator. In that case the
            // loop goes round again, sets result back to the first piece alone and drops the
            // separator it had just added.
            while (true)
            {
                bool appendSecond = includeSecond;
                if (takeFirst)
                {
                    // Assigned rather than combined, so the first piece always opens the result.
                    result = (string)ruNu5wtZNoAB3DHBGdw();
                    AlwaysFalse();
                    // When AlwaysTrue() returns false, the second piece is added even if
                    // includeSecond is false.
                    if (!AlwaysTrue())
                    {
                        appendSecond = true;
                    }
                }
                if (!appendSecond)
                {
                    break;
                }
                // The separator goes in only after existing text, so a result never begins with
                // it.
                if (GetStringLength(result) > 0)
                {
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                    if (AlwaysFalse())
                    {
                        takeFirst = true;
                        continue;
                    }
                }
                result = (string)k2mkg8pjMrdIOB3bKg7(result, z32ym2tAbuxulv821Ha());
                break;
            }
            // The third and fourth steps keep the same rule: separator only when result already
            // holds text, then the piece.
            if (includeThird)
            {
                if (GetStringLength(result) > 0)
                {
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                result = (string)k2mkg8pjMrdIOB3bKg7(result, J0BTSCt2qW5hNBgKbm5());
            }
            if (includeFourth)
            {
                if (GetStringLength(result) > 0)
                {
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                result = (string)k2mkg8pjMrdIOB3bKg7(result, GetRuntimeValue7());
            }
            return result;
        }

        /// <summary>
        /// Plain-text builder like JoinIdsWithAdapterAddress. It gives an empty string when the check on line 72
        /// fails, even if all switches are set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string JoinIdsWithMachineAddress(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
        {
            // Stays null unless the branch below runs. If AlwaysFalse() returns true, the first
            // two pieces are never added and the third and fourth steps start from null.
            string result = null;
            AlwaysTrue();
            if (!AlwaysFalse())
            {
                result = "";
                if (!AlwaysTrue())
                {
                    return result;
                }
                if (includeFirst)
                {
                    // Assigned, not combined, so the first piece always leads.
                    result = (string)ruNu5wtZNoAB3DHBGdw();
                }
                if (includeSecond)
                {
                    if (GetStringLength(result) > 0)
                    {
                        result = (string)k2mkg8pjMrdIOB3bKg7(result, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                    }
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, z32ym2tAbuxulv821Ha());
                }
            }
            if (includeThird)
            {
                if (GetStringLength(result) > 0)
                {
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                result = (string)k2mkg8pjMrdIOB3bKg7(result, J0BTSCt2qW5hNBgKbm5());
            }
            if (includeFourth)
            {
                if (GetStringLength(result) > 0)
                {
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                // The fourth piece comes from GetRuntimeValue8.
                result = (string)k2mkg8pjMrdIOB3bKg7(result, GetRuntimeValue8());
            }
            return result;
        }

        /// <summary>
        /// Each switched-on piece is hashed and contributes bytes 3 and 11, formatted with the 3884
        /// string. A switched-off piece contributes bytes of the hash of result so far: 15 and 7
        /// for the second, 2 and 14 for the third, 1 and 9 for the fourth. So a missing piece still
        /// changes the output, in a way that depends on the earlier parts. Example with only
        /// includeFirst set: bytes 3 and 11 of the first hash come first. Then come 15 and 7, 2 and
        /// 14, and 1 and 9 of successive result hashes, then bytes 1 and 9 of the closing hash.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string HashIdsWithFullId(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
        {
            string result = "";
            byte[] firstHash = null, secondHash = null, thirdHash = null, fourthHash = null;
            byte[] resultHash = null, thirdFallbackHash = null, fourthFallbackHash = null, finalHash = null;
            // Carry the outcome of the first step. skipToResultHash sends the second step to its
            // fallback bytes without computing resultHash. skipToFourthFallback passes over the
            // second, third and fourth steps and goes to the fourth fallback bytes at the end.
            bool skipToResultHash = false;
            bool skipToFourthFallback = false;
            JjjfU1t7WMw9Xb5ITRp(true);
            if (includeFirst)
            {
                firstHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), ruNu5wtZNoAB3DHBGdw()));
                if (AlwaysFalse())
                {
                    skipToResultHash = true;
                }
                else if (AlwaysTrue())
                {
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, firstHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, firstHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                else
                {
                    skipToFourthFallback = true;
                }
            }
            else
            {
                // With the first piece off, result starts from the 12668 string instead of empty,
                // so every result hash below starts from that string.
                result = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12668);
            }
            bool appendFourthFallback = skipToFourthFallback;
            if (!skipToFourthFallback)
            {
                if (includeSecond && !skipToResultHash)
                {
                    secondHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), z32ym2tAbuxulv821Ha()));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, secondHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, secondHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                else
                {
                    if (!skipToResultHash)
                    {
                        // Hashes result as it stands after the first step, so these bytes depend
                        // on the first piece or on the 12668 string.
                        resultHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                    }
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, resultHash[15].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, resultHash[7].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                // Runs once when includeThird is set. Otherwise it leaves after the fallback
                // bytes, unless AlwaysFalse() returns true, in which case another pair of fallback
                // bytes is added from a fresh hash of the longer result.
                while (true)
                {
                    if (includeThird)
                    {
                        thirdHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), J0BTSCt2qW5hNBgKbm5()));
                        result = (string)k2mkg8pjMrdIOB3bKg7(result, thirdHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                        result = (string)hNQJSotaWARE1X5TFaL(result, thirdHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                        break;
                    }
                    thirdFallbackHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, thirdFallbackHash[2].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, thirdFallbackHash[14].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                    if (!AlwaysFalse())
                    {
                        break;
                    }
                }
                if (includeFourth)
                {
                    fourthHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), GetRuntimeValue10()));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fourthHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, fourthHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                else
                {
                    // Only hashed here. Its bytes are added after the branch, once
                    // appendFourthFallback is set.
                    fourthFallbackHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                    appendFourthFallback = true;
                }
            }
            if (appendFourthFallback)
            {
                result = (string)k2mkg8pjMrdIOB3bKg7(result, fourthFallbackHash[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                result = (string)hNQJSotaWARE1X5TFaL(result, fourthFallbackHash[9].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
            }
            // The closing hash covers everything built so far. Its bytes 1 and 9 are added without
            // the separator argument that the earlier steps pass.
            finalHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
            result = (string)k2mkg8pjMrdIOB3bKg7(result, finalHash[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
            AlwaysTrue();
            result = (string)k2mkg8pjMrdIOB3bKg7(result, finalHash[9].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
            return result;
        }

        /// <summary>
        /// Hash-based builder with the same byte choices as HashIdsWithFullId. It takes its fourth part
        /// from another source and can loop back to rebuild the first part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string HashIdsWithMediaSerial(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
        {
            byte[] firstHash = null, secondHash = null, thirdHash = null, fourthHash = null;
            byte[] resultHash = null, thirdFallbackHash = null, fourthFallbackHash = null, finalHash = null;
            AlwaysFalse();
            string result = "";
            // Selects whether a pass begins with the first step. It starts true, and the
            // fourth-piece fallback branch can set it either way before going round again.
            bool restart = true;
            while (true)
            {
                if (restart)
                {
                    JjjfU1t7WMw9Xb5ITRp(true);
                    // On a repeat pass with includeFirst set, the first-piece bytes are added onto
                    // the existing result. With includeFirst clear, result is replaced by the
                    // 12668 string and earlier passes are discarded.
                    if (includeFirst)
                    {
                        firstHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), ruNu5wtZNoAB3DHBGdw()));
                        result = (string)k2mkg8pjMrdIOB3bKg7(result, firstHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                        result = (string)hNQJSotaWARE1X5TFaL(result, firstHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                    }
                    else
                    {
                        result = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12668);
                    }
                }
                // The fallback bytes 15 and 7 are used only on a pass that ran the first step. On
                // a pass with restart false, the second piece is hashed even when includeSecond is
                // clear.
                if (restart && !includeSecond)
                {
                    resultHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, resultHash[15].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, resultHash[7].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                else
                {
                    secondHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), z32ym2tAbuxulv821Ha()));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, secondHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, secondHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                if (includeThird)
                {
                    thirdHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), J0BTSCt2qW5hNBgKbm5()));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, thirdHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, thirdHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                    // If AlwaysTrue() returns false, the method returns here without the fourth
                    // step or the closing hash bytes.
                    if (!AlwaysTrue())
                    {
                        return result;
                    }
                }
                else
                {
                    thirdFallbackHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, thirdFallbackHash[2].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    result = (string)hNQJSotaWARE1X5TFaL(result, thirdFallbackHash[14].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                if (includeFourth)
                {
                    // The fourth piece comes from GetRuntimeValue11.
                    fourthHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), GetRuntimeValue11()));
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fourthHash[3].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    AlwaysFalse();
                    result = (string)hNQJSotaWARE1X5TFaL(result, fourthHash[11].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                else
                {
                    fourthFallbackHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
                    // If AlwaysTrue() returns false, the pass ends before any fallback byte is
                    // added and the loop starts again from the first step.
                    if (!AlwaysTrue())
                    {
                        restart = true;
                        continue;
                    }
                    result = (string)k2mkg8pjMrdIOB3bKg7(result, fourthFallbackHash[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
                    // If AlwaysFalse() returns true, only byte 1 has been added, and the loop goes
                    // round with restart false, starting from the second step.
                    if (AlwaysFalse())
                    {
                        restart = false;
                        continue;
                    }
                    result = (string)hNQJSotaWARE1X5TFaL(result, fourthFallbackHash[9].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100));
                }
                // Every path that neither continues nor returns leaves after a single pass.
                break;
            }
            // The closing hash covers the whole result after the last pass.
            finalHash = (byte[])ComputeSha256(EncodingGetBytes(GetUnicodeEncoding(), result));
            AlwaysTrue();
            // Byte 1 of the closing hash is added only when AlwaysFalse() returns false; byte 9 is
            // added in every case.
            if (!AlwaysFalse())
            {
                result = (string)k2mkg8pjMrdIOB3bKg7(result, finalHash[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
            }
            result = (string)k2mkg8pjMrdIOB3bKg7(result, finalHash[9].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));
            return result;
        }
    }
}
