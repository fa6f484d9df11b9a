/*
 * Writes a license record to a file while its six path-valued fields temporarily hold rewritten
 * values. SaveWithRelativePaths snapshots those fields and passes each non-empty one through
 * axHeEd89Dj with the target file path. It then writes either the bytes from SToevaonOf or the
 * output of krhepdNAWr, and restores the snapshot in a finally block. diCeKHxwvm is a separate
 * helper that joins a base directory and a file name, unless the name has to stay as given.
 */
namespace Licensing {
    using System.IO;
    using System.Runtime.CompilerServices;
    
    internal sealed partial class LicensingRuntime {
        
        internal sealed partial class LicenseRecord {
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public string diCeKHxwvm(string basePath, string fileName) {
                // The name is kept as given when it starts with '<' or holds nothing but the two
                // stripped strings. Otherwise it becomes the processed base path, a backslash,
                // then the name.
                string text4;
                try {
                    if ((fileName != null) 
                                && (fileName.Length > 0) 
                                && (fileName[0] == '<')) {
                        // For example, "<x>" comes back as "<x>" without basePath being touched.
                        text4 = fileName;
                    }
                    else if (fileName.Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23596), "").Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23602), "") == "") {
                        text4 = fileName;
                    }
                    else {
                        text4 = (q28Q8jlXMPrrwOBlUVF(basePath) + @"\" + fileName);
                    }
                }
                catch {
                    // A null fileName fails the first test and throws in Replace, which lands
                    // here, so the method returns null instead of throwing.
                    text4 = fileName;
                }
                return text4;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SaveWithRelativePaths(string filePath, bool writeDefault) {
                // All six fields are copied first, because the finally block relies on these
                // copies to put the record back exactly as it was.
                string savedPath6 = (string) this.VcmPVjGgCy;
                string savedPath1 = (string) this.RtvPOVN4wO;
                string savedPath2 = (string) this.UIKPLJtEgV;
                string savedPath3 = (string) this.AKJPRK7ojR;
                string savedPath4 = (string) this.D7JPStLoWY;
                string savedPath5 = (string) this.ai2PCk6oJA;
                // ai2PCk6oJA is transformed before the rewrite below, but savedPath5 holds its
                // value from before this step, so the restore undoes both changes.
                this.ai2PCk6oJA = k0VH7JlBGBH3bGr0mDE(this.ai2PCk6oJA);

                // Fields whose length is zero keep their current value.
                if (GetStringLength(this.VcmPVjGgCy) > 0)
                {
                    this.VcmPVjGgCy = axHeEd89Dj(filePath, (string) this.VcmPVjGgCy);
                }
                if (GetStringLength(this.RtvPOVN4wO) > 0)
                {
                    this.RtvPOVN4wO = axHeEd89Dj(filePath, (string) this.RtvPOVN4wO);
                }
                if (GetStringLength(this.UIKPLJtEgV) > 0)
                {
                    this.UIKPLJtEgV = axHeEd89Dj(filePath, (string) this.UIKPLJtEgV);
                }
                if (GetStringLength(this.AKJPRK7ojR) > 0)
                {
                    this.AKJPRK7ojR = axHeEd89Dj(filePath, (string) this.AKJPRK7ojR);
                }
                if (GetStringLength(this.ai2PCk6oJA) > 0)
                {
                    this.ai2PCk6oJA = axHeEd89Dj(filePath, (string) this.ai2PCk6oJA);
                }
                if (GetStringLength(this.D7JPStLoWY) > 0)
                {
                    this.D7JPStLoWY = axHeEd89Dj(filePath, (string) this.D7JPStLoWY);
                }

                try
                {
                    if (writeDefault)
                    {
                        byte[] array = SToevaonOf();
                        // FileMode.Create truncates an existing file, so the written bytes replace
                        // any earlier content.
                        FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                        try
                        {
                            a9BY0ilPGCbapDwGNug(stream, array, 0, array.Length);
                        }
                        finally
                        {
                            // Because this call is in a finally block, it runs even if the write
                            // throws.
                            PMdCkQlJw0xbQgbLi0b(stream);
                        }
                    }
                    else
                    {
                        // When writeDefault is false, this saves the result of krhepdNAWr(false,
                        // false) to filePath instead of the SToevaonOf bytes.
                        n1U9Aflkyu0EtglOLt0(krhepdNAWr(false, false), filePath);
                    }
                }
                finally
                {
                    // The restore is in a finally block, so the rewritten paths are put back even
                    // when writing throws.
                    this.VcmPVjGgCy = savedPath6;
                    this.RtvPOVN4wO = savedPath1;
                    this.D7JPStLoWY = savedPath4;
                    this.ai2PCk6oJA = savedPath5;
                    this.UIKPLJtEgV = savedPath2;
                    this.AKJPRK7ojR = savedPath3;
                }
            }
        }
    }
}
