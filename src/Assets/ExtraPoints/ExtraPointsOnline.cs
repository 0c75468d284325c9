using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking; // Requeris

public class ExtraPointsOnline : NetworkBehaviour /// script activetd when collecting the apple and shows the Text
{
    public Animator anim;
    public Text extrapoint;


    /// <summary>
    /// Runs on the server and forwards straight to the RPC, which logs an error and returns unless
    /// the server is active.
    /// </summary>
    [Command]
    public void CmdShowMessage(int ExtraScoore)
    {
     
        CallRpcShowMessage( ExtraScoore);
    }

    [ClientRpc]
    void RpcShowMessage(int ExtraScoore)
    {
        // Both triggers are set in the same call; the animator's transitions decide how long the
        // message stays visible.
        extrapoint.text = "Extra! X" + ExtraScoore.ToString(); // now the values uses the sent value and triggers the animator 
        extrapoint.color = Color.cyan;
        anim.SetTrigger("ExtraPointsOn");
        anim.SetTrigger("ExtraPointsOff");

  
    }
    [Command]
    public void CmdCamboMessage(int cambo)
    {

        CallRpcCamboMessage(cambo);
    }

    [ClientRpc]
    void RpcCamboMessage(int cambo)
    {
        extrapoint.text = "CAMBO!" + cambo.ToString(); // now the values uses the sent value and triggers the animator 
        extrapoint.color = Color.green;
      
        anim.SetTrigger("ExtraPointsOn");
        anim.SetTrigger("ExtraPointsOff");

    }


    /// <summary>
    /// These ids pair each Call method with the delegate registered in the static constructor; the
    /// writer and the registration must use the same id.
    /// </summary>
    static int kCmdCmdShowMessage = -2091101692;
    static int kRpcRpcShowMessage = 405441646;
    static int kCmdCmdCamboMessage = 119103377;
    static int kRpcRpcCamboMessage = 202535527;
    void UNetVersion() { }

    /// <summary>
    /// The reader is positioned at the argument, so exactly one packed uint is read, matching the
    /// single value the writer sends.
    /// </summary>
    protected static void InvokeCmdCmdShowMessage(NetworkBehaviour obj, NetworkReader reader)  // Método de invocación.
    {
    
        if (!NetworkServer.active) // Si este código llega a un cliente envía un mensaje a consola y se finaliza.
        {
            Debug.LogError("Command CmdShowMessage called on client.");
			return;
        }
        
		((ExtraPointsOnline)obj).CmdShowMessage( (int)reader.ReadPackedUInt32());
    }

    protected static void InvokeCmdCmdCamboMessage(NetworkBehaviour obj, NetworkReader reader)  // Método de invocación.
    {

        if (!NetworkServer.active) // Si este código llega a un cliente envía un mensaje a consola y se finaliza.
        {
            Debug.LogError("Command CmdCamboMessage called on client.");
            return;
        }

        ((ExtraPointsOnline)obj).CmdCamboMessage((int)reader.ReadPackedUInt32());
    }

    /// <summary>
    /// On a host the command runs directly instead of going over the network.
    /// </summary>
    public void CallCmdShowMessage(int ExtraScoore) // Este es el método llamado desde fuera
    {
        
		if (!NetworkClient.active) // en el caso de no estar conectado nos aparecerá un mensaje en la consola
        {
            Debug.LogError("Command function CmdShowMessage called on server.");
			return;
        }
      
        if (isServer)
        {
 
			CmdShowMessage( ExtraScoore);

            return;
        }

        NetworkWriter networkWriter = new NetworkWriter(); // creamos la nueva escritura
        // Header shorts: 5 for commands, 2 for RPCs. The order here must match what the receiving
        // side expects before the id.
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)kCmdCmdShowMessage);

        networkWriter.Write(GetComponent<NetworkIdentity>().netId); // Identificación del objeto en la red.
 
        // A negative int survives the uint cast and the reader's cast back: -1 is sent as
        // 4294967295 and read as -1.
        networkWriter.WritePackedUInt32((uint)ExtraScoore); // Enviamos la variable.
        SendCommandInternal(networkWriter, 0, "CmdShowMessage");
    }
    public void CallCmdCamboMessage(int cambo) // Este es el método llamado desde fuera
    {

        if (!NetworkClient.active) // en el caso de no estar conectado nos aparecerá un mensaje en la consola
        {
            Debug.LogError("Command function CmdCamboMessage called on server.");
            return;
        }

        if (isServer)
        {

            CmdCamboMessage(cambo);

            return;
        }

        NetworkWriter networkWriter = new NetworkWriter(); // creamos la nueva escritura
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)kCmdCmdCamboMessage);

        networkWriter.Write(GetComponent<NetworkIdentity>().netId); // Identificación del objeto en la red.

        networkWriter.WritePackedUInt32((uint)cambo); // Enviamos la variable.
        SendCommandInternal(networkWriter, 0, "CmdCamboMessage");
    }

    /// <summary>
    /// Client-side dispatch for the RPC; it does nothing when no client is running, for example on
    /// a dedicated server.
    /// </summary>
    protected static void InvokeRpcRpcShowMessage(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcShowMessage called on server.");
            return;
        }
        ((ExtraPointsOnline)obj).RpcShowMessage((int)reader.ReadPackedUInt32());
    }
    protected static void InvokeRpcRpcCamboMessage(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcCamboMessage called on server.");
            return;
        }
        ((ExtraPointsOnline)obj).RpcCamboMessage((int)reader.ReadPackedUInt32());
    }

    /// <summary>
    /// Only the server may send this RPC; a host also receives it through its own client.
    /// </summary>
    public void CallRpcShowMessage(int ExtraScoore)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcShowMessage called on client."); // Un cliente no puede llamar a la función del Rpc.
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcShowMessage);

        networkWriter.Write(GetComponent<NetworkIdentity>().netId);

        networkWriter.WritePackedUInt32((uint)ExtraScoore); // Variable que se quiere enviar

        SendRPCInternal(networkWriter, 0, "RpcShowMessage");
    }

    public void CallRpcCamboMessage(int cambo)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcCamboMessage called on client."); // Un cliente no puede llamar a la función del Rpc.
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcCamboMessage);

        networkWriter.Write(GetComponent<NetworkIdentity>().netId);

        networkWriter.WritePackedUInt32((uint)cambo); // Variable que se quiere enviar

        SendRPCInternal(networkWriter, 0, "RpcCamboMessage");
    }

    /// <summary>
    /// Runs once before the type is first used, so the handlers are in place before any message for
    /// this class can be dispatched.
    /// </summary>
    static ExtraPointsOnline()
    {

        NetworkBehaviour.RegisterCommandDelegate(typeof(ExtraPointsOnline), kCmdCmdShowMessage, InvokeCmdCmdShowMessage);
        NetworkBehaviour.RegisterCommandDelegate(typeof(ExtraPointsOnline), kCmdCmdCamboMessage, InvokeCmdCmdCamboMessage);

        NetworkBehaviour.RegisterRpcDelegate(typeof(ExtraPointsOnline), kRpcRpcShowMessage,
           InvokeRpcRpcShowMessage);
        NetworkBehaviour.RegisterRpcDelegate(typeof(ExtraPointsOnline), kRpcRpcCamboMessage,
          InvokeRpcRpcCamboMessage);

       
        NetworkCRC.RegisterBehaviour("ExtraPointsOnline", 0);
    }


    // Transmisión de variables por la red--------------------------------------------------------------------------------------------------------------------
    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        // No state is synchronised; returning false means nothing is written and nothing is marked
        // dirty.
        return false;
    }

    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
       
    }
}
