/*
 * Receives server callbacks on the utility API duplex channel and forwards each to the owning
 * UtilityApi. Reentrant mode lets a callback arrive during an outgoing call, and callbacks skip
 * the synchronization context.
 */
using System;
using System.ServiceModel;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
	public class CxUtilityApiCallback : ICxUtilityApiCallback
	{
		private readonly UtilityApi _utilityApi;
		public CxUtilityApiCallback(UtilityApi utilityApi)
		{
			_utilityApi = utilityApi;
		}
		public void SessionStayAliveApplicationChanged(EventArgs eventToTransmitt)
		{
			Log.Debug("SessionStayAliveApplicationChanged: _utilityApi.OnRaiseSessionStayAliveApplicationChangedEvent");
			_utilityApi.OnRaiseSessionStayAliveApplicationChangedEvent(eventToTransmitt);
		}
	}
}
