/*
 * Reads identifiers through WMI queries (System.Management) and caches each one in a static field,
 * guarded by a static flag so the query runs at most once per process. GetDiskSerial and
 * GetMediaSerial share one two-pass pattern. First, drive objects from one query are filtered, and
 * identifiers of drives that qualify but lack a usable serial are collected. Second, objects from
 * another query are matched against those identifiers. rHIJnbGY7r and aZnJbutbIU take the first
 * non-empty property value among a ManagementClass's instances. GetDeviceDiskSerial wraps
 * InvokeNestedFactory2 with the same one-shot cache and a fallback value on failure.
 */
namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        /// <summary>
        /// Returns the first usable serial found: directly from a qualifying drive, or else from a
        /// matched object of the second query. It returns "" when nothing qualifies or anything
        /// throws. Only the first call does any work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDiskSerial()
        {
            bool accepted = default;
            object serialValue = default;
            string tag = default;
            object mediaSerial = default;
            string result = default;
            if (zeDJxCQgSE)
            {
                return (string)MsgJXgBvR3;
            }
            // The flag is set before any query runs, so a reentrant or later call returns
            // MsgJXgBvR3 as it stands. That includes the state after a search that found nothing,
            // because that path returns "" without assigning the field.
            zeDJxCQgSE = true;
            try
            {
                // Holds the values found under key 12908 of drives that passed every filter but
                // whose own serial was unusable. The second pass looks for these among the objects
                // of the other query.
                System.Collections.ArrayList deviceIds = new System.Collections.ArrayList();
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12846));
                System.Management.ManagementObject drive;
                System.Management.ManagementObjectCollection media;
                string deviceId;
                System.Management.ManagementObject medium;
                // The enumerator is released in the finally below, even when the loop returns
                // early with a serial.
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator drives = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(SearcherGet(searcher));
                try
                {
                    while (IvG1AZpbQQRCAiiqtxS(drives))
                    {
                        drive = (System.Management.ManagementObject)ooR1YspSiwrHv9cblHV(drives);
                        // Both keys are read again below with ToString, so a null for either one
                        // skips the drive before those calls.
                        if (RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12908)) == null
                            || RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)) == null)
                        {
                            continue;
                        }
                        // The drive must pass both THD6uttoxS7mdhPIERK tests on the same key-12804
                        // value; failing either one skips it.
                        if (!THD6uttoxS7mdhPIERK(RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3298))
                            || !THD6uttoxS7mdhPIERK(RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12834)))
                        {
                            continue;
                        }
                        accepted = true;
                        // A drive is rejected only when its key-12760 value exists and
                        // AiSiGetwZkZFeVFM2HY matches it against the constant. A null there leaves
                        // the drive accepted.
                        if (RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12760)) != null
                            && AiSiGetwZkZFeVFM2HY(RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12760)).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12928)))
                        {
                            accepted = false;
                        }
                        if (!accepted)
                        {
                            continue;
                        }
                        serialValue = RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962));
                        // There are three fallback cases: no serial value; a value that is empty
                        // after JrsUpJtjRoB5nqc4UKH; or a value for which MZt5cSpla5ShryYETZ7 at
                        // index 0 equals Fjr4UXtnXsLds4KCAiu(31). In each case the drive's id is
                        // kept for the second pass.
                        if (serialValue == null
                            || AiSiGetwZkZFeVFM2HY(JrsUpJtjRoB5nqc4UKH(serialValue.ToString()), string.Empty)
                            || MZt5cSpla5ShryYETZ7(serialValue.ToString(), 0) == Fjr4UXtnXsLds4KCAiu(31))
                        {
                            ArrayListAdd(deviceIds, RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12908)).ToString());
                            continue;
                        }
                        // The first drive that passes every check wins, and later drives are never
                        // examined. The processed serial is cached so later calls return it
                        // without querying.
                        MsgJXgBvR3 = JrsUpJtjRoB5nqc4UKH(serialValue.ToString());
                        result = (string)MsgJXgBvR3;
                        return result;
                    }
                }
                finally
                {
                    if (drives != null) JNa71OpuZsaTkckQyG0(drives);
                }
                // The second query runs only after no drive yielded a direct serial. It runs even
                // when deviceIds is empty, in which case the outer loop below does nothing and ""
                // is returned.
                searcher = new System.Management.ManagementObjectSearcher(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12990));
                media = (System.Management.ManagementObjectCollection)SearcherGet(searcher);
                System.Collections.IEnumerator ids = (System.Collections.IEnumerator)ArrayListGetEnumerator(deviceIds);
                try
                {
                    while (EnumeratorMoveNext(ids))
                    {
                        deviceId = (string)EnumeratorCurrent(ids);
                        // A new enumerator over the same collection is taken for each id, so every
                        // id scans the whole result set from its start.
                        System.Management.ManagementObjectCollection.ManagementObjectEnumerator mediaEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(media);
                        try
                        {
                            while (IvG1AZpbQQRCAiiqtxS(mediaEnumerator))
                            {
                                medium = (System.Management.ManagementObject)ooR1YspSiwrHv9cblHV(mediaEnumerator);
                                if (RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13060)) == null)
                                {
                                    continue;
                                }
                                tag = RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13060)).ToString();
                                // Only objects whose key-13060 value matches the current device
                                // id, according to AiSiGetwZkZFeVFM2HY, are considered.
                                if (!AiSiGetwZkZFeVFM2HY(tag, deviceId))
                                {
                                    continue;
                                }
                                if (RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962)) == null)
                                {
                                    continue;
                                }
                                mediaSerial = RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962));
                                if (mediaSerial == null
                                    || AiSiGetwZkZFeVFM2HY(mediaSerial.ToString(), string.Empty)
                                    || MZt5cSpla5ShryYETZ7(mediaSerial.ToString(), 0) == Fjr4UXtnXsLds4KCAiu(31))
                                {
                                    // An unusable serial on the matched object ends the scan for
                                    // this id, even if other objects carry the same tag, and moves
                                    // on to the next collected id.
                                    break;
                                }
                                // Unlike the direct path, this value goes through
                                // taxealttL5bvTW7bHP0 after JrsUpJtjRoB5nqc4UKH, with a constant
                                // and "" as its other arguments.
                                MsgJXgBvR3 = taxealttL5bvTW7bHP0(JrsUpJtjRoB5nqc4UKH(mediaSerial.ToString()), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(94), "");
                                result = (string)MsgJXgBvR3;
                                return result;
                            }
                        }
                        finally
                        {
                            if (mediaEnumerator != null) JNa71OpuZsaTkckQyG0(mediaEnumerator);
                        }
                    }
                }
                finally
                {
                    // The id enumerator is disposed only if it implements IDisposable; the as-cast
                    // yields null otherwise.
                    System.IDisposable disposable = ids as System.IDisposable;
                    if (disposable != null) JNa71OpuZsaTkckQyG0(disposable);
                }
            }
            catch
            {
                // An exception in either pass caches "" and falls through to the return below.
                MsgJXgBvR3 = "";
            }
            return "";
        }

        /// <summary>
        /// One-shot cache around InvokeNestedFactory2. The first call stores either its result or a
        /// fallback constant, and every later call returns that stored value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDeviceDiskSerial()
        {
            if (itvJ8AJOE7)
            {
                return (string)ecAJ6dih1o;
            }
            // Setting the flag before the call means a reentrant call during InvokeNestedFactory2
            // returns ecAJ6dih1o before it has been assigned.
            itvJ8AJOE7 = true;
            try
            {
                ecAJ6dih1o = InvokeNestedFactory2();
            }
            catch
            {
                // The fallback is cached like a real result, so a single failure fixes the value
                // for the rest of the process.
                ecAJ6dih1o = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13070);
            }
            return (string)ecAJ6dih1o;
        }

        /// <summary>
        /// Same two-pass search as GetDiskSerial, but it never takes a serial from the drive
        /// objects themselves. Those are used only to collect ids, and the serial always comes from
        /// a matched object of the second query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetMediaSerial()
        {
            System.Management.ManagementObject medium = default;
            object serialValue = default;
            string result = default;
            if (XIOJj9baxA)
            {
                return (string)g9jJyQ72Pp;
            }
            // As in GetDiskSerial, the flag is set before querying. g9jJyQ72Pp is assigned only on
            // success or on an exception.
            XIOJj9baxA = true;
            try
            {
                System.Collections.ArrayList deviceIds = new System.Collections.ArrayList();
                System.Management.ManagementObject drive;
                System.Management.ManagementObjectCollection media;
                string deviceId;
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator mediaEnumerator;
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator drives = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(SearcherGetResults(new System.Management.ManagementObjectSearcher(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12846))));
                try
                {
                    while (IvG1AZpbQQRCAiiqtxS(drives))
                    {
                        drive = (System.Management.ManagementObject)ooR1YspSiwrHv9cblHV(drives);
                        if (RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12908)) == null
                            || RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)) == null)
                        {
                            continue;
                        }
                        // Here only the first key-12804 test filters drives out. There is no
                        // key-12760 rejection step.
                        if (!THD6uttoxS7mdhPIERK(RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3298)))
                        {
                            continue;
                        }
                        // A drive that passes the first test but fails this second one is skipped
                        // silently instead of being collected.
                        if (THD6uttoxS7mdhPIERK(RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12804)).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12834)))
                        {
                            ArrayListAdd(deviceIds, RXj611tEbkO7QeyuwCN(drive, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12908)).ToString());
                        }
                    }
                }
                finally
                {
                    if (drives != null) JNa71OpuZsaTkckQyG0(drives);
                }
                media = (System.Management.ManagementObjectCollection)SearcherGetResults(new System.Management.ManagementObjectSearcher(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12990)));
                System.Collections.IEnumerator ids = (System.Collections.IEnumerator)ArrayListGetEnumerator(deviceIds);
                try
                {
                    while (EnumeratorMoveNext(ids))
                    {
                        deviceId = (string)EnumeratorCurrent(ids);
                        // A fresh enumerator per id again restarts the scan of the whole media
                        // collection.
                        mediaEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(media);
                        try
                        {
                            while (IvG1AZpbQQRCAiiqtxS(mediaEnumerator))
                            {
                                medium = (System.Management.ManagementObject)ooR1YspSiwrHv9cblHV(mediaEnumerator);
                                if (RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13060)) == null)
                                {
                                    continue;
                                }
                                if (!AiSiGetwZkZFeVFM2HY(RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13060)).ToString(), deviceId))
                                {
                                    continue;
                                }
                                if (RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962)) == null)
                                {
                                    continue;
                                }
                                serialValue = RXj611tEbkO7QeyuwCN(medium, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962));
                                if (serialValue == null
                                    || AiSiGetwZkZFeVFM2HY(serialValue.ToString(), string.Empty)
                                    || MZt5cSpla5ShryYETZ7(serialValue.ToString(), 0) == Fjr4UXtnXsLds4KCAiu(31))
                                {
                                    // An empty or rejected serial ends the search for this id
                                    // only; the next collected id is tried.
                                    break;
                                }
                                // The value is cached after JrsUpJtjRoB5nqc4UKH alone, with no
                                // taxealttL5bvTW7bHP0 step.
                                g9jJyQ72Pp = JrsUpJtjRoB5nqc4UKH(serialValue.ToString());
                                result = (string)g9jJyQ72Pp;
                                return result;
                            }
                        }
                        finally
                        {
                            if (mediaEnumerator != null) JNa71OpuZsaTkckQyG0(mediaEnumerator);
                        }
                    }
                }
                finally
                {
                    System.IDisposable disposable = ids as System.IDisposable;
                    if (disposable != null) JNa71OpuZsaTkckQyG0(disposable);
                }
            }
            catch
            {
                // Any exception in either pass caches "" for later calls, and this call returns
                // "".
                g9jJyQ72Pp = "";
            }
            return "";
        }

        /// <summary>
        /// Returns the first non-empty key-12642 property value among the instances of the class
        /// named by constant 12586, cached in k1RJEsRlD3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string rHIJnbGY7r()
        {
            if (!gAVJKg3jPh)
            {
                try
                {
                    string value = string.Empty;
                    System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12586));
                    // kxYNeSpeJU9qwoCGgCB turns the ManagementClass into the instance collection
                    // that is walked below.
                    System.Management.ManagementObjectCollection instances = (System.Management.ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass);
                    System.Management.ManagementObject instance;
                    System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(instances);
                    try
                    {
                        while (IvG1AZpbQQRCAiiqtxS(enumerator))
                        {
                            instance = (System.Management.ManagementObject)ooR1YspSiwrHv9cblHV(enumerator);
                            // value stays empty whenever the loop continues, because a non-empty
                            // value breaks out and an empty one is reset. Each further instance is
                            // therefore tried.
                            if (AiSiGetwZkZFeVFM2HY(value, string.Empty))
                            {
                                try
                                {
                                    // A failure on one instance, such as a missing property or a
                                    // null value before ToString, is swallowed by the inner catch,
                                    // and the loop moves on to the next instance.
                                    value = GetPropertyValue(GetPropertyData(GetManagementProperties(instance), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12642))).ToString();
                                    if (GetStringLength(value) != 0)
                                    {
                                        break;
                                    }
                                    // A zero-length value is treated as absent, so the next
                                    // instance can supply one.
                                    value = string.Empty;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator != null) JNa71OpuZsaTkckQyG0(enumerator);
                    }
                    // Stores the result even when it is empty. An exception before this line
                    // leaves k1RJEsRlD3 with its previous value.
                    k1RJEsRlD3 = value;
                }
                catch
                {
                }
                // The flag is set after the attempt whether it succeeded or not, so a failed
                // lookup is never retried.
                gAVJKg3jPh = true;
            }
            // Normalizes a cached empty result to "" before returning it.
            if (AiSiGetwZkZFeVFM2HY(k1RJEsRlD3, string.Empty))
            {
                k1RJEsRlD3 = "";
            }
            return (string)k1RJEsRlD3;
        }

        /// <summary>
        /// Returns the first non-empty key-12962 property value among the instances of the class
        /// named by constant 13104, cached in tdHJQ3HTha with the same one-attempt rule as
        /// rHIJnbGY7r.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string aZnJbutbIU()
        {
            string result = default;
            if (!ot5JN59aOa)
            {
                result = string.Empty;
                try
                {
                    // result has just been set to string.Empty, so on this path the branch is
                    // entered.
                    if (AiSiGetwZkZFeVFM2HY(result, string.Empty))
                    {
                        System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13104));
                        System.Management.ManagementObjectCollection instances = (System.Management.ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass);
                        System.Management.ManagementObject instance;
                        string value;
                        System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(instances);
                        try
                        {
                            while (IvG1AZpbQQRCAiiqtxS(enumerator))
                            {
                                instance = (System.Management.ManagementObject)ooR1YspSiwrHv9cblHV(enumerator);
                                // result is empty whenever the loop continues, because a non-empty
                                // value breaks out first. Each remaining instance is therefore
                                // tried.
                                if (AiSiGetwZkZFeVFM2HY(result, string.Empty))
                                {
                                    try
                                    {
                                        // Exceptions while reading one instance's property are
                                        // swallowed, and the next instance is tried.
                                        value = GetPropertyValue(GetPropertyData(GetManagementProperties(instance), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962))).ToString();
                                        result = value;
                                        if (GetStringLength(result) != 0)
                                        {
                                            break;
                                        }
                                        result = string.Empty;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (enumerator != null) JNa71OpuZsaTkckQyG0(enumerator);
                        }
                    }
                }
                catch
                {
                }
                // Assigned after both try blocks, so an outer exception still caches whatever
                // result held, at least string.Empty. The flag then prevents any retry.
                tdHJQ3HTha = result;
                ot5JN59aOa = true;
            }
            // Normalizes a cached empty value to "" before returning it.
            if (AiSiGetwZkZFeVFM2HY(tdHJQ3HTha, string.Empty))
            {
                tdHJQ3HTha = "";
            }
            return (string)tdHJQ3HTha;
        }
    }
}
