/*
 * Holds the EDGE protocol settings. Tunable inputs feed a set of derived buffer and bandwidth
 * figures. CalcResultantValues recomputes every derived item from the current inputs. It runs once
 * at the end of the constructor and again whenever one of six inputs raises ValueChanged: outbound
 * bandwidth, max players, send rate, transport send queue size, reliable window time and
 * unreliable receive overhead. The port, timeout and retry settings do not subscribe because none
 * of the derived values reads them. The derived items are read-only and have Export set to false,
 * so they only show the sizing that the chosen settings produce in the editor.
 */
using System;
using Quickdata;
using Quickdata.Components;
using System.ComponentModel;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Assertions;
using Quickdata.QDUtilities;
using System.Windows.Forms;

namespace classlib.Network
{
	/// <summary>
	/// Class for configuring the EDGE protocol.
	/// </summary>
	public class EDGEProtocolConfig : RecordQDItem
	{
		/// <summary>
		/// Each of the two control constants adds one buffer to ControlOverhead, on top of one
		/// buffer per client.
		/// </summary>
		private const int ControlSendOverhead    = 1;
		private const int ControlReceiveOverhead = 1;
		private const int EDGEBufferSize		 = 1520;	// Max payload is ~1512 on the PS3, so use 8 byte padding

		private IntQDItem Port = new IntQDItem();
		private IntQDItem ConnectTimeout = new IntQDItem();
		private IntQDItem MaxConnectRetries	= new IntQDItem();
		private IntQDItem TransportTimeout = new IntQDItem();
		private IntQDItem ResolverTimeout = new IntQDItem();
		private IntQDItem MaxPlayers = new IntQDItem();
		private IntQDItem MaxOutboundBandwidth = new IntQDItem();
		private IntQDItem SendRate = new IntQDItem();
		private IntQDItem MaxTransportSendQueueSize = new IntQDItem();
		private FloatQDItem ReliableWindowTime = new FloatQDItem();
		private IntQDItem UnreliableReceiveOverhead	= new IntQDItem();
		private IntQDItem ReliableWindowSize = new IntQDItem();
		private IntQDItem ReliablePoolSize = new IntQDItem();
		private IntQDItem UnreliablePoolSize = new IntQDItem();
		private IntQDItem ControlOverhead = new IntQDItem();
		private IntQDItem ScratchPadSize = new IntQDItem();
		private IntQDItem TotalBufferPoolSize = new IntQDItem();
		private IntQDItem BytesPerSecondPerPeer = new IntQDItem();
		private IntQDItem BytesPerSecond = new IntQDItem();
		private IntQDItem TotalBytes = new IntQDItem();
		private FloatQDItem TotalKilobytes = new FloatQDItem();
		

		public EDGEProtocolConfig(  )
		{
			Port.Description = "The port that the EDGE protocol communicates on";
			// The port is stored as a UINT16 integer.
			Port.DefaultValue = 3658;
			Port.IntegralType = IntQDItem.IntegerType.UINT16;

			ConnectTimeout.Description = "The number of seconds that can elapse before a connection attempt times out";
			ConnectTimeout.DefaultValue = 60;
			ConnectTimeout.IntegralType = IntQDItem.IntegerType.INT32;

			MaxConnectRetries.Description = "The maximum number of times that a connection attempt will retry before failing";
			MaxConnectRetries.DefaultValue = 3;
			MaxConnectRetries.MinValue = 0;
			MaxConnectRetries.MaxValue = 10;
			MaxConnectRetries.IntegralType = IntQDItem.IntegerType.INT32;

			TransportTimeout.Description = "The maximum number of seconds that can elapse after a received packet before the next packet, if none is received a timeout occurs";
			TransportTimeout.DefaultValue = 3000;
			TransportTimeout.IntegralType = IntQDItem.IntegerType.UINT16;
			
			ResolverTimeout.Description = "The number of seconds that can elapse before a NAT resolve attempt times out";
			ResolverTimeout.DefaultValue = 60;
			ResolverTimeout.IntegralType = IntQDItem.IntegerType.INT32;
			
			MaxOutboundBandwidth.Description = "The maximum number of bytes that can be sent per send, per peer";
			MaxOutboundBandwidth.DefaultValue = 800;
			MaxOutboundBandwidth.MinValue = 512;
			MaxOutboundBandwidth.MaxValue = 65535; // the most a UINT16 holds
			MaxOutboundBandwidth.IntegralType = IntQDItem.IntegerType.UINT16;
			// An anonymous handler recomputes the derived values whenever this input changes. The
			// same pattern repeats for the other inputs below.
			MaxOutboundBandwidth.ValueChanged += delegate ( object s, EventArgs e ){ CalcResultantValues(); };

			MaxPlayers.Description = "The maximum number of simultaneous players that are supported";
			MaxPlayers.MinValue = 2;
			MaxPlayers.MaxValue = 256;
			MaxPlayers.IntegralType = IntQDItem.IntegerType.INT32;
			MaxPlayers.DefaultValue = 8;
			MaxPlayers.ValueChanged += delegate ( object s, EventArgs e ){ CalcResultantValues(); };

			SendRate.Description = "The maximum number of send transactions processed per second";
			SendRate.DefaultValue = 20;
			SendRate.MinValue = 1;
			SendRate.MaxValue = 60;
			SendRate.IntegralType = IntQDItem.IntegerType.INT32;
			SendRate.ValueChanged += delegate ( object s, EventArgs e ){ CalcResultantValues(); };

			MaxTransportSendQueueSize.Description = "The maximum number of pending buffers to send per send";
			MaxTransportSendQueueSize.DefaultValue = 4;
			MaxTransportSendQueueSize.MinValue = 1;
			MaxTransportSendQueueSize.MaxValue = 10;
			MaxTransportSendQueueSize.ValueChanged += delegate ( object s, EventArgs e ){ CalcResultantValues(); };

			ReliableWindowTime.Description = "The maximum amount of seconds a reliable packet can wait for an ack";
			ReliableWindowTime.DefaultValue = 2.0;
			ReliableWindowTime.MinValue = 0.1f;
			ReliableWindowTime.MaxValue = 3.0;
			ReliableWindowTime.ValueChanged += delegate ( object s, EventArgs e ){ CalcResultantValues(); };
			
			UnreliableReceiveOverhead.Description = "Maximum number of inbound unreliable packets per peer";
			UnreliableReceiveOverhead.DefaultValue = 4;
			UnreliableReceiveOverhead.MinValue = 2;
			UnreliableReceiveOverhead.MaxValue = 10;
			UnreliableReceiveOverhead.ValueChanged += delegate ( object s, EventArgs e ){ CalcResultantValues(); };
			
			ReliablePoolSize.Description = "The maximum number of reliable packets that will be in flight at any given time";
			// ReliablePoolSize and the items below it are only written by CalcResultantValues.
			// Because they are read-only, the user cannot edit them.
			ReliablePoolSize.ReadOnly = true;
			ReliablePoolSize.Export = false;
			
			ReliableWindowSize.Description = "Maximum number of reliable packets in flight";
			ReliableWindowSize.ReadOnly = true;
			ReliableWindowSize.Export = false;
			
			UnreliablePoolSize.Description = "The maximum number of unreliable packets that will be in flight at any given time";
			UnreliablePoolSize.ReadOnly = true;
			UnreliablePoolSize.Export = false;
			
			ScratchPadSize.Description = "The number of buffers that are allocated to deal with 'overflow'";
			ScratchPadSize.ReadOnly = true;
			ScratchPadSize.Export = false;
			
			ControlOverhead.Description = "The maximum number of buffers that can be used for control/session packets at any given time";
			ControlOverhead.ReadOnly = true;
			ControlOverhead.Export = false;
			
			TotalBufferPoolSize.Description = "The total number of buffers that the current configuration settings will yield at runtime";
			TotalBufferPoolSize.ReadOnly = true;
			TotalBufferPoolSize.Export = false;
			
			BytesPerSecondPerPeer.Description = "The maximum number of bytes for a single peer per second";
			BytesPerSecondPerPeer.ReadOnly = true;
			BytesPerSecondPerPeer.Export = false;
			
			BytesPerSecond.Description = "The maximum number of bytes for all peers per second";
			BytesPerSecond.ReadOnly = true;
			BytesPerSecond.Export = false;
			
			TotalBytes.Description = "The number of bytes that will be used for the buffer pool";
			TotalBytes.ReadOnly = true;
			TotalBytes.Export = false;
			
			TotalKilobytes.Description = "The number of kilobytes that will be used for the buffer pool";
			TotalKilobytes.ReadOnly = true;
			TotalKilobytes.Export = false;

			// This call comes after all defaults and ranges are set, so the first computation uses
			// the default inputs.
			CalcResultantValues();
		}
		
		/// <summary>
		/// With the defaults, the calculation runs as follows. MaxClients is 7 and
		/// ReliableWindowSize is 20 * 2.0 = 40. ReliablePoolSize is 40 * 7 * 2 = 560,
		/// ControlOverhead is 9, UnreliablePoolSize is 4 + 4 * 7 = 32 and ScratchPadSize is 16. The
		/// total buffer pool is 617, bytes per peer per second are 800 * 20 = 16000, bytes per
		/// second are 112000, total bytes are 617 * 1520 = 937840, and total kilobytes are about
		/// 915.86.
		/// </summary>
		private void CalcResultantValues()
		{
			// MaxClients counts every player but one. At the minimum of 2 players it is 1.
			int MaxClients = (int)this.MaxPlayers.GetProgrammaticValue() - 1;

			// The cast to long drops any fraction. For example, a send rate of 1 with a window
			// time of 0.1 gives a window size of 0.
			this.ReliableWindowSize.SetProgrammaticValue( (long)( this.SendRate.GetProgrammaticValue() * this.ReliableWindowTime.GetProgrammaticValue() ) );
			
			this.ReliablePoolSize.SetProgrammaticValue( this.ReliableWindowSize.GetProgrammaticValue() * MaxClients * 2 /* Buffered at both the sender and receiver */ );
			
			this.ControlOverhead.SetProgrammaticValue( ControlSendOverhead + ControlReceiveOverhead + MaxClients );
			
			this.UnreliablePoolSize.SetProgrammaticValue( this.MaxTransportSendQueueSize.GetProgrammaticValue() + ( this.UnreliableReceiveOverhead.GetProgrammaticValue() * MaxClients ) );
			
			this.ScratchPadSize.SetProgrammaticValue( this.MaxPlayers.GetProgrammaticValue() * 2 );
			
			// This sum reads the pool sizes set earlier in this call. Those lines must stay above
			// it, and the lines for TotalBytes and TotalKilobytes must stay below it.
			this.TotalBufferPoolSize.SetProgrammaticValue( this.ReliablePoolSize.GetProgrammaticValue() + this.UnreliablePoolSize.GetProgrammaticValue() + 
                                                           this.ScratchPadSize.GetProgrammaticValue() + this.ControlOverhead.GetProgrammaticValue() );
			
			// The per-peer rate is the bytes per send multiplied by the sends per second. The line
			// below multiplies that by MaxClients.
			this.BytesPerSecondPerPeer.SetProgrammaticValue( this.MaxOutboundBandwidth.GetProgrammaticValue() * this.SendRate.GetProgrammaticValue() );
			
			this.BytesPerSecond.SetProgrammaticValue( this.MaxOutboundBandwidth.GetProgrammaticValue() * this.SendRate.GetProgrammaticValue() * MaxClients );
			
			this.TotalBytes.SetProgrammaticValue( this.TotalBufferPoolSize.GetProgrammaticValue() * EDGEBufferSize );
			
            // Dividing by 1024f keeps the fractional kilobytes.
            this.TotalKilobytes.SetProgrammaticValue( (double)( this.TotalBytes.GetProgrammaticValue() / 1024f ) );
		}
	}
}
