/*
 * Implements a simple observer arrangement: a publisher keeps listeners in registration order and,
 * on notify, calls each one synchronously, passing itself and the same argument object. That
 * object carries the received message's type and error-layer flags, identifiers, a raw byte
 * packet, an optional exception and a callback. Because every listener gets one instance, changes
 * made by one listener are visible to those called after it.
 */
using System;
using System.Collections.Generic;

//Observer pattern
namespace CalroVex.EventObserver
{
    public interface IEventListener
    {
        void OnNotification(IEventPublisher publisher, PublisherEventArgs args);
    }

    public interface IEventPublisher
    {
        void RegisterListener(IEventListener listener);
        void NotifyListeners(PublisherEventArgs args);
    }

    public class EventPublisher : IEventPublisher
    {
        /// <summary>
        /// Duplicates are kept, so a listener registered twice is notified twice.
        /// </summary>
        private readonly List<IEventListener> listeners = new List<IEventListener>();

        public void RegisterListener(IEventListener listener)
        {
            listeners.Add(listener);
        }

        public void NotifyListeners(PublisherEventArgs args)
        {
            // Registering a listener from inside OnNotification alters the list mid-loop and makes
            // the enumerator throw InvalidOperationException.
            foreach (IEventListener listener in listeners)
            {
                listener.OnNotification(this, args);
            }
        }
    }

    #region Listener Stuff

    /// <summary>
    /// Each value is a separate bit, so types combine, e.g. Ack | Status gives 0x05.
    /// </summary>
    [Flags]
    public enum RxMessageTypes
    {
        None            = 0x00,
        Ack             = 0x01,

        Nak             = 0x02,

        Status          = 0x04,
        Response        = 0x08,
        ResponsePayloadNull = 0x10,
        Accept          = 0x20,
    }

    /// <summary>
    /// Bits combine, so an error can be flagged at several layers at once, e.g. SocketLayer |
    /// MessageLayer gives 0x05.
    /// </summary>
    [Flags]
    public enum RxPacketErrorLayers
    {
        None            = 0x00,
        SocketLayer     = 0x01,
        SequenceLayer   = 0x02,
        MessageLayer    = 0x04,
    }

    public class PublisherEventArgs
    {
        public PublisherEventArgs()
        {
            RxMessageType = RxMessageTypes.None;
        }

        public Exception    RxException     { get; set; }

        public RxPacketErrorLayers RxPacketErrorLayer { get; set; }

        public uint         AppContextId   { get; set; }
        public uint         ResponseSubType   { get; set; }
        public uint         ResponseStatusCode { get; set; }


        public Action<uint, uint, uint, List<byte>> AppResponseCallBack { get; set; }

        public RxMessageTypes RxMessageType { get; set; }
        public List<byte>   StackPacket    { get; set; }
    }
    #endregion

}
