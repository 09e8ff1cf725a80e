using UnityEngine;

/// <summary>
/// Coins and missiles in PlayerPrefs. A player with no saved coins has 500.
/// </summary>
public class StoreManager : MonoBehaviour
{
	public void addCoins(int amount)
	{
		PlayerPrefs.SetInt("TotalCoins", GetTotalCoinsCount() + amount);
	}

	public int GetTotalCoinsCount()
	{
		return PlayerPrefs.GetInt("TotalCoins", 500);
	}

	public int GetMissileCount()
	{
		return PlayerPrefs.GetInt("Missiles", 0);
	}

	public void consumeMissiles()
	{
		PlayerPrefs.SetInt("Missiles", Mathf.Max(GetMissileCount() - 1, 0));
	}
}
