using UnityEngine;

public class UIController : MonoBehaviour
{
	#region Custom Methods
	private void Awake() {
		// Registers with GameController in Awake, so other scripts can reach it from their Start
		// onward.
		Singleton<GameController>.Instance.ref_UIController = this;
	}
	private void Start() {
	}
	private void Update() {
	}
	#endregion
}
