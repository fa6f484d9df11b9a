using System;
using System.Text;
using System.Threading;
using System.IO.Ports;

namespace VenderScriptLib.NMEA0183
{
    // GPS Receiver class
    public class Nmea0183
    {
        // NMEA-0183 GPS receiving serial port
		private SerialPort Com_Gps;
        // Serial port receiving thread
        private Thread Read_Gps_Com_Th;
        private string show_rec_data;
        private struct GPRMC_PARA
        {
            public DateTime timestamp;
            public string latitude;
            public string longitude;
            public double altitude;
            public int satellites;
            public double speed;
            public double course;
        };
        /// <summary>
        /// This holds the latest values decoded from GPRMC and GPGGA sentences. Each sentence type
        /// updates only its own fields.
        /// </summary>
        GPRMC_PARA gprmc_data;
		// Constructor
		public Nmea0183(string PortName, int BaudRate)
		{
			//--------------------- 1. Serial port operation settings ------------------
			Com_Gps				= new SerialPort();
            Com_Gps.PortName    = PortName;
            Com_Gps.BaudRate    = BaudRate;
            // Set the size of the inbound buffer
            Com_Gps.ReadBufferSize = 4096;
            // Set data read timeout
            Com_Gps.ReadTimeout = 400;
            // Store received data
            show_rec_data = "";
            // Set Data Reception Thread
            Read_Gps_Com_Th = new Thread(Read_Gps_Com);
            // background thread
            Read_Gps_Com_Th.IsBackground = true;
		}
		/// <summary>
		/// Open the GPS function of serial port
		/// </summary>
        public void Start()
        {
            //------ 2. If the serial port is not open, open it ---------
            if (null != Com_Gps && false == Com_Gps.IsOpen)
            {
                Com_Gps.Open();
            }
            //------ 3. If the receiving thread does not start, then start the receiving thread ------
            if (null != Read_Gps_Com_Th && false == Read_Gps_Com_Th.IsAlive)
            {
                // A thread that has finished cannot be started again, so each Start runs a fresh
                // one; this check only stops a second Start while it is running.
                Read_Gps_Com_Th = new Thread(Read_Gps_Com);
                Read_Gps_Com_Th.IsBackground = true;
                Read_Gps_Com_Th.Start();
            }
        }
		/// <summary>
		/// Turn off the GPS function of the serial port
		/// </summary>
        public void Stop()
        {
            //------ 1. Turn off the receiving thread -------
            if (null != Read_Gps_Com_Th && Read_Gps_Com_Th.IsAlive)
            {
                // Stop ends the receiving thread before it closes the port, so the thread never
                // reads a closed port.
                Read_Gps_Com_Th.Abort();
                Read_Gps_Com_Th.Join();
            }
            //------ 2. Close the serial port if it is turned on ---------
            if (null != Com_Gps && Com_Gps.IsOpen)
            {
                // closure
                Com_Gps.Close();
            }
        }
        /// <summary>
        /// NMEA-0183 serial port reception
        /// </summary>
        private void Read_Gps_Com()
        {
            // The number of bytes in the received data
            int i = 0;
            // Received text waiting to be parsed
            string rec_str = "";
            // Store $ header data
            string []data;
            // Bytes of processed data
            byte[] rec_data;
            int rec_data_index;
            // Checksum characters of the sentence
            byte[] check_data;
            int check_sum;
            int check_value;
            int z;

            while (true)
            {
                // 1. Dormant and give up CPU control
                Thread.Sleep(100);
                // 2. If the serial port buffer has data, read it
                i = Com_Gps.BytesToRead;
                // Put the data into the Bytes array
                byte[] Bytes = new byte[i];
                // Read only when bytes are waiting: under Mono a zero-byte read waits the read
                // timeout and throws.
                if (i > 0)
                {
                    Com_Gps.Read(Bytes, 0, i);
                    rec_str = rec_str + Encoding.ASCII.GetString(Bytes, 0, i);
                }
                // Text before the first '$' lands in data[0] and is never parsed, which is why the
                // loop below starts at 1.
                data = rec_str.Split('$');

                if (data.Length != 0)
                {
                    // The display text is rebuilt from scratch on each pass, so only the sentences
                    // from this pass are printed.
                    show_rec_data = "";
                    // 3. Parse each sentence
                    for (z = 1; z < data.Length; z++)
                    {
                        show_rec_data = show_rec_data + "Sentence " + z.ToString() + ": " + data[z];
                        string[] str_array;
                        str_array = data[z].Split('*');
                        if (str_array.Length > 1)
                        {
                            string[] fields = str_array[0].Split(',');
                            check_data = Encoding.ASCII.GetBytes(str_array[1]);
                            // The part after '*' must be exactly four bytes: two hex checksum
                            // digits plus the trailing CR and LF. Any other length drops the
                            // sentence.
                            if (check_data.Length != 4)
                            {
                                continue;
                            }
                            if (!Uri.IsHexDigit((char)check_data[0]) || !Uri.IsHexDigit((char)check_data[1]))
                            {
                                continue;
                            }
                            // Convert the two hex characters of the checksum
                            if (check_data[0] > 64)
                            {
                                check_data[0] = Convert.ToByte((check_data[0] - 65 + 10) & 255);
                            }
                            else
                            {
                                check_data[0] = Convert.ToByte(check_data[0] - 48);
                            }
                            if (check_data[1] > 64)
                            {
                                check_data[1] = Convert.ToByte((check_data[1] - 65 + 10) & 255);
                            }
                            else
                            {
                                check_data[1] = Convert.ToByte(check_data[1] - 48);
                            }
                            // This combines the two digits into one byte, for example "4F" gives
                            // 4*16+15 = 79.
                            check_value = check_data[0] * 16 + check_data[1];

                            // XOR of all bytes between $ and *
                            rec_data = Encoding.ASCII.GetBytes(str_array[0]);
                            if (rec_data.Length == 0)
                            {
                                continue;
                            }
                            // The checksum is the XOR of every byte between '$' and '*'. The '$'
                            // and '*' themselves are excluded because the split has already
                            // removed them.
                            check_sum = rec_data[0];
                            for (rec_data_index = 1; rec_data_index < rec_data.Length; rec_data_index++)
                            {
                                check_sum ^= rec_data[rec_data_index];
                            }
                            // A mismatch skips only this sentence. The other sentences in the same
                            // read are still parsed.
                            if (check_sum != check_value)
                            {
                                continue;
                            }

                            if (fields[0] == "GPRMC")
                            {
                                // Field 2 must be "A" (valid fix), and at least 10 fields are
                                // needed because field 9 is read below.
                                if (fields.Length > 9 && fields[2] == "A")
                                {
                                    // Six characters of field 1 are taken as a prefix. A shorter
                                    // field would make Substring throw, so the sentence is skipped
                                    // instead.
                                    if (fields[1].Length < 6)
                                    {
                                        continue;
                                    }
                                    string dateTimeText = fields[9] + fields[1].Substring(0, 6);
                                    DateTime timestamp;
                                    double latitude;
                                    double longitude;
                                    double speed;
                                    double course;
                                    // If any one value fails to parse, the whole sentence is
                                    // skipped. gprmc_data then keeps its earlier values, with no
                                    // partial update.
                                    if (!DateTime.TryParseExact(dateTimeText, "ddMMyyHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out timestamp)
                                        || !double.TryParse(fields[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out latitude)
                                        || !double.TryParse(fields[5], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out longitude)
                                        || !double.TryParse(fields[7], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out speed)
                                        || !double.TryParse(fields[8], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out course))
                                    {
                                        continue;
                                    }
                                    gprmc_data.timestamp = timestamp;
                                    show_rec_data = show_rec_data + "time0:" + gprmc_data.timestamp.ToString("HH:mm:ss.ff") + "\r\n";

                                    // Field 3 is read as degrees*100 plus minutes. For example,
                                    // 3958.1234 gives 39 degrees and 58.123 minutes.
                                    gprmc_data.latitude = String.Format("{0}{1}度{2:N3}分", fields[4], (int)(latitude / 100), (latitude % 100));
                                    show_rec_data = show_rec_data + gprmc_data.latitude + "\r\n";

                                    gprmc_data.longitude = String.Format("{0}{1}度{2:N3}分", fields[6], (int)(longitude / 100), (longitude % 100));
                                    show_rec_data = show_rec_data + gprmc_data.longitude + "\r\n";

                                    // Speed in field 7 is multiplied by 1.852 to give km/h. For
                                    // example, 10 becomes 18.52.
                                    gprmc_data.speed = 1.852 * speed;
                                    show_rec_data = show_rec_data + "garmin speed:" + gprmc_data.speed.ToString() + "KM\\H\r\n";

                                    gprmc_data.course = course;
                                    show_rec_data = show_rec_data + "course:" + gprmc_data.course.ToString() + "º\r\n";
                                }
                            }
                            else if (fields[0] == "GPGGA")
                            {
                                int satellites;
                                double altitude;
                                // Ten fields are required so that fields 7 (satellites) and 9
                                // (altitude) both exist before they are parsed.
                                if (fields.Length < 10
                                    || !Int32.TryParse(fields[7], out satellites)
                                    || !double.TryParse(fields[9], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out altitude))
                                {
                                    continue;
                                }
                                gprmc_data.satellites = satellites;
                                show_rec_data = show_rec_data + "cap satellites:" + gprmc_data.satellites.ToString() + "\r\n";

                                gprmc_data.altitude = altitude;
                                show_rec_data = show_rec_data + "Height:" + gprmc_data.altitude.ToString() + "m\r\n";
                            }
                        }
                    }
                    // Nothing is printed on a pass that received no sentences.
                    if (show_rec_data != "")
                    {
                        Console.WriteLine(show_rec_data);
                    }
                }
                // The buffer is cleared after every pass, except for a last sentence that has not
                // reached its line end yet: it is kept and joined with its remainder.
                rec_str = (rec_str.EndsWith("\n") || rec_str.LastIndexOf('$') < 0) ? "" : rec_str.Substring(rec_str.LastIndexOf('$'));
            }
        }
    }
}
