using System;
using System.ServiceModel;
using System.Threading;

using Tobii.Cx.Common;
using Tobii.Cx.Client.Server;

namespace Tobii.Cx.Client
{
  #region Class CxPowerBoardApiCallback
  /// <summary>
  /// Class CxPowerBoardApiCallback, a callback implementation for CxPowerBoardApiClient.
  /// </summary>
  [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
  public class CxPowerBoardApiCallback : ICxPowerBoardApiCallback, IDisposable
  {
    /// <summary>SynchronizationContext to post events on.</summary>
    private readonly SynchronizationContext _context;

    public CxPowerBoardApiCallback()
    {
      _context = SynchronizationContext.Current;
    }

    /// <summary>
    /// Event pool for subscribing clients.
    /// </summary>
    private EventPool<PowerBoardEvent> _eventListenerPool = new EventPool<PowerBoardEvent>();

    public EventPool<PowerBoardEvent> EventListenerPool
    {
      get
      {
        return _eventListenerPool;
      }
      set
      {
        _eventListenerPool = value;
      }
    }

    /// <summary>
    /// Subscribe to CxPowerBoardApi events.
    /// </summary>
    /// <typeparam name="TEventArgs">Event type to subscribe to.</typeparam>
    /// <param name="id">Event id.</param>
    /// <param name="sink">Event handler.</param>
    public void Subscribe<TEventArgs>(PowerBoardEvent id, EventHandler<TEventArgs> sink)
      where TEventArgs : PowerBoardEventArgs
    {
      Log.Debug("Subscribe: add subscription:" + id);
      lock (this)
      {
        EventListenerPool.Subscribe(id, sink);
      }
    }

    /// <summary>
    /// Clear all subscriptions for CxPowerBoardApi events.
    /// </summary>
    public void ClearAllSubscriptions()
    {
      Log.Info("ClearAllSubscriptions.");
      lock (this)
      {
        EventListenerPool.Clear();
      }
    }

    /// <summary>
    /// Determine if any clients are subscribing.
    /// </summary>
    /// <returns>True if any subscription, otherwise false.</returns>
    public bool AnySubscriptions()
    {
      lock (this)
      {
        return !EventListenerPool.IsEmpty;
      }
    }
    public void TransmittEvent(PowerBoardEventArgs eventToTransmitt)
    {
      lock (this)
      {
        if (_context != null)
        {
          _context.Post(delegate
          {
            EventListenerPool.PostEvent(eventToTransmitt.ID, this, eventToTransmitt, false);
          }, null);
        }
        else
        {
          Log.Debug("CxPowerBoardApiCallback: No marshalling to UI thread");
          EventListenerPool.PostEvent(eventToTransmitt.ID, this, eventToTransmitt, true);
        }
      }
    }
    #region IDisposable Members

    public void Dispose()
    {
      ClearAllSubscriptions();
    }

    #endregion
  }
  #endregion

}
