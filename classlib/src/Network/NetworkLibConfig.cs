/*
 * Defines the network configuration project. It groups one EDGE protocol block, a list of
 * quality-of-service profiles, the tool protocol settings and the ZeroConf settings. Each
 * sub-record's constructor sets descriptions, value ranges and defaults for its fields.
 */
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
	[Project( "Network Config", "Network", ".qd", "Network Config (*.qd)|*.qd", null )]
	public class NetworkLibConfig : RecordQDItem
	{
		EDGEProtocolConfig	EDGEProtocolConfig = new EDGEProtocolConfig();
		/// <summary>
		/// The QOSConfig template gives every list entry its own drop, spike, early and delay
		/// values, so several profiles can sit side by side.
		/// </summary>
		VectorQDItem QOSConfigs = new VectorQDItem( new QOSConfig() );
		ToolProtocolConfig	ToolProtocolConfig = new ToolProtocolConfig();
		ZeroConfConfig ZeroConfConfig = new ZeroConfConfig();
	}

	/// <summary>
	/// Specifies variables for Quality of Service
	/// </summary>
	public class QOSConfig : RecordQDItem
	{
		private FloatQDItem DropProbability	  = new FloatQDItem();
		private FloatQDItem SpikeProbability  = new FloatQDItem();
		private FloatQDItem EarlyProbability  = new FloatQDItem();
		private IntQDItem MinDelay = new IntQDItem();
		private IntQDItem MaxDelay = new IntQDItem();
		private IntQDItem SpikeDelay = new IntQDItem();
		
		public QOSConfig(  )
		{
			this.DropProbability.Description = "The probability that a packet will be dropped";
			this.DropProbability.MinValue = 0.0;
			// The drop probability tops out at 0.9, while the spike and early probabilities can
			// reach 1.0.
			this.DropProbability.MaxValue = 0.9f;
			this.DropProbability.DefaultValue = 0.01f;

			this.SpikeProbability.Description = "The probability that packets will be extremely delayed";
			this.SpikeProbability.MinValue = 0.0;
			this.SpikeProbability.MaxValue = 1.0;
			this.SpikeProbability.DefaultValue = 0.05f;

			this.EarlyProbability.Description = "The probability that packets will not be delayed at all";
			this.EarlyProbability.MinValue = 0.0;
			this.EarlyProbability.MaxValue = 1.0;
			this.EarlyProbability.DefaultValue = 0.01f;
			
			this.MinDelay.Description = "The minimum amount of milliseconds that each packet is delayed for upon receipt";
			this.MinDelay.MinValue = 0;
			this.MinDelay.MaxValue = 3000;
			// MinDelay and MaxDelay each have their own range of 0 to 3000 ms. Their defaults give
			// a delay window of 40 to 100 ms.
			this.MinDelay.DefaultValue = 40;
			
			this.MaxDelay.Description = "The maximum amount of milliseconds that each packet is delayed for upon receipt";
			this.MaxDelay.MinValue = 0;
			this.MaxDelay.MaxValue = 3000;
			this.MaxDelay.DefaultValue = 100;			

			this.SpikeDelay.Description = "The amount of milliseconds that a spiked packet will delay before receipt is acknowledged";
			this.SpikeDelay.MinValue = 0;
			this.SpikeDelay.MaxValue = 3000;
			// By default a spiked packet waits 500 ms, five times the default MaxDelay.
			this.SpikeDelay.DefaultValue = 500;
		}
	}

	/// <summary>
	/// Tool Protocol Config settings
	/// </summary>
	public class ToolProtocolConfig : RecordQDItem
	{
		private IntQDItem MaxPeers = new IntQDItem();

		public ToolProtocolConfig(  )
		{
			this.MaxPeers.Description = "The maximum number of tools that can simultaneously connect to a game";
			this.MaxPeers.MinValue = 1;
			this.MaxPeers.MaxValue = 10;
			// Between 1 and 10 tools can connect, with 5 by default.
			this.MaxPeers.DefaultValue = 5;
		}
	}

	/// <summary>
	/// The config data for ZeroConf
	/// </summary>
	public class ZeroConfConfig : RecordQDItem
	{
		private IntQDItem MaxBuffers = new IntQDItem();
		private BoolQDItem Enabled = new BoolQDItem();

		public ZeroConfConfig(  )
		{
			this.MaxBuffers.Description = "The maximum number of buffers that will be allocated for ZeroConf";
			// ZeroConf can use 16 to 512 buffers, with 64 by default.
			this.MaxBuffers.MinValue = 16;
			this.MaxBuffers.MaxValue = 512;
			this.MaxBuffers.DefaultValue = 64;

			this.Enabled.Description = "Whether the ZCnf service is enabled or not";
			this.Enabled.DefaultValueBool = true;
		}
	}
}
