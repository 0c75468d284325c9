// Stand-in for Unity's UNET (UnityEngine.Networking): one process holds the host and the joining client, so every
// player object is local and on the server; Commands and ClientRpcs called directly run here, and the hand-written
// Cmd/Rpc messages travel as NetworkWriter bytes to the delegates registered for their hash. No real network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Both attributes are empty markers here, so a call to a Cmd or Rpc method just runs its body
    /// in this process. In UNET such a call is sent over the network instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute { }

    public struct NetworkInstanceId
    {
        public uint Value { get; }
        public NetworkInstanceId(uint value) { Value = value; }
    }

    public class NetworkIdentity : MonoBehaviour
    {
        public NetworkInstanceId netId { get; internal set; }
        public bool isLocalPlayer { get; internal set; }
    }

    public static class NetworkServer
    {
        static uint lastId;
        public static bool active;

        // spawns a player object of this process: it gets its netId and its OnStartClient
        public static void Spawn(GameObject player)
        {
            NetworkIdentity identity = player.GetComponent<NetworkIdentity>();
            identity.netId = new NetworkInstanceId(++lastId);
            // Every spawned object counts as the local player here, unlike UNET, where only the
            // owning client's player is local.
            identity.isLocalPlayer = true;
            foreach (NetworkBehaviour behaviour in player.GetComponents<NetworkBehaviour>()) behaviour.OnStartClient();
        }
    }

    public static class NetworkClient
    {
        public static bool active;
    }

    public static class NetworkCRC
    {
        public static void RegisterBehaviour(string name, int channel) { }
    }

    public class NetworkWriter
    {
        readonly MemoryStream stream = new MemoryStream();
        public void Write(short value) { stream.Write(BitConverter.GetBytes(value), 0, 2); }
        public void Write(NetworkInstanceId value) { WritePackedUInt32(value.Value); }
        public void WritePackedUInt32(uint value)
        {
            for (; value >= 0x80; value >>= 7) stream.WriteByte((byte)(value | 0x80));
            stream.WriteByte((byte)value);
        }
        public byte[] ToArray() { return stream.ToArray(); }
    }

    public class NetworkReader
    {
        readonly byte[] buffer;
        int position;
        public NetworkReader(byte[] buffer) { this.buffer = buffer; }
        public short ReadInt16() { position += 2; return BitConverter.ToInt16(buffer, position - 2); }
        public NetworkInstanceId ReadNetworkId() { return new NetworkInstanceId(ReadPackedUInt32()); }
        public uint ReadPackedUInt32()
        {
            uint value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = buffer[position++];
                value |= (uint)(b & 0x7F) << shift;
                if (b < 0x80) return value;
            }
        }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);
        static readonly Dictionary<int, (Type type, CmdDelegate call)> delegates = new Dictionary<int, (Type, CmdDelegate)>();

        /// <summary>
        /// Any object counts as on the server whenever the global NetworkServer.active flag is set.
        /// </summary>
        public bool isServer { get { return NetworkServer.active; } }
        public bool isLocalPlayer { get { NetworkIdentity identity = GetComponent<NetworkIdentity>(); return identity != null && identity.isLocalPlayer; } }

        public virtual void OnStartClient() { }
        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) { return false; }
        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }

        protected static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func) { delegates[cmdHash] = (invokeClass, func); }
        protected static void RegisterRpcDelegate(Type invokeClass, int cmdHash, CmdDelegate func) { delegates[cmdHash] = (invokeClass, func); }

        /// <summary>
        /// Messages are delivered at once in this process, ignoring the channel and the name,
        /// whereas UNET sends them over a connection.
        /// </summary>
        protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName) { Deliver(writer); }
        protected void SendRPCInternal(NetworkWriter writer, int channelId, string rpcName) { Deliver(writer); }

        // reads the message's header, finds the object of its netId and calls the delegate of its hash
        static void Deliver(NetworkWriter writer)
        {
            var reader = new NetworkReader(writer.ToArray());
            reader.ReadInt16();
            reader.ReadInt16();
            (Type type, CmdDelegate call) = delegates[(int)reader.ReadPackedUInt32()];
            uint netId = reader.ReadNetworkId().Value;
            NetworkIdentity target = Engine.Objects.Select(g => g.GetComponent<NetworkIdentity>()).First(i => i != null && i.netId.Value == netId);
            call((NetworkBehaviour)target.gameObject.GetComponent(type), reader);
        }
    }
}
