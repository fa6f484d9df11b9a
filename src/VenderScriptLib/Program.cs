/*
 * Creates an Nmea0183 object with "5520" and 9600, starts it, then prints a greeting.
 */
using System;
using System.ComponentModel;

namespace VenderScriptLib
{
    [LicenseProvider(typeof(LicenceProviderImpl))]
    class Program
    {
        static Program()
        {
            LicenseManager.Validate(typeof(Program));
        }

        static void Main(object args)
        {
            VenderScriptLib.NMEA0183.Nmea0183 sub = new NMEA0183.Nmea0183("5520", 9600);
            sub.Start();

            Console.WriteLine("Hello World!");
            // Blocks until a key is pressed, keeping the console open.
            Console.ReadKey();
        }
    }
}
