/*
 * Creates a linked pair of pseudo-terminals with socat in a fresh temporary directory, so
 * serial-port code runs without hardware. The constructor waits for both links and opens the
 * device end. The read helpers either wait for an exact byte count or collect until the line goes
 * quiet. Dispose closes the port, stops socat and removes the directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace VenderScriptLib.Tests.Support
{
    /// <summary>
    /// A socat pseudo-terminal pair: the code under test opens PortName, the test plays the device
    /// on the other end through Device.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly Process socat;
        private readonly string dir;

        public PtyPair(int baudRate = 9600)
        {
            // A new GUID per pair keeps tests that run at the same time from sharing link paths.
            dir = Path.Combine(Path.GetTempPath(), "pty" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PortName = Path.Combine(dir, "dut");
            string devicePath = Path.Combine(dir, "dev");
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,link={devicePath}") { UseShellExecute = false });
            // Waits up to 100 × 50 ms, about 5 s, for socat to create both links, then goes on
            // regardless.
            for (int i = 0; i < 100 && !(File.Exists(PortName) && File.Exists(devicePath)); i++)
            {
                Thread.Sleep(50);
            }
            Device = new SerialPort(devicePath, baudRate) { ReadTimeout = 3000, WriteTimeout = 3000, Encoding = Encoding.ASCII };
            Device.Open();
        }

        public string PortName { get; }

        public SerialPort Device { get; }

        /// <summary>Reads exactly count bytes sent by the code under test.</summary>
        public byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Read may return fewer bytes than asked for, so the loop keeps filling from the
                // current offset.
                read += Device.Read(buffer, read, count - read);
            }
            return buffer;
        }

        /// <summary>Reads what arrives until the line stays quiet for quietMs.</summary>
        public byte[] ReadAvailable(int quietMs = 300)
        {
            var data = new System.Collections.Generic.List<byte>();
            int oldTimeout = Device.ReadTimeout;
            // The timeout serves as the quiet period: the TimeoutException thrown after quietMs of
            // silence ends the loop.
            Device.ReadTimeout = quietMs;
            try
            {
                byte[] buffer = new byte[256];
                while (true)
                {
                    int n = Device.Read(buffer, 0, buffer.Length);
                    for (int i = 0; i < n; i++) data.Add(buffer[i]);
                }
            }
            catch (TimeoutException)
            {
            }
            finally
            {
                // Restores the caller's timeout so that later reads block as before.
                Device.ReadTimeout = oldTimeout;
            }
            return data.ToArray();
        }

        public void Write(byte[] data)
        {
            Device.Write(data, 0, data.Length);
        }

        public void Write(string text)
        {
            Device.Write(text);
        }

        public void Dispose()
        {
            // Each step has its own catch, so a failure while closing the port still lets socat be
            // stopped and the directory removed.
            try { Device.Close(); } catch (Exception) { }
            try { if (!socat.HasExited) socat.Kill(); socat.WaitForExit(2000); } catch (Exception) { }
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }
    }
}
