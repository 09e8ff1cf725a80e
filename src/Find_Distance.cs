using UnityEngine;

/// <summary>
/// Wins the race once the player leads every active rival by Distance_To_Beat_Enim.
/// </summary>
public class Find_Distance : MonoBehaviour {

	public float Distance_To_Beat_Enim;

	private GameObject player;
	private bool won;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}

	void Update () {
		GameObject[] rivals = GameObject.FindGameObjectsWithTag("Enemy");
		if (won || rivals.Length == 0)
			return;

		// The lead over the farthest rival is the smallest gap.
		float lead = float.MaxValue;
		foreach (GameObject rival in rivals)
			lead = Mathf.Min(lead, player.transform.position.z - rival.transform.position.z);

		if (lead >= Distance_To_Beat_Enim)
		{
			won = true;
			player.GetComponent<player_controls>().PlayWinAnimation();
			GameObject.FindGameObjectWithTag("game_gui").GetComponent<InGameGUI>().levelClear.SetActive(true);
		}
	}
}
