// Stands in for the phone's native store, ads, game services and rating; it is not the real thing: it only prints what the player would see.
using System;

/// <summary>
/// Answers the game's requests: "true" for done, "false" for declined. The store answers unpaid
/// unless a test sets StorePaid.
/// </summary>
public static class PhoneServices {
	
	public static bool StorePaid;
	
	/// <summary>
	/// type is the name of an eEXTERNAL_REQ_TYPE value.
	/// </summary>
	public static string Request(string type, string id)
	{
		string answer = "true";
		string line;
		switch(type)
		{
		case "InAppConsumable":
		case "InAppNonConsumable":
			answer = StorePaid ? "true" : "false";
			line = "[store] purchase of " + id + (StorePaid ? " completed (paid)" : " declined (unpaid)");
			break;
		case "Show_Banner_Top_Ads": line = "[ads] banner shown at the top"; break;
		case "Show_Banner_Bottom_Ads": line = "[ads] banner shown at the bottom"; break;
		case "Hide_Banner_Ads": line = "[ads] banners hidden"; break;
		case "Send_Achievement": line = "[game services] achievement " + id + " sent"; break;
		case "Show_Achievement": line = "[game services] achievements shown"; break;
		case "RateApplication": line = "[rate] the player is asked to rate the app"; break;
		default: line = "[phone] unknown request " + type + " " + id; break;
		}
		Console.WriteLine(line);
		return answer;
	}
}
