/*
 * Holds static state shared across scripts: funds, achievement and a button status persist in
 * PlayerPrefs, while dice results, win and loss sums, the current bet label and per-layout bet
 * totals live only in memory.
 */
using UnityEngine;

public class DataHandler : MonoBehaviour {
	
	public static int _noOfChip1=0;
	public static int _noOfChip5=0;
	public static int _noOfChip10=0;
	public static int _noOfChip50=0;
	public static int _noOfChip100=0;
	public static int _losingAmount=0;
	public static int _winigAmount=0;
	public static string _betOnSelectedObject;
	public static int _Dice1OutCome=0;
	public static int _Dice2OutCome=0;
	/// <summary>
	/// One slot per table layout, indexed by the "StackBtnCount" preference.
	/// </summary>
	public static int[] _totalBet=new int[4];
	
	public static void setFunds(int fund)
	{
		PlayerPrefs.SetInt("TotalFund",fund);
	}
	public static int getFunds()
	{
		// PlayerPrefs.GetInt gives 0 when "TotalFund" has never been set.
		return PlayerPrefs.GetInt("TotalFund");
	}
	
	public static int getDiceOutCome()
	{
		return _Dice1OutCome+_Dice2OutCome;
	}
	
	public static void setAchievement(int n)
	{
		PlayerPrefs.SetInt("Achievement",n);
	}
	public static int getAchievement()
	{
		return PlayerPrefs.GetInt ("Achievement");
	}
	public static void setRemoveAddButtonStatus(int n)
	{
		PlayerPrefs.SetInt("RemoveAddButtonStatus",n);
	}
	public static int getRemoveAddButtonStatus()
	{
		return PlayerPrefs.GetInt ("RemoveAddButtonStatus");
	}
}
