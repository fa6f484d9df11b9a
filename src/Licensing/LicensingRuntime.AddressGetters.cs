/*
 * Reads machine identifiers through System.Management queries and keeps each result in a static
 * field guarded by a bool flag. Once a flag is true, later calls return the stored field without
 * querying again. The flag is set even when the query throws, so a failure is not retried and the
 * field keeps whatever it held before. The WMI getters create a ManagementClass, enumerate its
 * instances with helper calls, and read named properties through further helpers. The combined
 * getters join the results of GetRuntimeValue13, 14 and 15 with a separator string.
 */
namespace Licensing
{
  internal sealed partial class LicensingRuntime
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetAdapterAddress()
    {
      // The first call scans the instances and stores the result in RlkJVmMWiR; every later call
      // skips straight to the return.
      if (!O1MJkQxxR3)
      {
        try
        {
          string address = string.Empty;
          // The class name and every property name come from the string lookup at the given key,
          // so changing a key changes what is queried.
          System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13146));
          System.Management.ManagementObjectCollection objectCollection = (System.Management.ManagementObjectCollection) kxYNeSpeJU9qwoCGgCB(managementClass);
          System.Management.ManagementObjectCollection.ManagementObjectEnumerator objectEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator) nlUWMbpCWRl5qGkJ7Cd(objectCollection);
          try
          {
            while (IvG1AZpbQQRCAiiqtxS(objectEnumerator))
            {
              System.Management.ManagementObject current = (System.Management.ManagementObject) ooR1YspSiwrHv9cblHV(objectEnumerator);
              // This check runs before each instance is examined; when the helper comparison of
              // address with string.Empty returns false, the scan ends, so a captured value is
              // never overwritten by a later instance.
              if (!AiSiGetwZkZFeVFM2HY(address, string.Empty))
                break;
              // A failure reading one instance is swallowed here, so one bad instance does not
              // abort the scan of the others.
              try
              {
                // The property at key 13216 is null-checked before it is unboxed to bool, because
                // casting null to bool would throw.
                if (RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13216)) != null
                    && (bool) RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13216))
                    && RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13238)) != null)
                {
                  // Unlike GetMachineAddress, this branch accepts the property value even when its
                  // text is empty.
                  address = RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13238)).ToString();
                  // The value is passed to a helper along with the string at key 9652 and an empty
                  // string before it is kept.
                  address = (string) taxealttL5bvTW7bHP0(address, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(9652), "");
                }
              }
              catch
              {
              }
            }
          }
          finally
          {
            // The enumerator is released in finally, so the WMI resources are freed even when the
            // loop throws.
            if (objectEnumerator != null)
              JNa71OpuZsaTkckQyG0(objectEnumerator);
          }
          // Reached only if no exception escaped the scan; otherwise RlkJVmMWiR is left unchanged.
          RlkJVmMWiR = address;
        }
        catch
        {
        }
        O1MJkQxxR3 = true;
      }
      return (string) RlkJVmMWiR;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetMachineAddress()
    {
      // Same caching pattern as GetAdapterAddress, using flag R3fdY0gElA and field XoPJzbjRbK.
      if (!R3fdY0gElA)
      {
        try
        {
          // The value from InvokeNestedFactory3 is preferred; the WMI scan below runs only when
          // its length is zero.
          string address = (string) InvokeNestedFactory3();
          if (GetStringLength(address) == 0)
          {
            // The address is reset to string.Empty so the loop guard at the next line sees its
            // starting value.
            address = string.Empty;
            System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13146));
            System.Management.ManagementObjectCollection objectCollection = (System.Management.ManagementObjectCollection) kxYNeSpeJU9qwoCGgCB(managementClass);
            System.Management.ManagementObjectCollection.ManagementObjectEnumerator objectEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator) nlUWMbpCWRl5qGkJ7Cd(objectCollection);
            try
            {
              while (IvG1AZpbQQRCAiiqtxS(objectEnumerator))
              {
                System.Management.ManagementObject current = (System.Management.ManagementObject) ooR1YspSiwrHv9cblHV(objectEnumerator);
                if (!AiSiGetwZkZFeVFM2HY(address, string.Empty))
                  break;
                try
                {
                  // Beyond the checks in GetAdapterAddress, this also requires the property text
                  // to be non-empty, so an instance with an empty value is skipped and the scan
                  // moves on.
                  if (RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13216)) != null
                      && (bool) RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13216))
                      && RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13238)) != null
                      && GetStringLength(RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13238)).ToString()) > 0)
                  {
                    // The raw property text goes through helper xT8m4Ht4qC8FIx0WReT first, then
                    // the same key-9652 helper used in GetAdapterAddress.
                    address = (string) xT8m4Ht4qC8FIx0WReT(RXj611tEbkO7QeyuwCN(current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13238)).ToString());
                    address = (string) taxealttL5bvTW7bHP0(address, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(9652), "");
                  }
                }
                catch
                {
                }
              }
            }
            finally
            {
              if (objectEnumerator != null)
                JNa71OpuZsaTkckQyG0(objectEnumerator);
            }
          }
          // Whether it came from the factory or from the scan, the address is stored here; an
          // exception anywhere above leaves XoPJzbjRbK unchanged.
          XoPJzbjRbK = address;
        }
        catch
        {
        }
        R3fdY0gElA = true;
      }
      return (string) XoPJzbjRbK;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetCombinedId()
    {
      if (!WX1dJTs1eh)
      {
        try
        {
          // Joins two runtime values with the separator at key 12100; with values "A" and "B" and
          // separator S the result is "ASB".
          Ynbd3mxSfF = hNQJSotaWARE1X5TFaL(GetRuntimeValue13(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100), GetRuntimeValue14());
        }
        catch
        {
        }
        WX1dJTs1eh = true;
      }
      return (string) Ynbd3mxSfF;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetFullId()
    {
      if (!ilXdGKrHUJ)
      {
        try
        {
          // Five parts joined in order with the separator twice; with values "A", "B", "C" and
          // separator S the result is "ASBSC".
          IO3ddkQAM5 = ConcatArray(new string[5]
          {
            (string) GetRuntimeValue13(),
            fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100),
            (string) GetRuntimeValue14(),
            fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100),
            (string) GetRuntimeValue15()
          });
        }
        catch
        {
        }
        ilXdGKrHUJ = true;
      }
      return (string) IO3ddkQAM5;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetCachedFirstValue()
    {
      // No try block is needed here because ReadFirstProperty catches its own failures and returns
      // "", which is then cached.
      if (!eV9d9S5Mrh)
      {
        jEXdlPritr = ReadFirstProperty();
        eV9d9S5Mrh = true;
      }
      return (string) jEXdlPritr;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string ReadFirstProperty()
    {
      try
      {
        string value = string.Empty;
        // All three Read methods query the same class at key 12538 and differ only in the property
        // key they read.
        System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12538));
        System.Management.ManagementObjectCollection objectCollection = (System.Management.ManagementObjectCollection) kxYNeSpeJU9qwoCGgCB(managementClass);
        System.Management.ManagementObjectCollection.ManagementObjectEnumerator objectEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator) nlUWMbpCWRl5qGkJ7Cd(objectCollection);
        try
        {
          while (IvG1AZpbQQRCAiiqtxS(objectEnumerator))
          {
            System.Management.ManagementObject current = (System.Management.ManagementObject) ooR1YspSiwrHv9cblHV(objectEnumerator);
            try
            {
              // The property data at key 13262 is checked for null before its value is read, so
              // instances lacking the property are skipped.
              if (GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13262)) != null)
              {
                if (GetPropertyValue(GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13262))) != null
                    && AiSiGetwZkZFeVFM2HY(value, string.Empty))
                {
                  // A non-empty value ends the scan at once; an empty one is reset to string.Empty
                  // so the next instance can still be tried.
                  value = GetPropertyValue(GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13262))).ToString();
                  if (GetStringLength(value) != 0)
                    break;
                  value = string.Empty;
                }
              }
            }
            catch
            {
            }
          }
        }
        finally
        {
          if (objectEnumerator != null)
            JNa71OpuZsaTkckQyG0(objectEnumerator);
        }
        // When the helper comparison with string.Empty holds, the result is set to the literal "",
        // so callers always compare against one fixed value.
        if (AiSiGetwZkZFeVFM2HY(value, string.Empty))
          value = "";
        return value;
      }
      catch
      {
        // Any failure while creating the query or enumerating returns "" instead of throwing.
        return "";
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetCachedSecondValue()
    {
      // Same caching pattern, with flag MF5deksTWV and field wHrdWkR1MI; a failed read is cached
      // as "".
      if (!MF5deksTWV)
      {
        wHrdWkR1MI = ReadSecondProperty();
        MF5deksTWV = true;
      }
      return (string) wHrdWkR1MI;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string ReadSecondProperty()
    {
      try
      {
        string value = string.Empty;
        System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12538));
        System.Management.ManagementObjectCollection objectCollection = (System.Management.ManagementObjectCollection) kxYNeSpeJU9qwoCGgCB(managementClass);
        System.Management.ManagementObjectCollection.ManagementObjectEnumerator objectEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator) nlUWMbpCWRl5qGkJ7Cd(objectCollection);
        try
        {
          while (IvG1AZpbQQRCAiiqtxS(objectEnumerator))
          {
            System.Management.ManagementObject current = (System.Management.ManagementObject) ooR1YspSiwrHv9cblHV(objectEnumerator);
            try
            {
              // Unlike ReadFirstProperty, the comparison with string.Empty is checked before the
              // property lookup, so no lookup happens once a value is held.
              if (AiSiGetwZkZFeVFM2HY(value, string.Empty))
              {
                if (GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12454)) != null
                    && GetPropertyValue(GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12454))) != null)
                {
                  // The property at key 12454 is used; an empty value is cleared so scanning
                  // continues with the next instance.
                  value = GetPropertyValue(GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12454))).ToString();
                  if (GetStringLength(value) != 0)
                    break;
                  value = string.Empty;
                }
              }
            }
            catch
            {
            }
          }
        }
        finally
        {
          if (objectEnumerator != null)
            JNa71OpuZsaTkckQyG0(objectEnumerator);
        }
        // Result is set to "" when the comparison holds, keeping the same return contract as
        // ReadFirstProperty.
        if (AiSiGetwZkZFeVFM2HY(value, string.Empty))
          value = "";
        return value;
      }
      catch
      {
        return "";
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string GetCachedThirdValue()
    {
      // Same caching pattern, with flag dHQd5D4Fvj and field m3udP4ydZx.
      if (!dHQd5D4Fvj)
      {
        m3udP4ydZx = ReadThirdProperty();
        dHQd5D4Fvj = true;
      }
      return (string) m3udP4ydZx;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string ReadThirdProperty()
    {
      try
      {
        string value = string.Empty;
        System.Management.ManagementClass managementClass = new System.Management.ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12538));
        System.Management.ManagementObjectCollection objectCollection = (System.Management.ManagementObjectCollection) kxYNeSpeJU9qwoCGgCB(managementClass);
        System.Management.ManagementObjectCollection.ManagementObjectEnumerator objectEnumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator) nlUWMbpCWRl5qGkJ7Cd(objectCollection);
        try
        {
          while (IvG1AZpbQQRCAiiqtxS(objectEnumerator))
          {
            System.Management.ManagementObject current = (System.Management.ManagementObject) ooR1YspSiwrHv9cblHV(objectEnumerator);
            try
            {
              if (AiSiGetwZkZFeVFM2HY(value, string.Empty))
              {
                // Reads the property at key 12962, otherwise following the same steps as
                // ReadSecondProperty.
                if (GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962)) != null
                    && GetPropertyValue(GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962))) != null)
                {
                  value = GetPropertyValue(GetPropertyData(GetManagementProperties(current), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12962))).ToString();
                  if (GetStringLength(value) != 0)
                    break;
                  value = string.Empty;
                }
              }
            }
            catch
            {
            }
          }
        }
        finally
        {
          // Disposal in finally runs whether the scan ends by break, by running out of instances
          // or by an exception.
          if (objectEnumerator != null)
            JNa71OpuZsaTkckQyG0(objectEnumerator);
        }
        if (AiSiGetwZkZFeVFM2HY(value, string.Empty))
          value = "";
        return value;
      }
      catch
      {
        // Query or enumeration failure yields "", which GetCachedThirdValue stores permanently.
        return "";
      }
    }
  }
}
