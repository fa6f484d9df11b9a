#pragma warning disable 1591

using System;
using System.Threading.Tasks;
using Ivi.Visa;

namespace VenderScriptLib.SCPI
{
	/// <summary>
	/// Transport that sends text commands through a port operator chosen from the resource name
	/// when Connect runs.
	/// </summary>
	public class VisaTransportLayer : TransportLayer
	{
		private PortOperatorBase portOperatorBase;

		private string strResourceName;

		private Task readTask;

		public VisaTransportLayer(string resourceName)
		{
			strResourceName = resourceName;
		}

		/// <summary>
		/// A serial (ASRL) resource: its operator carries the line settings, and Connect keeps it
		/// when the name matches none of its other kinds.
		/// </summary>
		public VisaTransportLayer(string resourceName, int baudRate, SerialParity parity, SerialStopBitsMode stopBits, int dataBits)
		{
			strResourceName = resourceName;
			portOperatorBase = new RS232PortOperator(resourceName, baudRate, parity, stopBits, dataBits);
		}

		public string ResourceName
		{
			get
			{
				return strResourceName;
			}
			set
			{
				strResourceName = value;
			}
		}

		public override bool Connect()
		{
			if (string.IsNullOrEmpty(ResourceName))
			{
				// An empty name leaves the connection state untouched and returns whatever it
				// already was.
				return connected;
			}
			try
			{
				// Checks run in order and the first match wins, so a name matching more than one
				// test gets the GPIB operator first. With no match the operator from the
				// constructor or an earlier call is reused only for the same resource name. An
				// operator from an earlier call is closed before it is replaced or reopened.
				if (portOperatorBase != null)
				{
					portOperatorBase.Close();
				}
				if (ResourceName.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3286)))
				{
					portOperatorBase = new GPIBPortOperator(ResourceName);
				}
				else if (ResourceName.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3272)))
				{
					portOperatorBase = new LANPortOperator(ResourceName);
				}
				else if (ResourceName.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3298)))
				{
					portOperatorBase = new USBPortOperator(ResourceName);
				}
				else if (portOperatorBase != null && portOperatorBase.Address != ResourceName)
				{
					portOperatorBase = null;
				}
				try
				{
					if (portOperatorBase != null)
					{
						portOperatorBase.Open();
						connected = true;
					}
					else
					{
						connected = false;
					}
				}
				catch (Exception ex)
				{
					// A failed Open is logged and leaves the transport not connected.
					SmartFrameWork.Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10400) + ex.Message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3980));
					connected = false;
				}
			}
			catch (Exception ex2)
			{
				SmartFrameWork.Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10436) + ex2.Message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3980));
				connected = false;
			}
			return connected;
		}

		public override bool DisConnect()
		{
			try
			{
				// Throws if Connect never created an operator; the catch then logs it and the
				// result reflects the old state.
				portOperatorBase.Close();
				connected = false;
			}
			catch (Exception ex)
			{
				SmartFrameWork.Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10478) + ex.Message, "");
			}
			// Reports success as "not connected", so a failed Close returns false.
			return !connected;
		}

		public override void TPDataSend(string sendCmd)
		{
			// Null or empty commands are dropped without writing anything.
			if (string.IsNullOrEmpty(sendCmd))
			{
				return;
			}
			try
			{
				// Writes are skipped silently when no port is open.
				if (portOperatorBase != null && portOperatorBase.IsPortOpen)
				{
					portOperatorBase.WriteLine(sendCmd);
					if (sendCmd.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(88)))
					{
						// Only commands containing the marker expect a reply; a background task
						// reads one line so the caller is not blocked. Each new query replaces readTask
						// without waiting for an earlier read.
						readTask = Task.Factory.StartNew(new Action(ReceiveData));
					}
				}
			}
			catch (Exception ex)
			{
				// The failure is logged and passed on, so the caller does not wait for a reply to a
				// command that was not sent.
				SmartFrameWork.Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10516) + ex.Message, "");
				throw;
			}
		}

		public override string ToString()
		{
			return string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10552), ResourceName);
		}

		private void ReceiveData()
		{
			try
			{
				string reply = portOperatorBase.ReadLine();
				// Runs on a pool thread, so data-received handlers are called off the sender's
				// thread.
				fireDataReceived(reply);
			}
			catch (Exception ex)
			{
				SmartFrameWork.Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10566) + ex.Message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(3980));
			}
		}
	}
}
