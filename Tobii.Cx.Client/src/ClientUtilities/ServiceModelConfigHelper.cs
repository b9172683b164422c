using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace Tobii.Cx.Client.ClientUtilities
{
    /// <summary>
    /// This class is used to help init a client from the service model configuration. It includes code that the .Net ClientBase doesn't provide.
    /// </summary>
    public class ServiceModelConfigHelper
    {
        private readonly ServiceModelSectionGroup _serviceModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">The service model configuration</param>
        public ServiceModelConfigHelper(Configuration configuration)
        {
            _serviceModel = (ServiceModelSectionGroup)configuration.SectionGroups["system.serviceModel"];
        }

        /// <summary>
        /// Get a binding from client endpoint
        /// </summary>
        /// <param name="endpoint">The endpoint</param>
        /// <returns>The binding or throws exceptions if something goes wrong</returns>
        public Binding GetClientBinding(ChannelEndpointElement endpoint)
        {
            Binding binding = GetBinding(endpoint.Binding);
            if (binding == null)
            {
                throw new Exception(string.Format("Couldn't get the binding with name '{0}' for client endpoint "
                                                  + "with name '{1}' and contract '{2}'.",
                                                  endpoint.Binding, endpoint.Name, endpoint.Contract));
            }

            if (!string.IsNullOrEmpty(endpoint.BindingConfiguration))
            {
                // Fetch and apply the binding configuration
                IBindingConfigurationElement bindingConfig = GetBindingConfiguration(endpoint.Binding,
                                                                                     endpoint.BindingConfiguration);
                if (bindingConfig == null)
                {
                    throw new Exception(string.Format("Couldn't get the binding configuration with name '{0}' for client endpoint with name "
                                                      + "'{1}' and contract '{2}'.", endpoint.BindingConfiguration, endpoint.Name, endpoint.Contract));
                }
                bindingConfig.ApplyConfiguration(binding);
            }

            return binding;
        }

        /// <summary>
        /// Get the client binding for a certain binding name from the service model configuration
        /// </summary>
        /// <param name="bindingName">The name of the binding</param>
        /// <returns>The binding or null if the binding was not found</returns>
        public Binding GetBinding(string bindingName)
        {
            BindingCollectionElement bindingElement = _serviceModel.Bindings.BindingCollections.Find(collection => collection.BindingName == bindingName);
            if (bindingElement != null)
            {
                return (Binding)Activator.CreateInstance(bindingElement.BindingType);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get the client endpoint address from the endpoint configuration element
        /// </summary>
        /// <param name="endpoint">The endpoint configuration element</param>
        /// <returns>The client endpoint address</returns>
        public EndpointAddress GetClientEndpointAddress(ChannelEndpointElement endpoint)
        {
            return new EndpointAddress(endpoint.Address, new AddressHeader[0]);
        }

        /// <summary>
        /// Get a endpoint configuration element from a endpoint name
        /// </summary>
        /// <param name="endpointName">The name of the endpoint</param>
        /// <returns>The configuration element that represents the endpoint</returns>
        public ChannelEndpointElement GetClientEndpoint(string endpointName)
        {
            ChannelEndpointElementCollection endpoints = _serviceModel.Client.Endpoints;
            // Search the collection of endpoints for the one that has this name
            foreach (ChannelEndpointElement endpoint in endpoints)
            {
                if (endpoint.Name == endpointName)
                {
                    return endpoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the configuration endpoint configuration collection from a contract
        /// </summary>
        /// <param name="contract">The service contract</param>
        /// <returns>The endpoint configuration or null if find failed</returns>
        public ChannelEndpointElement GetClientEndpoint(Type contract)
        {
            ChannelEndpointElementCollection endpoints = _serviceModel.Client.Endpoints;
            // Search the collection of endpoints for the one that has this contract
            foreach (ChannelEndpointElement endpoint in endpoints)
            {
                try
                {
                    Type epContract = Type.GetType(endpoint.Contract);
                    if (epContract.Equals(contract))
                    {
                        return endpoint;
                    }
                }
                catch
                {
                    // This is supposed to show if an exception was thrown because the contract was not found (can't find a un-hacky way to check if type was found)
                    // The contract will then not be found and handled by the caller
                }
            }
            return null;
        }

        /// <summary>
        /// Get a binding configuration element from a binding and a configuration name
        /// </summary>
        /// <param name="bindingName">The name of the binding</param>
        /// <param name="configurationName">The name of the binding configuration</param>
        /// <returns>The binding configuration element or null if find failed</returns>
        private IBindingConfigurationElement GetBindingConfiguration(string bindingName, string configurationName)
        {
            foreach (IBindingConfigurationElement config in _serviceModel.Bindings[bindingName].ConfiguredBindings)
            {
                if (config.Name == configurationName)
                {
                    return config;
                }
            }
            return null;
        }
    }
}
