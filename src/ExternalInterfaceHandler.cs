using UnityEngine;

/// <summary>
/// Called with the answer to a request: the same type and id, and "true" or "false".
/// </summary>
public delegate void ExternalRequestCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

/// <summary>
/// Hands the game's requests (store, ads, scores, sharing, rating, quit) to the phone's services
/// and passes their answer back to the caller.
/// </summary>
public class ExternalInterfaceHandler {
	
	private static ExternalInterfaceHandler instance;
	
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new ExternalInterfaceHandler();
			}
			return instance;
		}
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE type, string id, ExternalRequestCallBack callback)
	{
		string status = PhoneServices.Request(type.ToString(), id);
		if(callback != null)
		{
			callback(type, id, status);
		}
	}
}
