/*
 * Wraps a WCF channel for one service contract, with the endpoint, binding and address read from a
 * configuration when the client is built. The constructor throws if no client endpoint names the
 * contract type. Channels are created lazily: callers must invoke EnsureChannel before using
 * Channel, and it also replaces a faulted channel after aborting it. Dispose runs once, closing
 * the factory and then the channel.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Tobii.Cx.Client.ClientUtilities
{
    public abstract class ClientBase<TServiceContract> : IDisposable where TServiceContract : class
    {
        private readonly Binding _binding;
        private readonly EndpointAddress _address;
        private readonly ChannelFactory<TServiceContract> _channelFactory;
        private TServiceContract _channel;
        private bool _disposed;

        protected ClientBase() : this(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None))
        {
        }

        protected ClientBase(Configuration configuration)
        {
            ServiceModelConfigHelper configHelper = new ServiceModelConfigHelper(configuration);
            var endpoint = configHelper.GetClientEndpoint(typeof(TServiceContract));
            if (endpoint == null)
            {
                throw new Exception(string.Format("No client endpoint for contract '{0}' was found in configuration.", typeof(TServiceContract).Name));
            }
            _binding = configHelper.GetClientBinding(endpoint);
            _address = configHelper.GetClientEndpointAddress(endpoint);

            // Subclasses that override CreateChannel, such as the duplex client, build their own
            // factory instead of using this one.
            _channelFactory = new ChannelFactory<TServiceContract>(_binding, _address);
        }

        protected TServiceContract Channel
        {
            // Null until EnsureChannel has run, and again after Dispose.
            get { return _channel; }
        }

        protected Binding Binding
        {
            get { return _binding; }
        }

        protected EndpointAddress Endpoint
        {
            get { return _address; }
        }

        public void EnsureChannel()
        {
            // A faulted channel cannot be reused, and Close on it would throw, so it is aborted
            // and replaced.
            if (_channel == null || ((ICommunicationObject)_channel).State == CommunicationState.Faulted)
            {
                if (_channel != null)
                {
                    ((ICommunicationObject)_channel).Abort();
                }
                _channel = CreateChannel();
            }
        }

        protected virtual TServiceContract CreateChannel()
        {
            return _channelFactory.CreateChannel();
        }

        public virtual void Dispose()
        {
            // Makes a second Dispose call do nothing.
            if (_disposed)
                return;
            _disposed = true;
            CloseOrAbort(_channelFactory);
            if (_channel == null) return;
            try
            {
                ((ICommunicationObject)_channel).Close();
            }
            catch
            {
                // ignored
            }
            _channel = null;
        }

        /// <summary>
        /// Close is tried first for a graceful shutdown; any exception, for example on a faulted
        /// object, falls back to Abort.
        /// </summary>
        protected static void CloseOrAbort(ICommunicationObject communicationObject)
        {
            try
            {
                communicationObject.Close();
            }
            catch
            {
                communicationObject.Abort();
            }
        }
    }
}
