/*
 * Creates duplex channels so the service can call back into a callback object, which is the client
 * itself when none is given. The duplex factory is built on the first CreateChannel, using the
 * binding and address the base read from configuration.
 */
using System.Configuration;
using System.ServiceModel;

namespace Tobii.Cx.Client.ClientUtilities
{
    public abstract class DuplexClientBase<TServiceContract> : ClientBase<TServiceContract> where TServiceContract : class
    {
        private DuplexChannelFactory<TServiceContract> _channelFactory;
        private readonly object _callbackInstance;

        protected DuplexClientBase() : this(null)
        {
        }

        protected DuplexClientBase(object callbackInstance) : this(callbackInstance, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None))
        {
        }

        protected DuplexClientBase(object callbackInstance, Configuration configuration)
            : base(configuration)
        {
            _callbackInstance = callbackInstance ?? this;
        }

        protected object CallbackInstance
        {
            get { return _callbackInstance; }
        }

        protected override TServiceContract CreateChannel()
        {
            if (_channelFactory == null)
            {
                _channelFactory = new DuplexChannelFactory<TServiceContract>(_callbackInstance, Binding, Endpoint);
            }

            return _channelFactory.CreateChannel();
        }

        public override void Dispose()
        {
            base.Dispose();
            if (_channelFactory != null)
            {
                // The base Dispose closes only its own factory, so the duplex one is closed here;
                // it is null if no channel was ever created.
                CloseOrAbort(_channelFactory);
            }
        }
    }
}
