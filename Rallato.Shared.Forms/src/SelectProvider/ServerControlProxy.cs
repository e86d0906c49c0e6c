using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace Rallato.AdminCore.Interface
{
    /// <summary>The control interface the practice's A.C.E. server publishes over .NET remoting.</summary>
    public interface IACEServerControl
    {
        /// <summary>Starts the server service; true when it runs.</summary>
        bool StartServer();
    }
}

namespace Rallato.Shared.Nondb
{
    /// <summary>
    /// A .NET remoting client proxy to a service published over TCP at tcp://address:port/serviceName.
    /// </summary>
    public class RallatoTCPProxy<T> where T : class
    {
        private static readonly object ChannelLock = new object();
        private static bool _channelRegistered;
        private readonly string _url;

        public RallatoTCPProxy(string address, int port, string serviceName)
        {
            _url = string.Format("tcp://{0}:{1}/{2}", address, port, serviceName);
        }

        /// <summary>The proxy; null until CreateProxy succeeds and after CloseProxy.</summary>
        public T Proxy { get; private set; }

        public bool ProxyIsValid
        {
            get { return Proxy != null; }
        }

        /// <summary>Connects the proxy to the service; a failure leaves the proxy invalid.</summary>
        public void CreateProxy()
        {
            try
            {
                lock (ChannelLock)
                {
                    if (!_channelRegistered)
                    {
                        ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                        _channelRegistered = true;
                    }
                }
                Proxy = (T)Activator.GetObject(typeof(T), _url);
            }
            catch (RemotingException)
            {
                Proxy = null;
            }
        }

        public void CloseProxy()
        {
            Proxy = null;
        }
    }
}
