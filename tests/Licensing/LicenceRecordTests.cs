using System;
using System.IO;
using System.Reflection;
using Licensing;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class LicenceRecordTests
    {
        [Fact]
        public void ASaveThatCannotWriteItsFileStillPutsThePathFieldsBack()
        {
            var record = new LicensingRuntime.LicenseRecord();
            // The save trims this path field for the file and puts it back afterwards.
            FieldInfo path = record.GetType().GetField("ai2PCk6oJA", BindingFlags.NonPublic | BindingFlags.Instance);
            path.SetValue(record, " data.lic ");
            string missingFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "record.lic");

            // The save throws (here its record writer already fails on the hidden key names).
            Assert.ThrowsAny<Exception>(() => record.SaveWithRelativePaths(missingFolder, false));
            Assert.Equal(" data.lic ", path.GetValue(record));
        }
    }
}
