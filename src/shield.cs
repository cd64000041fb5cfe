using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class shield : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
	
}
